/*
 * Holds a camera position vector and a rotation vector, each starting at 10000 on every axis.
 */
using UnityEngine;

namespace GLib.Common
{
    public class SetCameraQuatandLocat
    {
        public Vector3 m_Cam_Position = new Vector3(10000.0f, 10000.0f, 10000.0f);
        public Vector3 m_Cam_Rotation = new Vector3(10000.0f, 10000.0f, 10000.0f);
    }
}
