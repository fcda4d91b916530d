/*
 * Module contract with a single entry point, LoadTechnology, taking no arguments.
 */
using UnityEngine;
namespace GLib.Common
{
    public interface ITechnoMgr : IModule
    {
        void LoadTechnology();
    }
}
