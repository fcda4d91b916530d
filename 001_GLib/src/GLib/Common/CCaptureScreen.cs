/*
 * Captures a screen region into a texture and, on request, saves it as a PNG file, with the
 * default save folder under Application.persistentDataPath. There are two capture paths. The first
 * runs a coroutine on GlobalGame that waits for end of frame and reads pixels from the finished
 * frame. The second attaches a CameraCapture component to a camera, which reports the texture back
 * through OnCapEnd. Saving encodes the texture to PNG and yields on WaitForFileWriteEnd, which
 * wraps an asynchronous FileStream write and releases the coroutine from its write callback.
 * Results go to an ICaptureScreenCallback, and on Android a successful save also calls
 * addImageToGallery on the activity fetched in Create, so Create must run before any save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

namespace GLib.Common
{
    /// <summary>
    /// Custom yield instruction that starts the write in its constructor; a coroutine that yields
    /// it resumes once OnSucess or OnException clears m_bWait.
    /// </summary>
    internal class WaitForFileWriteEnd : CustomYieldInstruction
    {
        /// <summary>
        /// Polled each frame by Unity through keepWaiting; cleared by the write completion path,
        /// not by the coroutine.
        /// </summary>
        bool m_bWait = true;

        public override bool keepWaiting{
            get {return m_bWait;}
        }

        /// <summary>
        /// isError and errorString only carry meaning after keepWaiting has turned false.
        /// </summary>
        public bool isError;
        public string errorString = null;
        /// <summary>
        /// Carries the open stream through IAsyncResult.AsyncState so the completion callback can
        /// end and dispose the same stream it started on.
        /// </summary>
        private class AnsyWriteStateClass
        {
            public FileStream writer;
        }

        public AndroidJavaObject obAndroid = null;

        public WaitForFileWriteEnd(string filePath,byte[] data)
        {
            asynWriteScreenShotPicture(filePath, data);
        }

        void OnException(Exception e)
        {
            m_bWait = false;
            isError = true;
            errorString = e.Message;
            TRACE.ErrorLn(e.Message);
        }

        void OnSucess()
        {
            m_bWait = false;
            isError = false;
            errorString = null;
        }

        /// <summary>
        /// FileMode.Create truncates an existing file of the same name. Any exception thrown while
        /// opening the stream or starting the write goes to OnException, so the waiting coroutine
        /// resumes with isError set instead of stalling.
        /// </summary>
        void asynWriteScreenShotPicture(string filePath,byte[] data)
        {
            if(string.IsNullOrEmpty(filePath))
            {
                TRACE.ErrorLn("Screen Shot Error!File Path Null or Empty");
                return;
            }
            try
            {
                FileStream fileWrite = new FileStream(filePath, FileMode.Create, FileAccess.Write);
                AnsyWriteStateClass ansyState = new AnsyWriteStateClass();
                ansyState.writer = fileWrite;
                // The whole array is written in one asynchronous call; OnFileWriteEnd receives the
                // state object built just above.
                fileWrite.BeginWrite(data,0, data.Length, OnFileWriteEnd,ansyState);
                
            }
            catch (Exception e)
            {
                OnException(e);
            }
        }

        /// <summary>
        /// Completion callback for BeginWrite. EndWrite rethrows any I/O error from the write, so
        /// both success and failure end by clearing the wait flag.
        /// </summary>
        void OnFileWriteEnd(IAsyncResult res)
        {
            if(null == res)
            {
                return;
            }

            AnsyWriteStateClass state = res.AsyncState as AnsyWriteStateClass;
            if(null == state)
            {
                return;
            }

            FileStream stream = state.writer;
            if(null == stream)
            {
                OnException(new Exception("System Error! file Call back fun lose state"));
                return;
            }

            // The using block disposes the stream even when EndWrite throws, so a failed write
            // does not leave the file handle open.
            using (stream)
            {
                try
                {
                    stream.EndWrite(res);
                    stream.Close();
                    OnSucess();
                }
                catch (Exception e)
                {
                    OnException(e);
                }   
            }
        }
    }

    public class CCaptureScreen:ICaptureScreen
    {
        #region 字段

        /// <summary>
        /// The trailing slash matters because GenCaptureName appends the timestamp directly to this
        /// string.
        /// </summary>
        private readonly string cashPath = Application.persistentDataPath + "/Zalnolor/";

        #endregion


        #region 方法
        /// <summary>
        /// 检查是否Png图片
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public bool isPNGPicture(string FilePath)
        {
            // Only the text after the last '.' counts, compared case-insensitively. For example,
            // "shot.PNG" splits into ["shot","PNG"] and passes, "png" alone gives one segment and
            // fails, and "a.png/b" fails because its last segment is "png/b".
            string[] pathSplits = FilePath.Split('.');
            int iSplitNum = pathSplits.Length;
            if(iSplitNum >= 2)
            {
                if(pathSplits[iSplitNum - 1].ToLower() == "png")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 生成截屏文件的名字 包含路径和后缀 用截图时间生成
        /// </summary>
        /// <returns>生成路径+测试时间的字符串</returns>
        public string GenCaptureName()
        {
            CheckCashPath();
            // The timestamp has one-second resolution, so two captures within the same second
            // produce the same name, and the later file overwrites the earlier one through
            // FileMode.Create.
            string saveName = cashPath + System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");
            saveName += ".png";
            return saveName;
        }
        /// <summary>
        /// 截屏到Texture2D
        /// </summary>
        /// <param name="screenRect">截屏范围</param>
        /// <param name="bApply">是否调用Apply</param>
        /// <returns></returns>
        private Texture2D _captureScreenToTexture(Rect screenRect,bool bApply = false)
        {
            //建立纹理
            Texture2D captureTexture = new Texture2D((int)screenRect.width, (int)screenRect.height, TextureFormat.RGB24, false);
            //读取LD像素信息
            captureTexture.ReadPixels(screenRect, 0, 0);
            // ReadPixels copies from the currently active render target, so callers invoke this
            // after WaitForEndOfFrame. The texture size comes from the rect with fractions
            // truncated. Apply uploads the texture to the GPU; the save path skips it because
            // EncodeToPNG reads the CPU-side pixels.
            if(bApply)
            {
                captureTexture.Apply();
            }
            return captureTexture; 
        }
        /// <summary>
        /// Camera path: rejects a null or inactive camera through the callback, then reuses or adds
        /// a CameraCapture on that camera. The capture itself happens during that camera's next
        /// OnRenderImage.
        /// </summary>
        public void CaptureScreenToTexture2D(Rect screenRect,Camera renderCamera,ICaptureScreenCallback captureEndCallback)
        {
            if(null == renderCamera)
            {
                TRACE.WarningLn("截屏的相机为空");
                if(null != captureEndCallback)
                    captureEndCallback.OnCaptureScreenFailed("Capture Camera is null");
                return;
            }
            if(false == renderCamera.isActiveAndEnabled)
            {
                TRACE.WarningLn("截屏相机没有被激活");
                if(null != captureEndCallback)
                    captureEndCallback.OnCaptureScreenFailed("Capture Camera is not active");
                return;
            }
            CameraCapture capHelper = renderCamera.GetComponent<CameraCapture>();
            if(null == capHelper)
            {
                capHelper = renderCamera.gameObject.AddComponent<CameraCapture>();
            }
            else
            {
                // A capture already in progress fails the new request only when it supplied a
                // callback; the busy component is left to finish its own capture.
                if(capHelper.IsCapturing)
                {
                    if(null != captureEndCallback)
                    {
                        captureEndCallback.OnCaptureScreenFailed(Api.NTR("已有截屏操作正在进行"));
                    }
                    //已有截屏操作正在进行
                    return;
                }
            }
            // capEnd is reassigned on every request so that the component reports back to this
            // instance.
            capHelper.capEnd = OnCapEnd;

            capHelper.StartCapture(screenRect, captureEndCallback);
        }

        /// <summary>
        /// Hands the texture to the callback without destroying it, so the callback owns it. The
        /// CameraCapture component is then destroyed, so the next request on that camera adds a
        /// fresh one; only the component is destroyed, not the camera's GameObject.
        /// </summary>
        void OnCapEnd(CameraCapture cap,Texture2D tex,ICaptureScreenCallback callBack)
        {
            if(null != callBack)
            {
                callBack.OnCaptureSuccess("", tex);
            }
            UnityEngine.GameObject.Destroy(cap);
        }

        /// <summary>
        /// This class is not a MonoBehaviour, so its coroutines run on the GlobalGame instance.
        /// </summary>
        public void CaptureScreenToTexture2D(Rect screenRect, ICaptureScreenCallback captureEndCallback)
        {
            GlobalGame.Instance.StartCoroutineEx(CorCaptureScreenToTexture2D(screenRect, captureEndCallback));
        }

        public void CaptureScreenToLocal(Rect screenRect, string fileName, ICaptureScreenCallback callback)
        {
            GlobalGame.Instance.StartCoroutineEx(CorCaptureScreenLocal(screenRect, fileName, callback));
        }

        /// <summary>
        /// On success, content is the saved file path; on failure, it is the error message.
        /// </summary>
        void setCallbackData(bool bSuccess,string content,Texture2D tex,ICaptureScreenCallback captureEndCallback)
        {
            if(null != captureEndCallback)
            {
                if(bSuccess)
                {
                    if(RuntimePlatform.Android == Application.platform)
                    {
                        // Relies on obAndroid, which Create sets only on Android.
                        obAndroid.CallStatic<int>("addImageToGallery", new object[] { content });
                    } 
                    captureEndCallback.OnCaptureSuccess(content, tex);
                }
                else
                {
                    captureEndCallback.OnCaptureScreenFailed(content);
                }
            }
        }

        IEnumerator CorCaptureScreenToTexture2D(Rect screenRect, ICaptureScreenCallback captureEndCallback)
        {
            // Waiting for end of frame makes sure the frame is fully rendered before its pixels
            // are read.
            yield return new WaitForEndOfFrame();
            Texture2D tex = _captureScreenToTexture(screenRect, true);
            //回调成功
            captureEndCallback.OnCaptureSuccess("",tex);
        }

        IEnumerator CorCaptureScreenLocal(Rect screenRect, string fileName, ICaptureScreenCallback captureEndCallback)
        {
            yield return new WaitForEndOfFrame();

            // Validation happens after the yield, so an invalid name is reported a frame after the
            // request.
            if(string.IsNullOrEmpty(fileName) || isPNGPicture(fileName) == false)
            {
                TRACE.ErrorLn("file name Invalide!file name is null or not a png file");
                setCallbackData(false, "file name Invalide!file name is null or not a png file", null, captureEndCallback);
                yield break;
            }
            Texture2D tex = _captureScreenToTexture(screenRect);
            //编码
            byte[] data = tex.EncodeToPNG();
            //写入
            CheckCashPath();
            // CheckCashPath only guarantees the cache folder exists; fileName is written exactly
            // as given, so its own directory must already exist.
            WaitForFileWriteEnd screenShoot = new WaitForFileWriteEnd(fileName, data);
            // Suspends here until the write callback clears the wait flag.
            yield return screenShoot;
            if (screenShoot.isError)
            {
                // The texture is still passed along on failure, even though the callback only
                // reports the error string.
                setCallbackData(false, screenShoot.errorString, tex, captureEndCallback);
                yield break;
            }
            setCallbackData(true, fileName, tex, captureEndCallback);
        }

        /// <summary>
        /// Does nothing when the folder exists; otherwise creates it, including missing parent
        /// folders.
        /// </summary>
        private void CheckCashPath()
        {
            if(false == Directory.Exists(cashPath))
            {
                Directory.CreateDirectory(cashPath);
            }        
        }
        void onCaptureEnd(CameraCapture cap,Texture2D tex)
        {
            UnityEngine.GameObject.Destroy(cap);
        }

        /// <summary>
        /// Ensures the cache folder exists first; any exception while reading its entries is logged
        /// and not rethrown.
        /// </summary>
        public void ClearScreenShotLocalCash()
        {
            CheckCashPath();
            try
            {
                DirectoryInfo root = new DirectoryInfo(cashPath);
                FileSystemInfo[] children = root.GetFileSystemInfos();
            }
            catch(Exception e)
            {
                TRACE.ErrorLn("Clear ScreenShot Cash Error:" + e.Message);
            }
        }
        #endregion

        /// <summary>
        /// The current Unity activity, set only on Android by Create and left null on other
        /// platforms.
        /// </summary>
        public AndroidJavaObject obAndroid = null;

        #region IModule and ICaptrue

        public string ModuleName { get; set; }

        public EMModuleLoadState ModuleLoadState { get; set; }

        private float m_fProgress;

        public float Progress 
        {
            get => m_fProgress;
            set => m_fProgress = value;
        }

        /// <summary>
        /// Module start-up: prepares the cache folder, then on Android fetches the current activity
        /// through UnityPlayer. It always reports success.
        /// </summary>
        public bool Create()
        {
            ClearScreenShotLocalCash();
            if(RuntimePlatform.Android == Application.platform)
            {
                AndroidJavaClass clsUnityPlay = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                obAndroid = clsUnityPlay.GetStatic<AndroidJavaObject>("currentActivity");
            }
            return true;
        }

        public void Release()
        {
        }

        public void Update()
        {
        }

        public void FixedUpdate()
        {
        }

        public void LateUpdate()
        {
        }

        #endregion

    }
}
