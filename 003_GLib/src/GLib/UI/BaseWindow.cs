/*
 * Connects an embedded web view with the game. UniWebViewWidget is a base MonoBehaviour that logs
 * page events, raises optional callbacks and routes messages sent by the page. A "method" argument
 * selects what happens: closing the owning window, starting an iOS payment through
 * IOSPluginListener, or calling a Lua function. A "direction" argument instead switches the UI
 * canvas orientation. ReceptionJavaScriptExecute, on timer id 1, asks the page for queued
 * commands, reports and clears them and keeps the split list. Init must run before any page
 * message, because it creates the pending list and the payment listener.
 */
using GLib.Common;
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

namespace GLib.UI
{
/// <summary>
/// Receives platform plugin callbacks for one widget; only PayCallback does any work.
/// </summary>
public class IOSPluginListener : IPluginListener
{
    private UniWebViewWidget m_UniWebViewWidget;
    public IOSPluginListener(UniWebViewWidget uniWebView)
    {
        m_UniWebViewWidget = uniWebView;
    }
    public void RegListener()
    {
        // Called from the iosPay branch just before the payment request, so that the platform's
        // result reaches PayCallback.
        PluginPlatform.Instance.Plugin().RegListener(this);
    }
    public void IdAuthCallback()
    {

    }
    public void LoginCallback(int resultId, string session, string user)
    {
    }

    /// <summary>
    /// Unregisters first, so each registration serves a single payment, then passes the numeric
    /// result to the page as text; resultId 0 becomes "0" in InformAppExecuteOver('0').
    /// </summary>
    public void PayCallback(int resultId, string msg)
    {
        PluginPlatform.Instance.Plugin().UnRegListener(this);
        m_UniWebViewWidget.MessageReceivedBack(resultId.ToString());
    }

    public void RegListener(IPluginListener listener)
    {
    }

    public void UnRegListener(IPluginListener listener)
    {
    }
}

/// <summary>
/// Polls the page for commands queued for the game and acknowledges them through JavaScript.
/// </summary>
public class ReceptionJavaScriptExecute : ITimerHandler
{
    private UniWebViewWidget m_UniWebViewWidget;
    /// <summary>
    /// Holds the last batch of commands split on ';', replaced whole on each successful poll.
    /// </summary>
    private List<string> listRunFunction;
    public ReceptionJavaScriptExecute(UniWebViewWidget uniWebViewWidget)
    {
        m_UniWebViewWidget = uniWebViewWidget;
    }
    public void StartTimer()
    {

    }
    /// <summary>
    /// Removes timer id 1, the same id OnTimer reacts to.
    /// </summary>
    public void StopTimer()
    {
        GlobalGame.Instance.TimerManager.RemoveTimer(this, 1);
    }
    public void OnTimer(TimerInfo ti)
    {
        // Only timer id 1 triggers a poll; other ids are ignored.
        if (ti.timerId == 1)
        {
            UnityCommondHandler();
        }
    }
    /// <summary>
    /// 获取unity需要处理的命令
    /// </summary>
    public void UnityCommondHandler()
    {
        // Runs asynchronously and the callback fires when the page answers. resultCode "0" means
        // success, and empty data means nothing is queued, so nothing is reported or cleared.
        m_UniWebViewWidget.EvaluateJavaScript("GetUnityCommonHandler();", (payload) =>
        {
            if (payload.resultCode.Equals("0"))
            {
                if (!string.IsNullOrEmpty(payload.data))
                {
                    //通知无异常
                    EvaluateJavaScriptTip(payload.data);
                    //清理网页执行脚本
                    ClearUnityCommandHandler();
                    // "a;b" gives ["a","b"]; a trailing ';' leaves an empty last entry.
                    listRunFunction = payload.data.Split(';').ToList();
                }
            }
            else
            {
                // Failure codes are only traced; the stored list keeps its previous batch.
                TRACE.TraceLn(string.Format("执行错误，错误码{0}", payload.resultCode));
            }
        });
    }
    /// <summary>
    ///通知已经完成了命令处理 
    /// </summary>
    public void ClearUnityCommandHandler()
    {
        // Tells the page to drop its queued commands; the result is not acted on.
        m_UniWebViewWidget.EvaluateJavaScript("ClearUnityCommonHandler();", (payload) =>
        {
            if (payload.resultCode.Equals("0"))
            {

            }
        });
    }
    /// <summary>
    /// 通知网页出来错误标识
    /// </summary>
    /// <param name="strTips"></param>
    private void EvaluateJavaScriptTip(string strTips)
    {
        // Backslashes are escaped first so the ones added for quotes and line breaks are not
        // doubled again; the text then fits inside a single-quoted JavaScript literal, e.g. it's
        // becomes it\'s.
        string safeTips = strTips == null ? string.Empty : strTips.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        m_UniWebViewWidget.EvaluateJavaScript("OnTips('" + safeTips + "');", (payload) =>
        {
            if (payload != null && payload.resultCode.Equals("0"))
            {

            }
        });
    }
    public void ReturnUnityCommandHandlerResult()
    {

    }
    /// <summary>
    /// Stops polling and empties the stored command list.
    /// </summary>
    public void Release()
    {
        StopTimer();
        if (listRunFunction != null)
        {
            listRunFunction.Clear();
        }
    }
}
/// <summary>
/// Most virtual members default to doing nothing, returning false, an empty string or the given
/// URL, so a subclass supplies the actual web view behaviour.
/// </summary>
public class UniWebViewWidget : MonoBehaviour
{
    [HideInInspector]
    public Rect m_Frame;
    [HideInInspector]
    public RectTransform m_ReferenceRectTransform = null;
    [HideInInspector]
    public string m_Url;
    /// <summary>
    /// Optional listeners raised by the matching On... methods; a null field means no listener.
    /// </summary>
    public Action<int, string> m_PageFinishedBack;
    public Action<int, string> m_PageErrorBack;
    public Action<float> m_PageProgressChanged;
    public Action<ScreenOrientation> m_OrientationChanged;

    private UniWebViewWindow m_UniWebViewWindow;
    /// <summary>
    /// Paths of asynchronous Lua calls still waiting for completion: OnMessageReceived adds them
    /// and RemoveExecutePath takes them out.
    /// </summary>
    private List<string> m_ExecuteOverList;  //执行完成把该name移除

    private IOSPluginListener m_IOSPluginListener;
    /// <summary>
    /// Creates the pending list and payment listener that OnMessageReceived and RemoveExecutePath
    /// depend on.
    /// </summary>
    public void Init(UniWebViewWindow uniWebView)
    {
        m_UniWebViewWindow = uniWebView;
        m_ExecuteOverList = new List<string>();
        m_IOSPluginListener = new IOSPluginListener(this);
    }
    /// <summary>
    /// Returns the widget's own list, so changes made by the caller affect the widget.
    /// </summary>
    public List<string> GetNowExecuteOverList()
    {
        return m_ExecuteOverList;
    }
    /// <summary>
    /// List.Remove drops only the first match; a path added twice still leaves one entry.
    /// </summary>
    public void RemoveExecutePath(string path)
    {
        if (m_ExecuteOverList.Contains(path))
        {
            m_ExecuteOverList.Remove(path);
        }
    }
    public virtual void LoadUrl(string url)
    {

    }
    public virtual void Reload()
    {

    }
    public virtual void StopLoad()
    {

    }
    public virtual bool CanGoBack()
    {
        return false;
    }
    public virtual bool CanGoForward()
    {
        return false;
    }
    public virtual void GoBack()
    {

    }
    public virtual void GoForward()
    {

    }
    public virtual void Show()
    {
    }
    public virtual void Hide()
    {
    }
    public virtual void AddJavaScript(string jsString, Action<UniWebViewDef> completionHandler = null)
    {

    }
    public virtual void EvaluateJavaScript(string jsString, Action<UniWebViewDef> completionHandler = null)
    {

    }
    public virtual string StreamingAssetURLForPath(string strUrl)
    {
        return strUrl;
    }
    public virtual void OnPageStarted(string url)
    {
        // Logs the URL without its query, so "a?b=1" logs "a"; a null URL logs an empty value.
        TRACE.TraceLn(string.Format("WebView_当前打开的内嵌网页是：{0}", url?.Split('?')[0]));
    }
    public virtual void OnPageFinished(int statusCode, string url)
    {
        TRACE.TraceLn(string.Format("WebView_打开的网页加载完成,statusCode：{0},url：{1}", statusCode, url?.Split('?')[0]));
        if (m_PageFinishedBack != null)
        {
            m_PageFinishedBack(statusCode, url);
        }
    }
    public virtual void OnPageErrorReceived(int errorCode, string errorMessage)
    {
        TRACE.TraceLn(string.Format("WebView_内嵌网页打开错误,errorCode：{0},errorMessage：{1}", errorCode, errorMessage));
        if (m_PageErrorBack != null)
        {
            m_PageErrorBack(errorCode, errorMessage);
        }
    }
    public virtual void OnPageProgressChanged(float progress)
    {
        if (m_PageProgressChanged != null)
        {
            m_PageProgressChanged(progress);
        }
    }
    /// <summary>
    /// Ignores null or empty Args. When both are present, "method" takes precedence over
    /// "direction".
    /// </summary>
    public virtual void OnMessageReceived(string RawMessage, string Scheme, string Path, Dictionary<string, string> Args)
    {
        TRACE.TraceLn(string.Format("WebView_收到网页进行交互的信息,RawMessage：{0},Scheme：{1},Path：{2},Args Count：{3}", RawMessage, Scheme, Path, Args == null ? 0 : Args.Count));
        if (Args != null && Args.Count > 0)
        {
            if (Args.ContainsKey("method"))
            {
                if (!string.IsNullOrEmpty(Args["method"]))
                {
                    // "parame" is optional; when it is missing or empty, the arguments stay an
                    // empty string.
                    string tmpParme = string.Empty;
                    if (Args.ContainsKey("parame"))
                    {
                        if (!string.IsNullOrEmpty(Args["parame"]))
                        {
                            tmpParme = Args["parame"];
                        }
                    }
                    if (Args["method"] == "CloseWindow")
                    {
                        m_UniWebViewWindow.CloseWindow();
                    }
                    else if (Args["method"] == "iosPay")
                    {
                        // iosPay needs at least six comma-separated fields or it returns silently;
                        // fields 0, 2, 3 and 5 are used, and field 5 has its underscores removed.
                        string[] param = tmpParme.Split(',');
                        if (param.Length < 6)
                        {
                            return;
                        }
                        // Registered before the request so that the payment result is routed to
                        // PayCallback.
                        m_IOSPluginListener.RegListener();
                        string payurl = param[5].Replace("_", "");
                        Debug.Log("  parame5:as" + payurl + "fa");
                        PluginPlatform.Instance.Plugin().IOSZF(payurl, param[0], param[3], param[2], "", "cny");
                    }
                    else
                    {
                        if (Args.ContainsKey("type"))
                        {
                            // For the Asynchronous type, Path is recorded as pending and appended
                            // as the last argument so Lua can later report completion; parame
                            // "1,2" with Path "p" becomes "1,2,p". Convert.ToInt32 throws on a
                            // non-numeric type.
                            if (!string.IsNullOrEmpty(Args["type"]) && Convert.ToInt32(Args["type"]) == (int)JavaScriptToType.Asynchronous)
                            {
                                m_ExecuteOverList.Add(Path);
                                if (!string.IsNullOrEmpty(tmpParme))
                                {
                                    tmpParme += string.Format(",{0}", Path);
                                }
                                else
                                {
                                    tmpParme += string.Format("{0}", Path);
                                }
                            }
                        }
                        // Built only for logging; the actual arguments travel in CLuaParam.
                        string tmpFunciton = string.Format("CTo_WebView_{0}({1})", Args["method"], tmpParme);
                        TRACE.TraceLn(string.Format("WebView_{0}", tmpFunciton));
                        CLuaParam tmpParam = new CLuaParam();
                        if (!string.IsNullOrEmpty(tmpParme))
                        {
                            // Each comma field is trimmed and pushed in order as a separate string
                            // argument, so " x, y" gives "x" and "y".
                            foreach (string value in tmpParme.Split(','))
                            {
                                tmpParam.Push(value.Trim());
                            }
                        }
                        // Calls the Lua function named CTo_WebView_ plus the method value.
                        GHelp.GetLuaManager().ClientRunFunction("CTo_WebView_" + Args["method"], ref tmpParam); //向Lua发送数组消息
                        TRACE.TraceLn(string.Format("WebView_执行lua脚本_{0}", tmpFunciton));
                    }
                }
            }
            else if (Args.ContainsKey("direction"))
            {
                if (!string.IsNullOrEmpty(Args["direction"]))
				{
					// "horizontal" sets a 1920x1080 reference with no callback. "vertical" sets
					// 1080x1920 and refreshes the window layout afterwards. Any other value is
					// ignored.
					if (Args["direction"] == "horizontal")
					{
						MonoBehaviourEX<UIHelper>.Instance.SetUICanvasSomehowScreen (new Vector2(1920f, 1080f), true, null);
					}
					else if (Args["direction"] == "vertical")
					{
                        MonoBehaviourEX<UIHelper>.Instance.SetUICanvasSomehowScreen (new Vector2(1080f, 1920f), false, (pos, bstate) => 
						{
							if (m_UniWebViewWindow != null) 
							{
								TRACE.TraceLn(string.Format("WebView_刷新内嵌网页布局"));
								// Reapplies the web view layout once the canvas has switched to
								// portrait.
								m_UniWebViewWindow.SetUniWebViewConfig (null);
							} 
							else 
							{
								TRACE.TraceLn(string.Format("WebView_m_UniWebViewWindow is null"));
							}
						});
					}
				}
            }
        }
    }
    /// <summary>
    /// Wraps backInfo in single quotes, calls the page's InformAppExecuteOver with it and only
    /// traces the outcome.
    /// </summary>
    public void MessageReceivedBack(string backInfo)
    {
        TRACE.TraceLn(string.Format("WebView_进入到执行脚本"));
        EvaluateJavaScript("Window.InformAppExecuteOver('" + backInfo + "')", (payload) =>
        {
            if (payload.resultCode.Equals("0"))
            {
                TRACE.TraceLn(string.Format("WebView_已经执行完成回调"));
            }
            else
            {
                TRACE.TraceLn(string.Format("WebView_执行错误，错误码{0}", payload.resultCode));
            }
        });
    }
    /// <summary>
    /// By default the web view is allowed to close.
    /// </summary>
    public virtual bool OnShouldClose()
    {
        return true;
    }
    public virtual void OnOrientationChanged(ScreenOrientation orientation)
    {
        if (m_OrientationChanged != null)
        {
            m_OrientationChanged(orientation);
        }
    }
    public virtual void OnWebContentProcessTerminated()
    {
    }
    public virtual void OnFileDownloadStarted(string remoteUrl, string fileName)
    {
    }
    public virtual void OnFileDownloadFinished(int errorCode, string remoteUrl, string diskPath)
    {
    }
    public virtual void OnCaptureSnapshotFinished(int errorCode, string diskPath)
    {
    }
    public virtual void OnMultipleWindowOpened(string multipleWindowId)
    {
    }
    public virtual void OnMultipleWindowClosed(string multipleWindowId)
    {
    }
    public virtual void SetShowToolbar(bool isShow = true, bool isAnimation = false, bool isTop = true, bool isShould = true)
    {

    }
    public virtual void SetToolbarGoBackButtonText(string strText)
    {

    }
    public virtual void SetToolbarTintColor(Color color)
    {

    }
    public virtual void SetWebContentsDebuggingEnabled(bool enabled)
    {

    }
    public virtual void UpdateFrame()
    {

    }
    public virtual void CloseWebView()
    {

    }
    public virtual void SetCookie(string url, string cookie, bool skipEncoding = false)
    {

    }
    /// <summary>
    /// The default has no cookie store and returns an empty string.
    /// </summary>
    public virtual string GetCookie(string url, string key, bool skipEncoding = false)
    {
        return "";
    }
    public virtual void RemoveCookies(string url, bool skipEncoding = false)
    {

    }
    public virtual void RemoveCooke(string url, string key, bool skipEncoding = false)
    {

    }
    public virtual void CleanCache()
    {

    }
    public virtual void ClearCookies()
    {

    }
    /// <summary>
    /// Does nothing by default; a subclass applies the new offsets and frame.
    /// </summary>
    public virtual void RefreshWebLayout(Vector2 offsetMaxVec, Vector2 offsetMinVec, Rect rectFrame)
    {

    }
}
}
