/*
 * Event payload carrying the head camera's Transform reference.
 */
using UnityEngine;

namespace GLib.Common
{
    public struct SEventCameraPose
    {
        public Transform HeadCamera;
    }
}
