/*
 * Holds a map id, a Vector3 position and a flag for reloading a map that is already loaded.
 */
using UnityEngine;

namespace GLib.Common
{
    public class BlinkStart
    {
        public uint mapID;

        public Vector3 pos;

        public bool reloadIfAlreadyLoad;
    }
}
