/*
 * A camera component that grabs one frame on request. StartCapture stores the rect and the
 * callback and arms the capture. On that camera's next OnRenderImage the component reads the rect
 * into a new texture, calls capEnd with itself, the texture and the stored callback, then disarms.
 * CCaptureScreen assigns capEnd and destroys this component from inside it.
 */
using UnityEngine;

namespace GLib.Common
{
    public class CameraCapture : MonoBehaviour
    {

        bool bCapturing = false;

        /// <summary>
        /// The setter does nothing, so capture state only changes through StartCapture and
        /// OnRenderImage.
        /// </summary>
        public bool IsCapturing 
        { 
            get => bCapturing;
            private set { }
        }

        public delegate void onCaptureEnd(CameraCapture cap, Texture2D tex,ICaptureScreenCallback callback);

        private Material matMask = null;

        public onCaptureEnd capEnd;

        private Rect m_capRect = new Rect();

        private ICaptureScreenCallback m_callBackInstance = null;

        /// <summary>
        /// Arming only records the request. The frame is read during the camera's next render, so
        /// the camera must keep rendering for the capture to complete.
        /// </summary>
        public void StartCapture(Rect capRect,ICaptureScreenCallback callBack)
        {
            m_capRect = capRect;
            m_callBackInstance = callBack;
            bCapturing = true;
        }

        void OnRenderImage(RenderTexture src,RenderTexture dest)
        {
            // The source is copied to the destination before any capture work, so the camera's
            // output is still displayed on capture frames.
            Graphics.Blit(src, dest);
            if(bCapturing == true)
            {
                bool isFromRes = false;
                RenderTexture tmpRT = null;
                //是否需要mask
                if(null != matMask)
                {
                    isFromRes = true;
                    tmpRT = RenderTexture.GetTemporary(Screen.width, Screen.height);
                    Graphics.Blit(src, tmpRT, matMask);
                }
                else
                {
                    isFromRes = false;
                    tmpRT = src;
                }
                //读取屏幕像素信息并储存为纹理数据
                RenderTexture.active = tmpRT;
                // The texture is full-screen size, and ReadPixels writes the requested rect
                // starting at texture position (0,0).
                Texture2D screenShoot = new Texture2D(Screen.width, Screen.height);
                screenShoot.ReadPixels(m_capRect, 0, 0);
                screenShoot.Apply();
                //恢复
                RenderTexture.active = null;
                if(isFromRes)
                {
                    RenderTexture.ReleaseTemporary(tmpRT);
                }
                //callback
                if(null != capEnd)
                {
                    // The flag is cleared only after the callback returns.
                    capEnd(this, screenShoot,m_callBackInstance);
                }
                bCapturing = false;
                
            }
        }
        
    }
}
