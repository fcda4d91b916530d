/*
 * Command deriving from cmd_Base that carries a point, a rotation, a Vector3 named Detaly and a
 * left-hand flag.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Common
{
    public class RayEventCallBackParameter : cmd_Base
    {
        public Vector3 CurrentPoint;
        public Quaternion objectRotation;
        public Vector3 Detaly;
        public bool isLeftHand;
    }
}
