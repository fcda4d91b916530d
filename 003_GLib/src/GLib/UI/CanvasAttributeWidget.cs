/*
 * On Android and iOS only, checks every frame until the quality-setting singleton exposes a main
 * camera, then assigns it as the canvas's world camera; other platforms never touch the canvas.
 */
using UnityEngine;
using GLib.Render;
using GLib.Common;

namespace GLib.UI
{
    public class CanvasAttributeWidget : MonoBehaviour
    {
        public Canvas m_canvas;

        private bool IsCheckCamera = false;

        private void Awake()
        {
            if(GHelp.GetSystemPlatform()==SystemPlatform.Android || GHelp.GetSystemPlatform() == SystemPlatform.IOS)
            {
                IsCheckCamera = true;
            }
        }

        public void Start()
        {
            
        }

        public void Update()
        {
            if (IsCheckCamera)
            {
                if (null == m_canvas.worldCamera)
                {
                    if (null != MonoBehaviourEX<GlobalQualitySetting>.Instance.MainCamera)
                    {
                        m_canvas.worldCamera = MonoBehaviourEX<GlobalQualitySetting>.Instance.MainCamera;
                        // Cleared only once a camera has been assigned, so the check retries every
                        // frame until one exists.
                        IsCheckCamera = false;
                    }
                }
            }
        }
    }
}
