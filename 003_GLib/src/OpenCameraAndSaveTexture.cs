/*
 * Runs a full-screen camera viewfinder window and saves screenshots from it. Event-engine messages
 * open or hide the window. Opening starts a coroutine that waits for the optional landscape canvas
 * to load, sizes the RawImage to the screen and, once camera permission is granted, streams a
 * WebCamTexture into it. Saving asks for storage-write permission, hides both buttons and requests
 * a screen capture with this object as callback. The capture callbacks write the image, add it to
 * the gallery, fire a UI event and restore the buttons. CreateOver must be called before Open so
 * the orientation flag and callback are set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GLib;
using GLib.Common;
using UnityEngine;
using UnityEngine.UI;

public class OpenCameraAndSaveTexture : UIWindow, IEventExecuteSink, ICaptureScreenCallback
{
    /// <summary>
    /// The live camera feed. It stays null until permission is granted and a matching device
    /// exists, and SaveImage treats null as the signal to show the authorization tip instead of
    /// capturing.
    /// </summary>
    private WebCamTexture               tex;
    public Button                       saveImage;
    public RectTransform                saveImageRT;
    public RawImage                     bgimage_02;
    public Button                       backBtn;
    /// <summary>
    /// Storage directory that CheckCashPath uses on every platform except iPhone.
    /// </summary>
    private readonly string cashPath = "/sdcard/DCIM/Zalnolor/";
    /// <summary>
    /// Replaced in Awake with a folder under persistentDataPath, which is used on iPhone.
    /// </summary>
    private string iosPath = "/Zalnolor/";
    private int i;
    /// <summary>
    /// Used as an index into WebCamTexture.devices, so BackCamera means device 0 and FrontCamera
    /// means device 1.
    /// </summary>
    private CameraType cameraType;
    private int m_CameraAuthorizationNum = 0;
    /// <summary>
    /// One-shot callback set by CreateOver. It is invoked and cleared when the camera starts or
    /// when back is clicked, whichever happens first.
    /// </summary>
    private Action m_AuthorizationBack;
    private Vector2 m_PhotoScreen;
    private bool m_IsVertical;
    /// <summary>
    /// Set false before the async load and true in its callback. OpenCamera polls it every frame on
    /// the non-vertical path.
    /// </summary>
    private bool m_isloadSuccess;
    private bool m_isRaycaseTarget;
    public ResourceRef m_OpenCameraCanvasRef;
    private GameObject m_OpenCameraCanvasObj;

    /// <summary> 摄像机类型： </summary>
    public enum CameraType
    {
        /// <summary> 后置摄像机 </summary>
        BackCamera,
        /// <summary> 前置摄像机 </summary>
        FrontCamera,
    }

    #region 初始化     

    /// <summary> 初始化 </summary>
    public    void  Awake()
    {
        iosPath = Application.persistentDataPath + "/Zalnolor/";
        SetAutoRecycle(false);
        // Each subscription here is matched in OnDestroy by an UnSubscibe with the same event id
        // and source type.
        GHelp.GetEventEngine().Subscibe(this, GEventID.BK_CLOSE_CARMERA, (byte)EMFSrcType.UI, 0, String.Empty);
        GHelp.GetEventEngine().Subscibe(this, GEventID.OPEN_SAVE_IMAGE,   (byte)EMFSrcType.UI, 0, "拍照保存");
        GHelp.GetEventEngine().Subscibe(this, GEventID.CLOSE_GAME_SAVE_IMAGE,   (byte)EMFSrcType.UI, 0, "关闭拍照窗口");
        cameraType = CameraType.BackCamera;
        saveImage.onClick.AddListener(SaveImage);               //拍照按钮
        backBtn.onClick.AddListener(BackBtnClick);
        TRACE.TraceLn("===进入拍照界面");
    }

    #endregion
    /// <summary>
    /// 创建相机相关节点
    /// </summary>
    private void CreateOpenCameraCanvas()
    {
        m_isloadSuccess = false;
        // The loaded canvas is parented under the global transform rather than this window, so
        // Hide has to destroy it explicitly.
        MonoBehaviourEX<GSpawnPool>.Instance.GetItemAsyncToParent(m_OpenCameraCanvasRef.path, GlobalGame.Instance.GlobalTransform, (key, reqID, path, asset) =>
        {
            m_OpenCameraCanvasObj = asset;
            // Rebinds bgimage_02 to the canvas child named "RawImage", so later sizing and the
            // camera texture go to the loaded canvas instead of the inspector-assigned image.
            bgimage_02 = asset.transform.Find("RawImage").GetComponent<RawImage>();
            m_isloadSuccess = true;
            asset.SetActive(true);
        });
    }
    /// <summary>
    /// 屏幕尺寸，控件自适应
    /// </summary>
    private void  ScreenSet()
    {
        // Landscape puts the shutter button on the right edge, vertically centred and 50 units in.
        // Otherwise it sits at bottom centre, 150 units up.
        if (GHelp.GetLayoutModel() == LayoutModel.AcrossModel)
        {
            saveImageRT.pivot = new Vector2(1, 0.5f);
            saveImageRT.anchorMin = new Vector2(1, 0.5f);
            saveImageRT.anchorMax = new Vector2(1, 0.5f);
            saveImageRT.anchoredPosition = new Vector2(-50, 0);
        }
        else
        {
            saveImageRT.pivot = new Vector2(0.5f, 0);
            saveImageRT.anchorMin = new Vector2(0.5f, 0);
            saveImageRT.anchorMax = new Vector2(0.5f, 0);
            saveImageRT.anchoredPosition = new Vector2(0, 150);
        }
    }

    #region OnDestroy
    private void OnDestroy()
    {
        GHelp.GetEventEngine().UnSubscibe(this, GEventID.BK_CLOSE_CARMERA, (byte)EMFSrcType.UI, 0);
        GHelp.GetEventEngine().UnSubscibe(this, GEventID.OPEN_SAVE_IMAGE,   (byte)EMFSrcType.UI, 0);
        GHelp.GetEventEngine().UnSubscibe(this, GEventID.CLOSE_GAME_SAVE_IMAGE,   (byte)EMFSrcType.UI, 0);
        StopCamera();
    }
    #endregion

    #region OnExecute

    /// <summary> 监听消息 </summary>
    public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
    {
        switch (wEventID)
        {
            // 打开拍照窗口
            case GEventID.OPEN_SAVE_IMAGE:
                {
                    Open();                                                                                                                                                             //打开拍照窗口界面 
                }
                break;

            // 关闭拍照窗口
            case GEventID.CLOSE_GAME_SAVE_IMAGE:
                {
                    Hide(true);                                                                                                                                                         //关闭拍照窗口界面                          
                }
                break;
            case GEventID.BK_CLOSE_CARMERA:
                {
                    Hide(true);
                }
                break;
            default:
                break;
        }
    }
    #endregion

    /// <summary> 返回按钮点击 </summary>
    public    void  BackBtnClick()
    {
        // Hides the window, fires the leave event with a false payload, then stops the camera feed
        // and any pending OpenCamera.
        Hide(true);
        GHelp.FireExecute(GEventID.LEAVE_FPS_GAME, (byte)EMFSrcType.UI, 0, false);
        StopCamera();
         
        // If the camera never started, the pending callback still runs here, so the caller is
        // notified exactly once.
        if (m_AuthorizationBack != null)
        {
            m_AuthorizationBack();
            m_AuthorizationBack = null;
        }
    }

    /// <summary>
    /// 渲染
    /// </summary>
    public void CreateOver(Action action, bool IsVertical)
    {
        m_AuthorizationBack = action;
        m_IsVertical = IsVertical;
        // Only the non-vertical path hides the inspector image and loads the separate canvas. The
        // vertical path keeps the existing bgimage_02.
        if (m_IsVertical == false)
        {
            bgimage_02.gameObject.SetActive(false);
            CreateOpenCameraCanvas();
        }
    }
    /// <summary>
    /// 屏幕适配规则(横屏要求最小1920*1080，竖屏要求最小1080*1920)
    /// </summary>
    public float ScreenModelScale()
    {
        // Each axis below its minimum gets the factor that scales it up to the minimum, and an
        // axis already large enough gets 1.
        int  width  = Screen.width;
        int  height = Screen.height;
        float sw = 1;
        float sh = 1;
        // Example in landscape: 1280x720 gives sw 1.5 and sh 1.5, so 1.5; 1600x1080 gives sw 1.2
        // and sh 1, so 1.2.
        if (GHelp.GetLayoutModel() == LayoutModel.AcrossModel)
        {
            if (width < 1920)
            {
                sw = 1920f / width;
            }
            if (height < 1080)
            {
                sh = 1080f / height;
            }
        }
        else
        {
            if (width < 1080)
            {
                sw = 1080f / width;
            }
            if (height < 1920)
            {
                sh = 1920f / height;
            }
        }

        // Returns the larger factor, so both axes reach their minimum after scaling.
        return sw <= sh ? sh : sw;
    }
    /// <summary>
    /// 显示
    /// </summary>
    public override void Show()
    {
        base.Show();
    }
    /// <summary>
    /// 设置背景相机设置射线接收
    /// </summary>
    /// <param name="isRaycaseTarget"></param>
    public void IsRaycaseTarget(bool isRaycaseTarget)
    {
        // Only stored here; it is applied to bgimage_02.raycastTarget the next time OpenCamera
        // runs.
        m_isRaycaseTarget = isRaycaseTarget;
    }

    /// <summary> 打开 </summary>
    private    void  Open()
    {
        Show();
        // Cancels an earlier OpenCamera that may still be waiting for the canvas before a new run
        // starts.
        StopAllCoroutines();
        StartCoroutine(OpenCamera(cameraType));
    }
    public override void Hide(bool destory = false)
    {
        base.Hide(destory);
        // Uses Unity's object truth test, so a canvas that was never loaded or was already
        // destroyed is skipped.
        if (m_OpenCameraCanvasObj)
        {
            Destroy(m_OpenCameraCanvasObj);
        }
    }

    /// <summary> 打开相机 </summary>
    IEnumerator OpenCamera(CameraType type)
    {
        if (m_IsVertical == false)
        {
            // Without this wait, bgimage_02 would still point to the inspector image that
            // CreateOver just disabled.
            while (!m_isloadSuccess)
            {
                yield return null;
            }
        }
        float scale = ScreenModelScale();
        // Vertical swaps the screen axes. With scale 1 on a 1080x1920 screen, the rect becomes
        // 1920x1080.
        bgimage_02.rectTransform.sizeDelta = m_IsVertical ? new Vector2(Screen.height * scale, Screen.width * scale) : new Vector2(Screen.width * scale, Screen.height * scale);


        ScreenSet();
        bgimage_02.raycastTarget = m_isRaycaseTarget;
        GHelp.RequestUserAuthorization("Camera",
           () =>
           {
               // Any earlier feed is stopped before a new one replaces it, for example when
               // switching cameras.
               if (tex != null)
               {
                   tex.Stop();
               }
               // With fewer devices than the index needs, such as a single camera with FrontCamera
               // selected, this only logs a warning and leaves tex and the callback as they are.
               if (WebCamTexture.devices.Length <= (int)type)
               {
                   TRACE.WarningLn("未能找到任何摄像机设备");
                   return;
               }
               // The requested width is the rect's height and the requested height is its width,
               // at 60 fps. WebCamTexture treats these as requests, and the device may choose
               // other values.
               tex = new WebCamTexture(WebCamTexture.devices[(int)type].name, (int)bgimage_02.rectTransform.sizeDelta.y, (int)bgimage_02.rectTransform.sizeDelta.x, 60); //获取摄像机，设置摄像头的屏幕分辨率    TA_IOS专版
               tex.Play();                  //开始摄像头
               bgimage_02.texture = tex;
               if (m_AuthorizationBack != null)
               {
                   m_AuthorizationBack();
                   m_AuthorizationBack = null;
               }
           }, null);
    }

    /// <summary> 检查路径 </summary>
    private    void  CheckCashPath()                                                                                                                                                  //储存路径     TA_IOS专版
    {
        // iPhone writes into the app sandbox path and other platforms into cashPath; the directory
        // is created only when it is missing.
        string path = Application.platform == RuntimePlatform.IPhonePlayer ? iosPath : cashPath;
        if (!System.IO.Directory.Exists(path))
        {
            System.IO.DirectoryInfo dirInfo = System.IO.Directory.CreateDirectory(path);
        }
    }
    private    void  SaveImage()
    {
        if (tex != null)
        {
            CheckCashPath();
            SaveScreen();
            i++;
        }
        else
        {
            // A null tex means no feed is running, so the user is prompted about authorization
            // instead.
            GHelp.PopupAuthorizedTips();
        }

    }
    /// <summary> 截图保存 </summary>
    private void Save(WebCamTexture t)                                                                                                                                                       //保存截取的图像  安卓直接保存   苹果保存沙盒  (截图保存TA_IOS专版)
    {
        Texture2D texture = new Texture2D(t.width, t.height, TextureFormat.RGBA32,true);            //把摄像头让的图片设为纹理，调整大小，分辨率            
        texture.SetPixels(t.GetPixels());                                                           //将像素点载入到纹理
        texture.Apply();                                                                            //应用上面的设置

        string path = GHelp.SaveTexture2D(texture);
        TRACE.TraceLn("===截图文件夹名："+ path);
        PluginPlatform.Instance.Plugin().addImageToGallery(path);
    }

    /// <summary>截取当前屏幕</summary>
    private void SaveScreen()
    {
        // The buttons are hidden before the capture so they do not appear in the image. The denial
        // callback shows them again.
        GHelp.RequestUserAuthorization("ExternalStorageWrite", () =>
        {
            saveImage.gameObject.SetActive(false);
            backBtn.gameObject.SetActive(false);
            // Captures the whole screen. The result comes back through OnCaptureSuccess or
            // OnCaptureScreenFailed.
            GlobalGame.Instance.ControlManager.GetCaptureScreenController().CaptureScreenToTexture2D(new Rect(0, 0, Screen.width, Screen.height), this);
        }, () =>
        {
            saveImage.gameObject.SetActive(true);
            backBtn.gameObject.SetActive(true);
        });
    }

    /// <summary>截图成功</summary>
    public void OnCaptureSuccess(string filePath, Texture2D tex)
    {
        SavePhoto(tex);
        // Both capture callbacks fire the same event: success passes the texture and failure
        // passes null.
        GHelp.FireExecute(18112 /*"游戏中_截图后保存提示"*/, (byte)EMFSrcType.UI, 0, tex);
    }
    /// <summary>截图失败</summary>
    public void OnCaptureScreenFailed(string errorString)
    {
        SavePhoto(null);
        GHelp.FireExecute(18112 /*"游戏中_截图后保存提示"*/, (byte)EMFSrcType.UI, 0, null);
    }

    /// <summary>截图保存</summary>
    private void SavePhoto(Texture2D texture)
    {
        // Both branches restore the two buttons that SaveScreen hid.
        if (texture == null)
        {
            TRACE.TraceLn("===截图失败");
            saveImage.gameObject.SetActive(true);
            backBtn.gameObject.SetActive(true);
        }
        else
        {
            GHelp.addSystemTipsWithIcon(Api.NTR("图片保存成功"), EMFInfoIcon.Icon_False);
            string path = GHelp.SaveTexture2D(texture);
            TRACE.TraceLn("===截图文件夹："+ path);
            PluginPlatform.Instance.Plugin().addImageToGallery(path);
            saveImage.gameObject.SetActive(true);
            backBtn.gameObject.SetActive(true);
        }
    }

    /// <summary>停止摄像机</summary>
    private    void  StopCamera()                            //停止摄像机
    {
        // Also cancels an OpenCamera that is still waiting for the landscape canvas.
        StopAllCoroutines();
        if (tex != null)
        {
            tex.Stop();
        }
    }

    /// <summary>按钮切换摄像头</summary>
    public    void  OnButtonEnvent()                         
    {
        // Toggles between the two device indices, restarts OpenCamera with the new one and resets
        // the image rotation to zero.
        if (cameraType == CameraType.BackCamera)            //如果当前的视频源为后置摄像机
        {
            StopCoroutine("ToOpenCamera");
            cameraType = CameraType.FrontCamera;
            StartCoroutine(OpenCamera(cameraType));
            bgimage_02.transform.eulerAngles = new Vector3(0, 0, 0);
        }
        else
        {
            StopCoroutine("ToOpenCamera");
            cameraType = CameraType.BackCamera;
            StartCoroutine(OpenCamera(cameraType));
            bgimage_02.transform.eulerAngles = new Vector3(0, 0, 0);
        }
    }
}
