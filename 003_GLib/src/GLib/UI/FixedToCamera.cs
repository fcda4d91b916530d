/*
 * Places the object three units in front of the main camera each time it is enabled, turned to
 * face the camera's forward direction; ProcessUpdate is public so callers can re-place it. With no
 * main camera it logs an error and leaves the transform unchanged.
 */
using UnityEngine;
using GLib.Render;

namespace GLib.UI
{
    public class FixedToCamera : MonoBehaviour
    {
        void OnEnable()
        {
            ProcessUpdate();
        }

        public void ProcessUpdate()
        {
            Camera _mainCamera = MonoBehaviourEX<GlobalQualitySetting>.Instance.MainCamera;

            if (null == _mainCamera)
            {
                TRACE.ErrorLn("相机获取异常");
                return;
            }
            //计算屏幕空间的正前方方向
            Vector3 screenFowardPos =
                ((_mainCamera.transform.rotation*Vector3.forward).normalized*3);

            Vector3 wpos = _mainCamera.transform.position + screenFowardPos;

            //计算Quad朝向
            Quaternion targetRotation = Quaternion.LookRotation(_mainCamera.transform.forward);
            // Zeroing the x and z quaternion components drops the pitch and roll parts, keeping
            // the turn about the vertical axis.
            targetRotation.x = 0;
            targetRotation.z = 0;

            transform.position = wpos;
            transform.rotation = targetRotation;
        }
    }
}
