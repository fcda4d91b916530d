/*
 * Captures the attached camera's view into a texture each time the UI raises the empty-click game
 * event. The subscription made in Awake is undone in OnDestroy, so captures happen only while this
 * component exists.
 */
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    /// <summary>
    /// 截图工具
    /// </summary>
    public class CaptureCamera : MonoBehaviour, IEventExecuteSink, IEventSink
    {
        private Camera camera;
        private Rect rect;

        private void Awake()
        {
            camera = GetComponent<Camera>();
            // Only width and height are set; x and y keep their default 0, so the area passed to
            // the capture is 2420 by 2400 from the origin.
            rect.width = 2420;
            rect.height = 2400;
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GameEmptyClick, (byte)MessageSrcType.UI, 0);
        }

        private void OnDestroy()
        {
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GameEmptyClick, (byte)MessageSrcType.UI, 0);
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch(wEventID)
            {
                case (ushort)GameEvent.GameEmptyClick:
                    GHelp.CaptureCameraToTexture(camera, rect);
                break;
            }
        }
    }
}
