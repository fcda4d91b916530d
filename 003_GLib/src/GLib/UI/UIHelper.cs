/*
 * Singleton Unity component that holds the main and 2D canvases, a canvas scaler and the root
 * transforms, and gives the rest of the game helpers for converting points between screen, world
 * and canvas space, raycasting the UI under the mouse, loading textures, sprites and audio from
 * files, filling icons, opening windows and switching screen orientation. Start waits for the
 * event engine and subscribes to four commands, which OnExecute handles by opening finish windows
 * or hiding the loading background; OnDestroy removes the same four subscriptions. Several helpers
 * do no UI work themselves and only fire a command through GHelp.FireExecute for whatever sink
 * listens. The scaler's reference resolution is set in Awake, swapped by SetUICanvasSomehowScreen
 * and read back by ScreenModelScale, GetCanvasMatch and GetCanvasScalerReferenceResolution.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.EventSystems;
using GLib;
using GLib.Common;
using System.Collections.Generic;
using System;
using game.schemes;

namespace GLib.UI
{
    /// <summary>
    /// UI的帮助类
    /// </summary>
    public class UIHelper : MonoBehaviourEX<UIHelper>, IEventExecuteSink
    {
        /// <summary>
        /// Canvas that the coordinate helpers fall back to; the overloads without a canvas argument
        /// read it through UIHelper.Instance rather than through this object.
        /// </summary>
        public Canvas m_mainCanvas;

        /// <summary>
        /// Scaler whose reference resolution all layout switching rewrites; methods such as
        /// SetUICanvasSomehowScreen, GetCanvasMatch and ScreenModelScale use it without a null
        /// check, while only Awake checks it.
        /// </summary>
        [SerializeField]
        private CanvasScalerEx m_CanvasScaler;
        /// <summary>
        /// One reusable buffer for UI raycast hits, created in Awake and cleared and refilled by
        /// every RaycastInputMouseRayResult call.
        /// </summary>
        private List<RaycastResult> results;

        /// <summary>
        /// Loading background that stays as it is until CMD_CLOSE_LOGIN_WINDOW arrives in OnExecute
        /// and deactivates it.
        /// </summary>
        public GameObject m_loadingBG; 
        /// <summary>
        /// Player avatar sprite, written by SetRoleAvatarTexture and returned unchanged by
        /// GetRoleAvatarTexture.
        /// </summary>
        public Sprite m_roleAvatar;

        public Canvas m_2DCanvas;
        public Camera m_2DCamera;

        /// <summary>
        /// Parent transform for the finish windows that OnExecute creates.
        /// </summary>
        public Transform defaultRoot;
        public Transform tipsRoot;
 
        /// <summary>
        /// Creates the raycast buffer before base.Awake runs, then sets the scaler's reference
        /// resolution to the vertical resolution from GHelp and recalculates, so portrait layout is
        /// the starting state.
        /// </summary>
        public override void Awake()
        {
            results = new List<RaycastResult>();
            base.Awake();
            if (m_CanvasScaler != null)
            {
                m_CanvasScaler.referenceResolution = new Vector2(GHelp.GetVerticalResolution().x, GHelp.GetVerticalResolution().y);
                // Calculate applies the new reference resolution at once instead of waiting for
                // the scaler's own update.
                m_CanvasScaler.Calculate();
            }
        }

        void Start()
        {
            // Subscription is deferred to a coroutine because the global game and its event engine
            // may not exist yet when this component starts.
            StartCoroutine(RegEventAsync());
        }

        /// <summary>
        /// Polls once per frame until GlobalGame.Instance exists and GHelp returns an event engine;
        /// only after that does it subscribe this sink to the four commands OnExecute handles.
        /// </summary>
        IEnumerator RegEventAsync()
        {
            IEventEngine pEventEngine = null;
            do
            {
                if (GlobalGame.Instance != null)
                {
                    pEventEngine = GHelp.GetEventEngine();
                }
                // Yields even on the pass that finds the engine, so subscription happens at least
                // one frame after Start.
                yield return null;
            } while (pEventEngine == null);

            // Each subscription uses the default source type and source id 0; OnDestroy must pass
            // the same values for the unsubscribe to match.
            pEventEngine.Subscibe(this, CommandID.CMD_SWITCH_TO_LOGIN_WINDOW, (byte)ENUM_EVENT_SINK_SRC_TYPE.ENUM_EVENT_SINK_SRC_TYPE_DEFAULT, 0, "切换到login界面");
            pEventEngine.Subscibe(this, CommandID.CMD_CLOSE_LOGIN_WINDOW, (byte)ENUM_EVENT_SINK_SRC_TYPE.ENUM_EVENT_SINK_SRC_TYPE_DEFAULT, 0, "退出login界面");
            pEventEngine.Subscibe(this, CommandID.COMMAND_BAISCZONE_OVER, (byte)ENUM_EVENT_SINK_SRC_TYPE.ENUM_EVENT_SINK_SRC_TYPE_DEFAULT, 0, "退出login界面");
            pEventEngine.Subscibe(this, CommandID.CMD_CREATE_EXAM_WINDOW, (byte)ENUM_EVENT_SINK_SRC_TYPE.ENUM_EVENT_SINK_SRC_TYPE_DEFAULT, 0, "打开考核");
        }

        private void OnDisable()
        {

        }

        /// <summary>
        /// Removes the four subscriptions made in RegEventAsync, using the same command ids, source
        /// type and source id; if no event engine is available at this point nothing is removed.
        /// </summary>
        private void OnDestroy()
        {
            IEventEngine pEventEngine = GHelp.GetEventEngine();
            if (pEventEngine != null)
            {
                pEventEngine.UnSubscibe(this, CommandID.CMD_SWITCH_TO_LOGIN_WINDOW, (byte)ENUM_EVENT_SINK_SRC_TYPE.ENUM_EVENT_SINK_SRC_TYPE_DEFAULT, 0);
                pEventEngine.UnSubscibe(this, CommandID.CMD_CLOSE_LOGIN_WINDOW, (byte)ENUM_EVENT_SINK_SRC_TYPE.ENUM_EVENT_SINK_SRC_TYPE_DEFAULT, 0);
                pEventEngine.UnSubscibe(this, CommandID.COMMAND_BAISCZONE_OVER, (byte)ENUM_EVENT_SINK_SRC_TYPE.ENUM_EVENT_SINK_SRC_TYPE_DEFAULT, 0);
                pEventEngine.UnSubscibe(this, CommandID.CMD_CREATE_EXAM_WINDOW, (byte)ENUM_EVENT_SINK_SRC_TYPE.ENUM_EVENT_SINK_SRC_TYPE_DEFAULT, 0);
            }
        }

        /// <summary>
        /// 获取主UI界面
        /// </summary>
        /// <returns></returns>
        public Canvas GetMainCanvas()
        {
            return m_mainCanvas;
        }
        /// <summary>
        /// 将鼠标点击的坐标转换成成UI世界坐标
        /// </summary>
        /// <param name="canvas">当前的UICanvas</param>
        /// <returns></returns>
        public Vector2 GetInputMousWordToLocalPos(Canvas canvas)
        {
            Vector2 mouseVector2 = Vector2.zero;
            // World-space canvases project through their own worldCamera, while overlay canvases
            // use the shared UICamera from GlobalQualitySetting.
            if (RenderMode.WorldSpace == canvas.renderMode)
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, Input.mousePosition, canvas.worldCamera, out mouseVector2);
            }
            else if (RenderMode.ScreenSpaceOverlay == canvas.renderMode)
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, Input.mousePosition, Render.GlobalQualitySetting.Instance.UICamera, out mouseVector2);
            }
            return mouseVector2;
        }

        /// <summary>
        /// 将坐标点转成成Canves的UI世界坐标
        /// </summary>
        /// <param name="canvas">当前的UICanvas界面组件</param>
        /// <param name="uiTransform">UITransform的组件信息</param>
        /// <returns></returns>
        public Vector2 GetUIWordToLocalPos(Canvas canvas, Transform uiTransform)
        {
            Vector2 mouseVector2 = Vector2.zero;
            if (RenderMode.WorldSpace == canvas.renderMode)
            {
                Vector3 pos = canvas.worldCamera.WorldToScreenPoint(uiTransform.position);
                RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, pos, canvas.worldCamera, out mouseVector2);
            }
            else if (RenderMode.ScreenSpaceOverlay == canvas.renderMode)
            {
                Vector3 pos = Render.GlobalQualitySetting.Instance.UICamera.WorldToScreenPoint(uiTransform.position);
                RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, pos, Render.GlobalQualitySetting.Instance.UICamera, out mouseVector2);
            }
            return mouseVector2;
        }

        /// <summary>
        /// 将坐标点转换成屏幕坐标
        /// </summary>
        /// <param name="canvas">UICanvas组件</param>
        /// <param name="uiTransform">Transform信息</param>
        /// <returns></returns>
        public Vector2 GetUIWordToScreenPos(Canvas canvas, Transform uiTransform)
        {
            Vector2 mouseVector2 = Vector2.zero;
            if (RenderMode.WorldSpace == canvas.renderMode)
            {
                mouseVector2 = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, uiTransform.position);
            }
            else if (RenderMode.ScreenSpaceOverlay == canvas.renderMode)
            {
                mouseVector2 = RectTransformUtility.WorldToScreenPoint(Render.GlobalQualitySetting.Instance.UICamera, uiTransform.position);
            }
            return mouseVector2;
        }

        /// <summary>
        /// 将坐标点转换成屏幕坐标
        /// </summary>
        /// <param name="vectPosition">世界坐标</param>
        /// <returns></returns>
        public Vector2 GetUIWordToScreenPos(Vector3 vectPosition)
        {
            Vector2 mouseVector2 = Vector2.zero;
            Canvas canvas = UIHelper.Instance.m_mainCanvas;
            if (RenderMode.WorldSpace == canvas.renderMode)
            {
                mouseVector2 = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, vectPosition);
            }
            else if (RenderMode.ScreenSpaceOverlay == canvas.renderMode)
            {
                mouseVector2 = RectTransformUtility.WorldToScreenPoint(Render.GlobalQualitySetting.Instance.UICamera, vectPosition);
            }
            return mouseVector2;
        }

        /// <summary>
        /// 根据物体的Transform猜想得到位置
        /// </summary>
        /// <param name="uiTransform"></param>
        /// <returns></returns>
        public Vector2 GetMianUICanvasWordToLocal(Transform uiTransform)
        {
            return GetUIWordToLocalPos(UIHelper.Instance.m_mainCanvas, uiTransform);
        }

        /// <summary>
        /// 根据物体的Transform猜想得到位置
        /// </summary>
        /// <param name="uiTransform"></param>
        /// <returns></returns>
        public Vector2 GetMianUICanvasWordToScreen(Transform uiTransform)
        {
            return GetUIWordToScreenPos(UIHelper.Instance.m_mainCanvas, uiTransform);
        }
        /// <summary>
        /// 根据Canvas的UI坐标对应到世界坐标上面
        /// </summary>
        /// <param name="vec"></param>
        /// <returns></returns>
        public Vector3 GetUILocalToWordPos(Vector2 vec)
        {
            Vector3 viewPos = Vector3.zero;
            if (RenderMode.WorldSpace == m_mainCanvas.renderMode)
            {
                Vector3 vect = Render.GlobalQualitySetting.Instance.UICamera.ViewportToWorldPoint(vec);
                Vector3 inputPos = Input.mousePosition;
                RectTransformUtility.ScreenPointToWorldPointInRectangle(m_mainCanvas.transform as RectTransform, vect, m_mainCanvas.worldCamera, out viewPos);
            }
            else if (RenderMode.ScreenSpaceOverlay == m_mainCanvas.renderMode)
            {
                Vector3 vect = Render.GlobalQualitySetting.Instance.UICamera.ViewportToWorldPoint(vec);
                RectTransformUtility.ScreenPointToWorldPointInRectangle(m_mainCanvas.transform as RectTransform, vect, Render.GlobalQualitySetting.Instance.UICamera, out viewPos);
            }
            return viewPos;
        }

        /// <summary>
        /// 根据当前Canvas上面的组件看当前UGUIA大小
        /// </summary>
        /// <param name="canvas"> </param>
        /// <returns></returns>
        public float GetFixed(float value, Canvas canvas)
        {
            // The canvas must carry a CanvasScaler; GetComponent returning null would make the
            // next line throw.
            CanvasScaler scaler = canvas.GetComponent<CanvasScaler>();
            if (scaler.matchWidthOrHeight == 0)
                return value * scaler.referenceResolution.x / Screen.width;
            else
                return value * scaler.referenceResolution.y / Screen.height;
        }

        /// <summary>
        /// 获取世界坐标转屏幕坐标点
        /// </summary>
        /// <param name="vec"></param>
        /// <returns></returns>
        public Vector3 GetWorldToScreenPoint(Vector3 vec)
        {
            Vector3 vect = Render.GlobalQualitySetting.Instance.UICamera.WorldToScreenPoint(vec);
            return vect;
        }

        /// <summary>
        /// 鼠标射线检测（主要是针对UI来检测）
        /// </summary>
        /// <returns></returns>
        public List<UnityEngine.EventSystems.RaycastResult> RaycastInputMouseRayResult()
        {
            UnityEngine.EventSystems.PointerEventData eventData = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
            eventData.position = Input.mousePosition;
            results.Clear();
            UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventData, results);
            return results;
        }

        /// <summary>
        /// 获取边界的Rect信息
        /// </summary>
        /// <param name="leftPart"></param>
        /// <param name="RightPart"></param>
        /// <returns></returns>
        public Rect GetBlockRect(Transform leftPart, Transform RightPart)
        {
            Rect rect = new Rect();
            Vector2 leftVector2 = this.GetMianUICanvasWordToLocal(leftPart);
            Vector2 rightVector2 = this.GetMianUICanvasWordToLocal(RightPart);
            rect.xMin = leftVector2.x;
            rect.xMax = rightVector2.x;
            rect.yMin = leftVector2.y;
            rect.yMax = rightVector2.y;
            return rect;
        }

        /// <summary>
        /// 获取唯一的GUID
        /// </summary>
        /// <returns></returns>
        public string GetGUID()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 获取我的文件图片
        /// </summary>
        /// <param name="path"></param>
        /// <param name="call"></param>
        public void LoadFileTexture(string path, Action<Texture2D> call)
        {
            Texture2D tex = null;
            CUnityWebLoadTexture.Instance.LoadFileTexture(path, call);
        }

        /// <summary>
        /// Loads a texture from a file and wraps the whole texture in a new sprite with its pivot
        /// at the bottom-left corner; when the loader returns null the callback receives null, and
        /// a null callback is skipped in both cases.
        /// </summary>
        public void LoadFileSprite(string path, Action<Sprite> call)
        {
            CUnityWebLoadTexture.Instance.LoadFileTexture(path, (Texture2D texture2D) =>
            {
                if (texture2D != null)
                {
                    //实例化精灵
                    Sprite tempSprite = Sprite.Create(texture2D, new Rect(0, 0, texture2D.width, texture2D.height), Vector2.zero);
                    if (call != null)
                    {
                        call(tempSprite);
                    }
                }
                else
                {
                    if (call != null)
                    {
                        call(null);
                    }
                }
            });
        }

        /// <summary>
        /// Plays a cached voice file if GVoiceManager already has one for this name; otherwise
        /// downloads it into the voice directory under the same file name and then loads it. Both
        /// paths load as WAV, so the file must be in that format.
        /// </summary>
        public void GetFileAudioClip(string strFileName, string strDownUrl, Action<AudioClip> call)
        {
            string strPath = GVoiceManager.Instance.FindHaveVoice(strFileName);
            if (!string.IsNullOrEmpty(strPath))
            {
                UIHelper.Instance.LoadFileAudioClip(strPath, AudioType.WAV, call);
            }
            else
            {
                strPath = GVoiceManager.Instance.GetVoiceDirPath() + "/" + strFileName;
                // The clip is loaded inside the callback DownFile invokes with length and progress
                // values, using the local path just built, so loading can only follow a call from
                // the downloader.
                CUnityDownLoadFile.Instance.DownFile(strPath, strDownUrl, null, (long length, long currentNum, decimal currentProgress) =>
                {
                    UIHelper.Instance.LoadFileAudioClip(strPath, AudioType.WAV, call);
                });
            }
        }

        public void LoadFileAudioClip(string path, AudioType audioType, Action<AudioClip> call)
        {
            CUnityWebLoadAudioClip.Instance.LoadFileAudioClip(path, audioType, call);
        }

        /// <summary>
        /// 根据图片IconID从图片资源配置表中获取图片路径加载图片
        /// </summary>
        /// <param name="iIconId"></param>
        /// <param name="imageIcon"></param>
        /// <param name="actionBack"></param>
        public void SetFillImageSprite(int iIconId, Image imageIcon, Action<string, Sprite> actionBack = null)
        {
            Icon.Types.Item itemIcon = GlobalGame.Instance.SchemeCenter.GetIconInfo().GetIconInfoByID(iIconId);
            if (itemIcon != null)
            {
                if (!string.IsNullOrEmpty(itemIcon.IconPath))
                {
                    // Passes no extra GameObject and no native sizing; the loaded path and sprite
                    // are relayed to actionBack if one was given.
                    UICommonFunc.GetIcon(itemIcon.IconPath, "", imageIcon, null, false, (string path, Sprite sp) =>
                     {
                         if (actionBack != null)
                         {
                             actionBack(path, sp);
                         }
                     });
                }
                else
                {
                    if (actionBack != null)
                    {
                        actionBack("", null);
                    }
                }
            }
            else
            {
                if (actionBack != null)
                {
                    actionBack("", null);
                }
            }
        }
        /// <summary>
        /// 设置图片传路径
        /// </summary>
        /// <param name="strIconName"></param>
        /// <param name="imgIcon"></param>
        /// <param name="obj"></param>
        public void LoadImageSprite(string strIconName, string strPath, Image imgIcon, GameObject obj = null, bool bNativeSize = false, Action<string, Sprite> actionBack = null)
        {
            if (!string.IsNullOrEmpty(strIconName))
            {
                UICommonFunc.GetIcon(strIconName, "", imgIcon, obj, bNativeSize, (string path, Sprite sp) =>
                {
                    if (actionBack != null)
                    {
                        actionBack(path, sp);
                    }
                });
            }
            else
            {
                if (actionBack != null)
                {
                    actionBack("", null);
                }
            }
        }

        /// <summary>
        /// 当前UI进行缩放的处理
        /// </summary>
        /// <param name="vectScaler"></param>
        public void SetUICanvasSomehowScreen(Vector2 vectScaler, bool isAcross = false, Action<Vector2, bool> actionBack = null)
        {
            if (isAcross)
            {
                m_CanvasScaler.referenceResolution = new Vector2(GHelp.GetVerticalResolution().y, GHelp.GetVerticalResolution().x);
            }
            else
            {
                m_CanvasScaler.referenceResolution = new Vector2(GHelp.GetVerticalResolution().x, GHelp.GetVerticalResolution().y);
            }
            LayoutModel layoutModel = LayoutModel.VerticalModel;
            int wide = Screen.width;
            int high = Screen.height;
            // In landscape mode the requested size is forced to be taller than wide before it goes
            // to the plugin. Example: a 1920x1080 screen with isAcross true sends (1080, 1920); in
            // portrait mode the current screen size is sent unchanged.
            if (isAcross)
            {
                if (Screen.width > Screen.height)
                {
                    wide = Screen.height;
                    high = Screen.width;
                }
                layoutModel = LayoutModel.AcrossModel;
            }
            TRACE.TraceLn("开始切屏:" + layoutModel.ToString(), null);
            // The layout model is stored before the rotation completes, so code that reads
            // GHelp.GetLayoutModel in between, such as ScreenModelScale, already sees the new
            // mode.
            GHelp.SetLayoutModel(layoutModel);
            PluginPlatform.Instance.Plugin().ChangeScreenOrientation(new Vector2(wide, high), isAcross, () =>
            {
                TRACE.TraceLn("切屏回调", null);
                m_CanvasScaler.Calculate();
                // Fires CMD_GAMEOBJECT_UIADAPTE_SCREEN with isAcross as context after the scaler
                // has been recalculated, so listeners read the new canvas size; actionBack runs
                // after this.
                GHelp.FireExecute(CS_COMMAND.CMD_GAMEOBJECT_UIADAPTE_SCREEN, (byte)ENUM_EVENT_SINK_SRC_TYPE.ENUM_EVENT_SINK_SRC_TYPE_DEFAULT, 0, isAcross);
                if (actionBack != null)
                {
                    actionBack(vectScaler, isAcross);
                }
            });
        }

        /// <summary>
        /// Event sink entry for the four commands subscribed in RegEventAsync; source type, source
        /// id and context are not read.
        /// </summary>
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case CommandID.CMD_SWITCH_TO_LOGIN_WINDOW:
                    break;
                // Gets the StepFinishWindow prefab from the spawn pool under defaultRoot and shows
                // it once it arrives; the callback assumes the asset is non-null and carries a
                // UIWindow.
                case CommandID.COMMAND_BAISCZONE_OVER:
                    //这里开始弹框
                    GSpawnPool.Instance.GetItemAsyncToParent(ModelPrefabPath.Instance.GetPath("StepFinishWindow"), UIHelper.Instance.defaultRoot.transform, (int key, int reqID, string path, GameObject asset) =>
                    {
                        asset.SetActive(true);
                        asset.GetComponent<UIWindow>().Show();
                    });

                    break;
                case CommandID.CMD_CLOSE_LOGIN_WINDOW:
                    // Hides the loading background on every CMD_CLOSE_LOGIN_WINDOW; there is no
                    // path here that shows it again.
                    m_loadingBG.SetActive(false);
                    break;
                case CommandID.CMD_CREATE_EXAM_WINDOW:
                    // Loads the ExamFinishWindow prefab, instantiates a fresh copy under
                    // defaultRoot, resets its local rotation and shows it; each command creates
                    // another instance.
                    GResources.LoadAsync<GameObject>(ModelPrefabPath.Instance.GetPath("ExamFinishWindow"), (string path, GameObject asset) =>
                    {
                        GameObject tempGameObj = GameObject.Instantiate(asset) as GameObject;
                        tempGameObj.transform.SetParent(UIHelper.Instance.defaultRoot.transform);
                        tempGameObj.transform.localEulerAngles = Vector3.zero;
                        tempGameObj.SetActive(true);
                        tempGameObj.GetComponent<UIWindow>().Show();
                    });
                    break;
            }
        }

        /// <summary>
        /// 创建通用任务窗口
        /// </summary>
        /// <param name="task_Window"></param>
        public void CreateGeneralTaskWindow(cmd_TaskGameData task_Window)
        {
            GHelp.FireExecute(CS_COMMAND.CMD_CREATE_GENERALTASK_WINDOW, (byte)ENUM_EVENT_SINK_SRC_TYPE.ENUM_EVENT_SINK_SRC_TYPE_DEFAULT, 0, task_Window);
        }

        /// <summary>
        /// 获取字符串长度
        /// </summary>
        /// <param name="strCon"></param>
        /// <returns></returns>
        public int GetStringLenght(string strCon)
        {
            return System.Text.Encoding.Default.GetByteCount(strCon);
        }

        /// <summary>
        /// Measures the pixel width of a string in the given Text's font, size and style by summing
        /// each character's advance; an empty message returns 0.
        /// </summary>
        public int CalculateLengthOfText(string message, Text tex)
        {
            int totalLength = 0;
            Font myFont = tex.font;
            // Glyphs must be requested into the font texture before GetCharacterInfo, or their
            // info may be missing for dynamic fonts.
            myFont.RequestCharactersInTexture(message, tex.fontSize, tex.fontStyle);
            CharacterInfo characterInfo = new CharacterInfo();

            char[] arr = message.ToCharArray();

            foreach (char c in arr)
            {
                myFont.GetCharacterInfo(c, out characterInfo, tex.fontSize);
                totalLength += characterInfo.advance;
            }
            return totalLength;
        }

        /// <summary>
        /// 播放视频
        /// </summary>
        /// <param name="finishAction"></param>
        public void PlayVideo(int videoId, UnityAction finishAction = null)
        {
        }

        /// <summary>
        /// 关闭或隐藏视频窗口
        /// </summary>
        public void CloseOrHideVideoWindow()
        {
        }

        /// <summary>
        /// 通知菜单窗口创建完毕
        /// </summary>
        public void InformMeunCreateWindowOver()
        {
            GHelp.FireExecute(CS_COMMAND.CMD_ASTROLABE_INITWINDOW, (byte)ENUM_EVENT_SINK_SRC_TYPE.ENUM_EVENT_SINK_SRC_TYPE_DEFAULT, 0);
        }

        /// <summary>
        /// 设置菜单导航窗口的属性
        /// </summary>
        /// <param name="bState">是否显示</param>
        public void SetMeunNavigationWindowState(bool bState)
        {
            PortraitScreenStateDef portraitStateDef = new PortraitScreenStateDef();
            portraitStateDef.IsShow = bState;
            GHelp.FireExecute(CS_COMMAND.CMD_ASTROLABE_IS_SHOW_WUNDOW, (byte)ENUM_EVENT_SINK_SRC_TYPE.ENUM_EVENT_SINK_SRC_TYPE_DEFAULT, 0, portraitStateDef);
        }

        /// <summary>
        /// 创建WebView的窗口
        /// </summary>
        public void CreateWebViewWindow(string strUrl, bool isShow, LayoutType layoutType, Vector2 vectPos, Vector2 vectSide, string titleName = "", WebViewBackType webViewBack = WebViewBackType.RIGHT_BACK)
        {
            if (!string.IsNullOrEmpty(strUrl))
            {
                cmd_CreateWebViewData createWebViewData = GHelp.GetObjectItem<cmd_CreateWebViewData>();
                createWebViewData.aCommandState = AsyncCommandState.CreateCommmand;
                createWebViewData.m_LoadUrl = strUrl;
                createWebViewData.webViewBackType = webViewBack;
                createWebViewData.uniWebViewConfig = new UniWebViewConfig();
                createWebViewData.uniWebViewConfig.m_IsShow = isShow;
                createWebViewData.uniWebViewConfig.m_LayoutType = layoutType;
                createWebViewData.uniWebViewConfig.Title = titleName;
                // A zero size leaves m_WebViewRect unset, so vectPos is ignored unless vectSide is
                // non-zero.
                if (vectSide != Vector2.zero)
                {
                    createWebViewData.uniWebViewConfig.m_WebViewRect = new Rect(vectPos, vectSide);
                }
                GHelp.FireExecute(CS_COMMAND.CMD_WEBVIEW_SHOW_WEBBROWSER_WINDOW, (byte)ENUM_EVENT_SINK_SRC_TYPE.ENUM_EVENT_SINK_SRC_TYPE_DEFAULT, 0, createWebViewData);
                // The command object goes back to the pool right after FireExecute returns, so
                // handlers should copy what they need instead of keeping the reference.
                GHelp.RecycleObjectItemEx<cmd_CreateWebViewData>(createWebViewData);
            }
            else
            {
                GHelp.addSystemTipsWithIcon("您要打开的网址为空不能打开哦。");
            }
        }

        /// <summary>
        /// 下拉收起导航方案
        /// </summary>
        /// <param name="strUrl"></param>
        /// <param name="isShow"></param>
        /// <param name="titleName"></param>
        public void CreateTopRetractShowNavigWebViewWindow(string strUrl, bool isShow, string titleName = "")
        {
            CreateWebViewWindow(strUrl, isShow, LayoutType.TopRetractShowNavig, Vector2.zero, Vector2.zero, titleName);
        }

        /// <summary>
        /// 设置玩家的头像进行传值
        /// </summary>
        /// <param name="texture"></param>
        public void SetRoleAvatarTexture(Sprite texture)
        {
            m_roleAvatar = texture;
        }

        /// <summary>
        /// 获取角色Icon
        /// </summary>
        /// <returns></returns>
        public Sprite GetRoleAvatarTexture()
        {
            return m_roleAvatar;
        }

        /// <summary>
        /// 触发分享的事件
        /// </summary>
        /// <param name="shareContentDef">分享内容</param>
        public void TriggerShared(ShareContentDef shareContentDef)
        {
            if (GlobalGame.Instance.ControlManager.GetShareModule() != null)
            {
                GlobalGame.Instance.ControlManager.GetShareModule().ShowShareMeun(shareContentDef);
            }
        }


        public int PlayAudio(int iAudioConfigId)
        {
            int iVoiceID = 0;
            return iVoiceID;
        }

        /// <summary>
        /// 播放音效
        /// </summary>
        /// <param name="moduleType">播放的模块类型</param>
        /// <param name="triggerMode">按钮播放模式</param>
        public int PlayAudio(ModuleType moduleType, ButtonTriggerMode triggerMode)
        {
            int iVoiceID = 0;
            return iVoiceID;
        }

        /// <summary>
        /// 创建任务指引界面
        /// </summary>
        public void CreateTaskGuideWindow()
        {
            WindowModel windowModel = (WindowModel)Enum.Parse(typeof(WindowModel), "10140");
            UIManager.Instance.CreateAsyncWindow(windowModel,
            (parentObj, currentObj) =>
            {
                GameObject gameObj = currentObj as GameObject;
                UIWindow uIWindow = gameObj.GetComponent<UIWindow>();
                if (uIWindow != null)
                {
                    uIWindow.Show();
                }
            }, false);
        }

        /// <summary>
        /// 创建任务指引内容
        /// </summary>
        public void CreateTaskGuideContent()
        {
        }

        /// <summary>
        /// 获取Canvas Match的信息
        /// </summary>
        /// <returns></returns>
        public float GetCanvasMatch()
        {
            return m_CanvasScaler.matchWidthOrHeight;
        }

        /// <summary>
        /// 设置Canvas的matchWidthOrHeight 使用的匹配程度信息
        /// </summary>
        /// <param name="matchWidthOrHeight"></param>
        public void SetCanvasMatch(float matchWidthOrHeight)
        {
            m_CanvasScaler.matchWidthOrHeight = matchWidthOrHeight;
        }

        /// <summary>
        /// 创建lua窗口
        /// </summary>
        /// <param name="windowId"></param>
        /// <param name="action"></param>
        public void CreateLuaWindow(int windowId, System.Action action = null)
        {
            WindowModel windowModel = (WindowModel)Enum.Parse(typeof(WindowModel), windowId.ToString());
            UIManager.Instance.CreateAsyncWindow(windowModel, (parentObj, currentObj) =>
            {
                GameObject gameObj = currentObj as GameObject;
                UIWindow uIWindow = gameObj.GetComponent<UIWindow>();
                if (uIWindow != null)
                {
                    uIWindow.Show();
                    if (action != null)
                    {
                        action();
                    }
                }
            }, false);
        }

        /// <summary>
        /// 关闭lua窗口
        /// </summary>
        /// <param name="windowId"></param>
        public void CloseLuaWindow(int windowId)
        {
            WindowModel windowModel = (WindowModel)Enum.Parse(typeof(WindowModel), windowId.ToString());

            GameObject gameObject = UIManager.Instance.GetWindow(windowModel.ToString());
            if (gameObject)
            {
                UIWindow uIWindow = gameObject.GetComponent<UIWindow>();
                if (uIWindow != null)
                {
                    uIWindow.Hide(true);
                }
            }
        }

        /// <summary>
        /// lua创建C#的分享窗口 创建窗口的时候 会调用createOverBack 的代理 需要注意内存释放问题
        /// </summary>
        /// <param name="windeName"></param>
        public void LuaCreateCShareWindow(string windeName, Action<GameObject> createOverBack)
        {
            if (Enum.IsDefined(typeof(WindowModel), windeName))
            {
                WindowModel windowModel = (WindowModel)Enum.Parse(typeof(WindowModel), windeName);
                global::UIManager.Instance.CreateAsyncWindow(windowModel, (parentObj, currentObj) =>
                {
                    UIWindow go = (currentObj as GameObject).GetComponent<UIWindow>();
                    if (go != null)
                    {
                        go.Show();
                        if (createOverBack != null)
                        {
                            createOverBack(go.gameObject);
                        }
                    }
                    else
                    {
                        TRACE.TraceLn(string.Format("CWindow_创建模块UI失败:{0}", windowModel), null);
                    }
                }, false);
            }
        }

        /// <summary>
        /// 获取当前屏幕的模型比例
        /// </summary>
        /// <returns></returns>
        public float ScreenModelScale()
        {
            float width = m_CanvasScaler.referenceResolution.x;
            float height = m_CanvasScaler.referenceResolution.y;
            float kuan = 0;
            float chang = 0;
            if (GHelp.GetLayoutModel() == LayoutModel.AcrossModel)
            {
                kuan = width / 1920;
                chang = height / 1080;
            }
            else
            {
                kuan = width / 1080;
                chang = height / 1920;
            }
            // When both ratios are equal, kuan is returned; the result is the same either way.
            if (kuan <= chang)
            {
                return kuan;
            }
            else
            {
                return chang;
            }
        }

        /// <summary>
        /// 获取UI分辨率
        /// </summary>
        /// <returns></returns>
        public Vector2 GetCanvasScalerReferenceResolution()
        {
            return m_CanvasScaler.referenceResolution;
        }
    }
}
