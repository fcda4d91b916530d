/*
 * Turns this object toward the global main camera every frame, and does nothing while no main
 * camera is set.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Render
{
    public class LookAtCamera : MonoBehaviour
    {
        public LookType m_LookType;

        // Update is called once per frame
        void Update()
        {
            if (MonoBehaviourEX<GlobalQualitySetting>.Instance.MainCamera != null)
            {
                Vector3 cameraPos = MonoBehaviourEX<GlobalQualitySetting>.Instance.MainCamera.transform.position;
                switch (m_LookType)
                {
                    case LookType.Point:
                        break;
                    case LookType.Facing:
                        // Moving the target to this object's own height makes LookAt turn only
                        // about the vertical axis, so Facing stays upright, while Point aims
                        // straight at the camera.
                        cameraPos.y = transform.position.y;
                        break;
                }

                transform.LookAt(cameraPos);
            }
        }
    }
}
