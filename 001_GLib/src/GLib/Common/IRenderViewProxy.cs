/*
 * Module that forwards commands with int and string parameters to the controller, or to one entity
 * by ID.
 */
using UnityEngine;

namespace GLib.Common
{
    public interface IRenderViewProxy : IModule
    {
        void sendControllerCommand(int cmdID, int nParam, string strParam, System.Object obj = null);

        void sendEntityCommand(uint entityID, int cmdID, int nParam, string strParam, System.Object obj);
    }
}
