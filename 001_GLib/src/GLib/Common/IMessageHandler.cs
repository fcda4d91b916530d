/*
 * Handler for network packets, registered per module ID with INetManager.
 */
using UnityEngine;
namespace GLib.Common
{
    public interface IMessageHandler
    {
        void OnMessage(SGameMsgHead head, CPacketRecv package);
    }
}
