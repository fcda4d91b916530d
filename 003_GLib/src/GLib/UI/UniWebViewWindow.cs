/*
 * Hosts an embedded web page inside a UI window and drives it through the widget it wraps. Awake
 * subscribes to three window events and OnExecute handles them: a create event applies a layout
 * config, and an execute-over event passes a result back to the page. CreateOver is the usual
 * entry point. It wires the page callbacks, applies the config, clears cache and cookies, and
 * loads the address with device and account parameters appended. m_ParentGame is set when the page
 * opens as a secondary page of another UI. It decides whether closing only hides the window or
 * recycles and destroys it, and Release undoes Awake's subscriptions on destroy.
 */
using System;
using GLib.Common;
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
    public class UniWebViewWindow : UIWindow, IEventExecuteSink
    {
        [SerializeField] private UniWebViewWidget m_UniWebViewWidget;
        [SerializeField] private Transform m_TranTopNavigation;
        [SerializeField] private RectTransform m_TemLayout;
        [SerializeField] private Text m_TxtTitle;
        private ReceptionJavaScriptExecute m_ReceptionJavaScript;
        /// <summary>
        /// Set from the create data in CreateOver and read when closing; any value other than None
        /// makes SetCloseWindow fire a back event.
        /// </summary>
        private WebViewBackType m_WebViewBackType;
        /// <summary>
        /// Non-null means the page is secondary to another UI. LoadUrl then resets the main UI's
        /// loaded flag, create events are ignored, and closing only hides.
        /// </summary>
        private GameObject m_ParentGame;   //当前网页打开的父Game
        /// <summary>
        /// Holds the address after GetOpenWebUrl has appended the parameters, not the raw address
        /// passed in.
        /// </summary>
        private string m_LoadUrl;    //当前打开的网页
        /// <summary>
        /// Last config applied; SetUniWebViewConfig reuses it when called with null.
        /// </summary>
        private UniWebViewConfig m_UniWebViewConfig;
        
        public void Awake()
        {
            gWindowSorting = Window_Sorting.Fly;
            
            var eventEngine = GHelp.GetEventEngine();
            // The widget is bound to this window before any event can arrive; Release later binds
            // it to null.
            m_UniWebViewWidget.Init(this);

            if (eventEngine != null)
            {
                eventEngine.Subscibe(this, (ushort) WINDOW_EVENT.INFORM_WEBVIEW_CREATE, EVENT_SUBSCIBE_TYPES.ESFPS_KIND_DEFAULT, 0, 
                    nameof(UniWebViewWindow)+"::" + "网页窗口设置监听");
                eventEngine.Subscibe(this, (ushort) WINDOW_EVENT.INFORM_WEBVIEW_CLOSE, EVENT_SUBSCIBE_TYPES.ESFPS_KIND_DEFAULT, 0, 
                    nameof(UniWebViewWindow)+"::" + "监听关闭网页");
                eventEngine.Subscibe(this, (ushort) WINDOW_EVENT.INFORM_WEB_EXECUTE_OVER, EVENT_SUBSCIBE_TYPES.ESFPS_KIND_DEFAULT, 0, 
                    nameof(UniWebViewWindow)+"::" + "通知Web执行完成");
            }
        }
        public void Start()
        {
        }

        public void OnDestroy()
        {
            Release();
        }

        public override void Show()
        {
            base.Show();
            // Created lazily on first Show and reused after that; each Show restarts its timer and
            // each Hide stops it.
            if (m_ReceptionJavaScript == null)
            {
                m_ReceptionJavaScript = new ReceptionJavaScriptExecute(m_UniWebViewWidget);
            }

            m_ReceptionJavaScript.StartTimer();

            //重新更新frame
            if (m_UniWebViewWidget != null)
            {
                m_UniWebViewWidget.Show();
            }
        }

        public override void Hide(bool destory = false)
        {
            if (m_ReceptionJavaScript != null)
            {
                m_ReceptionJavaScript.StopTimer();
            }
            
            if (m_UniWebViewWidget != null)
            {
                m_UniWebViewWidget.Hide();
            }
            base.Hide(destory);
        }

        public void CreateOver(cmd_CreateWebViewData createWebViewData)
        {
            // Auto recycling stays off while the page is open; SetCloseWindow turns it back on
            // only for windows with no parent.
            SetAutoRecycle(false);

            // The finished callback is only set when none is present, so one set earlier through
            // SetPageFinishedBack survives. The error and progress callbacks are always
            // overwritten.
            if (m_UniWebViewWidget.m_PageFinishedBack == null)
            {
                m_UniWebViewWidget.m_PageFinishedBack = PageFinishedBack;
            }

            m_UniWebViewWidget.m_PageErrorBack = PageErrorBack;
            m_UniWebViewWidget.m_PageProgressChanged = PageProgressChanged;
            if (createWebViewData != null)
            {
                m_WebViewBackType = createWebViewData.webViewBackType;
                // With a config, its m_IsShow flag decides visibility; without one the window is
                // simply shown.
                if (createWebViewData.uniWebViewConfig != null)
                {
                    SetUniWebViewConfig(createWebViewData.uniWebViewConfig);
                }
                else
                {
                    Show();
                }

                if (m_UniWebViewWidget != null)
                {
                    // Cache and cookies are cleared before each load, so the page starts with no
                    // state left from a previous page.
                    m_UniWebViewWidget.CleanCache();
                    m_UniWebViewWidget.ClearCookies();
                    if (!string.IsNullOrEmpty(createWebViewData.m_LoadUrl))
                    {
                        m_LoadUrl = createWebViewData.m_LoadUrl;
                        // Nothing is loaded when the create data carries an empty or null address.
                        LoadUrl(m_LoadUrl);
                    }
                }
                else
                {
                    TRACE.WarningLn("UVM_警告：您打开的网址为空，无法正常打开网页");
                }

                // Signals the menu layer that window creation finished; this runs whenever the
                // create data is non-null, whether or not an address was loaded.
                MonoBehaviourEX<UIHelper>.Instance.InformMeunCreateWindowOver();
            }
        }

        public void LoadUrl(string strUrl)
        {
            if (m_ParentGame != null)
            {
                //如果告诉的是同UI的作为次级打开的页面，则统一设置为没有加载完成
                MeunNavigation.Instance.SetMainUILoadOver(false);
            }

            //加上参数标识
            TRACE.TraceLn(string.Format("UVM_当前打开的内嵌网页:{0}", strUrl));
            // The raw address is logged before the parameters are appended; the stored and loaded
            // address includes them.
            strUrl = GetOpenWebUrl(strUrl);

            m_LoadUrl = strUrl;
            m_UniWebViewWidget.LoadUrl(strUrl);
        }
        
        /// <summary>
        /// Builds the address the page is opened with. The separator is "&amp;" when the address
        /// already holds a "?", otherwise "?", so "a.com/p" becomes "a.com/p?radid=..." and
        /// "a.com/p?x=1" becomes "a.com/p?x=1&amp;radid=...". Only the device id is URL-encoded, and the
        /// last two parameters are always sent empty.
        /// </summary>
        private string GetOpenWebUrl(string strUrl)
        {
            //得到拥有参数的链接
            var urlPath = string.Format("{0}{1}radid={2}&rsid={3}&mac={4}&ver={5}&platform={6}&audstate={7}&wechat={8}&alipay={9}" +
                                        "&deviceId={10}&distinctId={11}&accountId={12}",
                strUrl,strUrl.LastIndexOf("?") > -1 ? "&" : "?",
                PluginPlatform.Instance.Plugin().Radid(), PluginPlatform.Instance.Plugin().Rsid(), 
                PluginPlatform.Instance.Plugin().GetMac(), ProductConfig.Version, ResUtil.GetCurrentPlatformName(),
                GHelp.GetAudState(), GHelp.GetPhoneHaveWeChatApp(), GHelp.GetPhoneHaveAlipayApp(), 
                Uri.EscapeDataString(GlobalGame.Instance.GameSDK.GetUserInfo()?.access_token?.Trim() ?? string.Empty), string.Empty, string.Empty);
            
            // When the SDK has no user info or no access_token, deviceId is sent empty. Otherwise
            // the token is trimmed and then escaped, so characters such as '&' cannot break the
            // query string.
            return urlPath;
        }
        
        public void SetPageFinishedBack(System.Action<int, string> action)
        {
            // Replaces whatever finished callback is present, including the window's own
            // PageFinishedBack.
            m_UniWebViewWidget.m_PageFinishedBack = action;
        }
        
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case (ushort) WINDOW_EVENT.INFORM_WEBVIEW_CREATE: //拉取webView显示
                    // Only a window with no parent takes configs from the event bus. pContext is
                    // cast directly, so a null context falls back to the stored config.
                    if (m_ParentGame == null)  //运用在系统消息的
                    {
                        var uniWebViewConfig = (UniWebViewConfig) pContext;
                        SetUniWebViewConfig(uniWebViewConfig);
                    }
                    break;
                // The close event is subscribed but has no effect; closing goes through
                // CloseWindow.
                case (ushort) WINDOW_EVENT.INFORM_WEBVIEW_CLOSE:
                    break;
                case (ushort) WINDOW_EVENT.INFORM_WEB_EXECUTE_OVER: //执行完成以后需要回参
                    TRACE.TraceLn("WebView_进入到INFORM_WEB_EXECUTE_OVER");
                    if (pContext == null)
                    {
                        TRACE.TraceLn("WebView_执行完成以后需要回参，那么请包含参数和path");
                    }
                    else
                    {
                        var executeDef = (ExecuteOverDef) pContext;
                        if (executeDef != null)
                        {
                            if (m_UniWebViewWidget.GetNowExecuteOverList() != null &&
                                m_UniWebViewWidget.GetNowExecuteOverList().Count > 0)
                            {
                                // Only the first pending path equal to BackPath is handled. It is
                                // removed before its data is sent to the page, and the loop stops
                                // right after the removal. A result whose path is not pending is
                                // dropped silently.
                                foreach (var nowPath in m_UniWebViewWidget.GetNowExecuteOverList())
                                {
                                    if (executeDef.BackPath == nowPath)
                                    {
                                        m_UniWebViewWidget.RemoveExecutePath(nowPath);
                                        m_UniWebViewWidget.MessageReceivedBack(executeDef.BackData);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                TRACE.TraceLn("WebView_m_UniWebViewWidget.GetNowExecuteOverList() 是空或者小于0");
                            }

                        }
                        else
                        {
                            TRACE.TraceLn("WebView_收到执行完成以后要处理的操作不合规则");
                        }
                    }
                    
                    
                    break;
            }
        }

        public void SetWebViewParentWindow(GameObject parentGame)
        {
            m_ParentGame = parentGame;
        }

        /// <summary>
        /// 把token传给当前打开的网页
        /// </summary>
        /// <param name="strToken"></param>
        public void SetCookie(string strToken)
        {
            TRACE.TraceLn("UVM_开始执行脚本：Window.myFunction");
            // Backslashes are escaped before quotes so the backslashes added for quotes are not
            // doubled. For example, a'b becomes a\'b, which stays inside the single-quoted
            // JavaScript argument.
            var safeToken = (strToken ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
            m_UniWebViewWidget.EvaluateJavaScript(string.Format("Window.myFunction('{0}');", safeToken), delegate(UniWebViewDef payload)
            {
                if (payload != null)
                {
                    // A resultCode of "0" is treated as success; any other code logs payload.data
                    // as the reason.
                    if (payload.resultCode.Equals("0"))
                    {
                        TRACE.TraceLn("UVM_已成功执行：Window.myFunction");
                    }
                    else
                    {
                        TRACE.TraceLn(string.Format("UVM_执行：Window.myFunction失败，失败原因是：{0}", payload.data));
                    }
                }
                else
                {
                    TRACE.TraceLn(string.Format("UVM_执行：Window.myFunction失败"));
                }
            });
        }

        /// <summary>
        /// 脚本呼叫当前打开的网页执行的代码
        /// </summary>
        /// <param name="javaScript"></param>
        public void SetEvaluateJavaScript(string javaScript)
        {
            TRACE.TraceLn(string.Format("UVM_开始执行脚本：{0}",javaScript));
            // Runs the given script as is, with no escaping, and only logs the outcome; nothing is
            // returned to the caller.
            m_UniWebViewWidget.EvaluateJavaScript(javaScript, delegate(UniWebViewDef payload) //调用回收method
            {
                if (payload != null)
                {
                    if (payload.resultCode.Equals("0"))
                    {
                        TRACE.TraceLn(string.Format("UVM_已成功执行：{0}",javaScript));
                    }
                    else
                    {
                        TRACE.TraceLn(string.Format("UVM_执行：{0}失败，失败原因是：{1}",javaScript, payload.data));
                    }
                }
                else
                {
                    TRACE.TraceLn(string.Format("UVM_执行：{0}失败",javaScript));
                }
            });
        }
        
        /// <summary>
        /// 设置网页的各种状态监听
        /// </summary>
        public void SetUniWebViewConfig(UniWebViewConfig uniWebViewConfig)
        {
            if (uniWebViewConfig != null)
            {
                m_UniWebViewConfig = uniWebViewConfig;
            }

            // Reached with null only when no config was ever stored; then neither visibility nor
            // layout changes.
            if (m_UniWebViewConfig == null)
            {
               TRACE.TraceLn(string.Format("执行：m_UniWebViewConfig is null"));
                return;
            }
            
            
            if (m_UniWebViewConfig.m_IsShow)  //是否显示当前界面
            {
                Show();
            }
            else
            {
                Hide();
            }

            //更新标题
            if (!string.IsNullOrEmpty(m_UniWebViewConfig.Title))
            {
                // An empty title keeps the previous text; only SetCloseWindow clears it.
                if (m_TxtTitle != null)
                {
                    m_TxtTitle.text = m_UniWebViewConfig.Title;
                }
            }
            //更新布局样式
            TRACE.TraceLn(string.Format("WebView_当前网页布局方式:{0}", m_UniWebViewConfig.m_LayoutType.ToString()));
            switch (m_UniWebViewConfig.m_LayoutType)
            {
                case LayoutType.FullScreen: //全部
                    if (m_TemLayout != null)
                    {
                        m_TemLayout.offsetMax = new Vector2(0, 0);
                        m_TemLayout.offsetMin = Vector2.zero;
                    }

                    // Offsets and frame both span the whole screen, so the page covers the native
                    // view's area with no top or bottom band.
                    m_UniWebViewWidget.m_Frame = new Rect(Vector2.zero,
                        new Vector2(Screen.width, Screen.height));
                    break;
                case LayoutType.HalfHaveNotOwnNav: //上半部没有头部Nav
                    if (m_TemLayout != null)
                    {
                        // The layout is pulled down 264 units from the top, and the frame starts
                        // 264 pixels down. On a 1080x1920 screen the page gets a 1080x1656 rect at
                        // (0, 264).
                        m_TemLayout.offsetMax = new Vector2(0, -264);
                        m_TemLayout.offsetMin = Vector2.zero;
                    }

                    m_UniWebViewWidget.m_Frame = new Rect(new Vector2(0, 264),
                        new Vector2(Screen.width, Screen.height - 264));
                    break;
                case LayoutType.HalfHaveOwnNav: //上半部有头部Nav
                    if (m_TemLayout != null)
                    {
                        m_TemLayout.offsetMax = new Vector2(0, -264);
                        m_TemLayout.offsetMin = Vector2.zero;
                    }

                    m_UniWebViewWidget.m_Frame = new Rect(new Vector2(0, 264), new Vector2(Screen.width, Screen.height - 264));
                    // Same geometry as the case above, plus the window's own top navigation is
                    // shown in the freed band; SetCloseWindow hides it again.
                    if (m_TranTopNavigation != null)
                    {
                        m_TranTopNavigation.gameObject.SetActive(true);
                    }

                    break;
                case LayoutType.HalfHaveNotOwnNavBottom: //不带头的，下半部没有头部Nav的
                    if (m_TemLayout != null)
                    {
                        m_TemLayout.offsetMax = new Vector2(0, 0);
                        // The layout is lifted 180 units from the bottom, and the frame starts at
                        // the top with 180 pixels less height. On a 1920-high screen the frame is
                        // 1656 high at (0, 0).
                        m_TemLayout.offsetMin = new Vector2(0, 180);
                    }

                    m_UniWebViewWidget.m_Frame = new Rect(Vector2.zero,
                        new Vector2(Screen.width, Screen.height - 180));
                    break;
                case LayoutType.WebViewRect:
                    // A zero rect leaves both the layout and the frame as they were. Any layout
                    // type not listed here also leaves the frame unchanged.
                    if (m_UniWebViewConfig.m_WebViewRect != Rect.zero)
                    {
                        if (m_TemLayout != null)
                        {
                            // The config rect's fields are mapped onto the offsets: width and y go
                            // into offsetMax, x and height go into offsetMin.
                            m_TemLayout.offsetMax = new Vector2(m_UniWebViewConfig.m_WebViewRect.width, -m_UniWebViewConfig.m_WebViewRect.y);
                            m_TemLayout.offsetMin = new Vector2(m_UniWebViewConfig.m_WebViewRect.x, m_UniWebViewConfig.m_WebViewRect.height);
                        }

                        m_UniWebViewWidget.m_Frame = m_UniWebViewConfig.m_WebViewRect;
                    }
                    break;
            }

            // Runs for every config that reached this point, so the native view picks up the frame
            // chosen above, or the unchanged one.
            m_UniWebViewWidget.UpdateFrame();
        }

        /// <summary>
        /// 返回当前打开网页的信息
        /// </summary>
        /// <param name="statusCode"></param>
        /// <param name="url"></param>
        public void PageFinishedBack(int statusCode, string url)
        {
            // Only the part before the first '?' is logged, which keeps the parameters appended by
            // GetOpenWebUrl, including the token, out of the log.
            TRACE.TraceLn(string.Format("WebView_网页加载完成:statusCode={0};url={1}",statusCode,url?.Split('?')[0]));
            
        }

        public void PageErrorBack(int errorCode, string errorMessage)
        {
            TRACE.TraceLn(string.Format("WebView_网页打开出错:errorCode={0};errorMessage={1}",errorCode,errorMessage));
        }

        public void PageProgressChanged(float progress)
        {
        }

        public void CloseWindow()
        {
            SetCloseWindow();
        }

        private void SetCloseWindow()
        {
            //移除生成的网页
            if (m_TxtTitle != null)
            {
                m_TxtTitle.text = "";
            }

            // A window under a parent is only hidden so it can be reopened. A standalone window
            // re-enables recycling and is destroyed.
            if (m_ParentGame != null)
            {
                Hide();
            }
            else //自己生成的网页
            {
                SetAutoRecycle(true);
                Hide(true);
            }

            if (m_ReceptionJavaScript != null)
            {
                // Releases the JavaScript receiver but keeps the reference, so a later Show
                // restarts the same object's timer.
                m_ReceptionJavaScript.Release();
            }
            
            if (m_UniWebViewWidget != null)
            {
                m_UniWebViewWidget.ClearCookies();
                m_UniWebViewWidget.CloseWebView();
            }

            if (m_TranTopNavigation != null)
            {
                m_TranTopNavigation.gameObject.SetActive(false);
            }

            if (m_WebViewBackType != WebViewBackType.None)
            {
                // Other listeners get the back type as context through MT_WEB_BACK. A course back
                // also triggers a call into the HTML side.
                GHelp.FireExecute((ushort) ListenerType.MT_WEB_BACK, (byte) EVENT_SOURCE_TYPE.SOURCE_TYPE_UI, 0, m_WebViewBackType);
                
                switch (m_WebViewBackType)
                {
                    case WebViewBackType.CourseBack:
                        GHelp.HtmlItemClick("LaMessageCourseEventReturn()");
                        break;
                }
            }
        }

        public void Release()
        {
            m_ParentGame = null;
            // Clears the parent and the widget binding made in Awake, then removes the three
            // subscriptions Awake made, using the same event ids and kinds.
            m_UniWebViewWidget.Init(null);
            IEventEngine eventEngine = GHelp.GetEventEngine();
            if (eventEngine != null)
            {
                eventEngine.UnSubscibe(this, (ushort) WINDOW_EVENT.INFORM_WEBVIEW_CREATE,
                    EVENT_SUBSCIBE_TYPES.ESFPS_KIND_DEFAULT, 0);
                eventEngine.UnSubscibe(this, (ushort) WINDOW_EVENT.INFORM_WEBVIEW_CLOSE,
                    EVENT_SUBSCIBE_TYPES.ESFPS_KIND_DEFAULT, 0);
                eventEngine.UnSubscibe(this, (ushort) WINDOW_EVENT.INFORM_WEB_EXECUTE_OVER,
                    EVENT_SUBSCIBE_TYPES.ESFPS_KIND_DEFAULT, 0);
            }
        }
    }
}
