/*
 * Adapts a UniWebView component to the GLib UniWebViewWidget contract. Most overrides first run
 * the base method, which keeps the widget's own state, and then forward the same call to the
 * native view. Start must run before the view is used, because it wires the reference
 * RectTransform, hides the toolbar, lays out the frame and subscribes the private handlers. Each
 * native event handler drops the UniWebView sender and raises the matching base On method, so
 * callers see only platform-neutral arguments.
 */
using System;
using UnityEngine;
using GLib.Common;

public class CUniWebView : GLib.UI.UniWebViewWidget
{
    [SerializeField]
    private UniWebView m_UniWebView;

    public void Start()
    {
        m_UniWebView.AddUrlScheme("uniwebview");
        // Whichever side has a reference RectTransform wins: the widget's is pushed into the view,
        // otherwise the widget adopts the view's, so both agree before UpdateFrame reads it.
        if (m_ReferenceRectTransform != null)
        {
            m_UniWebView.ReferenceRectTransform = m_ReferenceRectTransform;
        }
        else
        {
            m_ReferenceRectTransform = m_UniWebView.ReferenceRectTransform;
        }
        m_UniWebView.SetBackButtonEnabled(false);

        // The toolbar is hidden without animation, and because the override also runs the base
        // method, the widget's toolbar state starts hidden too.
        SetShowToolbar(false, false, true, true);
       
        UpdateFrame();
        // Handlers are added only here; calling RegisterDelegation a second time would subscribe
        // them twice and raise every event twice.
        RegisterDelegation();
    }

    private void RegisterDelegation()
    {
        m_UniWebView.OnPageStarted += PageStarted;
        m_UniWebView.OnPageFinished += PageFinished;
        m_UniWebView.OnPageErrorReceived += PageErrorReceived;
        m_UniWebView.OnPageProgressChanged += PageProgressChanged;
        m_UniWebView.OnMessageReceived += MessageReceived;
        m_UniWebView.OnShouldClose += ShouldClose;
        m_UniWebView.OnOrientationChanged += OrientationChanged;
        m_UniWebView.OnWebContentProcessTerminated += WebContentProcessTerminated;
        m_UniWebView.OnFileDownloadStarted += FileDownloadStarted;
        m_UniWebView.OnFileDownloadFinished += FileDownloadFinished;
        m_UniWebView.OnCaptureSnapshotFinished += CaptureSnapshotFinished;
        m_UniWebView.OnMultipleWindowOpened += MultipleWindowOpened;
        m_UniWebView.OnMultipleWindowClosed += MultipleWindowClosed;
    }

    public override void Show()
    {
        m_UniWebView.Show();
    }

    public override void Hide()
    {
        m_UniWebView.Hide();
    }

    public override void LoadUrl(string url)
    {
        base.LoadUrl(url);

        m_UniWebView.Load(url);
    }

    public override void Reload()
    {
        base.Reload();

        m_UniWebView.Reload();
    }

    public override void StopLoad()
    {
        base.StopLoad();

        m_UniWebView.Stop();
    }

    public override bool CanGoBack()
    {
        return m_UniWebView.CanGoBack;
    }

    public override bool CanGoForward()
    {
        return m_UniWebView.CanGoForward;
    }

    public override void GoBack()
    {
        base.CanGoBack();

        // The native history is checked first, so with nothing to go back to the call does
        // nothing.
        if (m_UniWebView.CanGoBack)
            m_UniWebView.GoBack();
    }

    public override void GoForward()
    {
        base.GoForward();

        if (m_UniWebView.CanGoForward)
            m_UniWebView.GoForward();
    }

    public override void AddJavaScript(string jsString, Action<UniWebViewDef> completionHandler = null)
    {
        base.AddJavaScript(jsString, completionHandler);

        // JavaScriptOver converts the native payload, so callers receive a UniWebViewDef and never
        // the native result type.
        m_UniWebView.AddJavaScript(jsString, (UniWebViewNativeResultPayload UniwebView) => {
            JavaScriptOver(UniwebView, completionHandler);
        });
    }

    public override void EvaluateJavaScript(string jsString, Action<UniWebViewDef> completionHandler = null)
    {
        // Unlike AddJavaScript, an empty script or a missing view is ignored: neither the base nor
        // the native evaluation runs, and completionHandler is never called.
        if (!string.IsNullOrEmpty(jsString) && m_UniWebView != null)
        {
            base.EvaluateJavaScript(jsString, completionHandler);

            m_UniWebView.EvaluateJavaScript(jsString, (UniWebViewNativeResultPayload UniwebView) => {
                JavaScriptOver(UniwebView, completionHandler);
            });
        }
    }

    public override string StreamingAssetURLForPath(string strUrl)
    {
        return UniWebViewHelper.StreamingAssetURLForPath(strUrl);
    }

    /// <summary>
    /// Copies identifier, resultCode and data into a new UniWebViewDef. A null payload is reported
    /// to the handler as null, and with no handler nothing is built.
    /// </summary>
    private void JavaScriptOver(UniWebViewNativeResultPayload uniWebView, Action<UniWebViewDef> completionHandler)
    {
        if (completionHandler != null)
        {
            if (uniWebView != null)
            {
                var result = new UniWebViewDef();
                result.identifier = uniWebView.identifier;
                result.resultCode = uniWebView.resultCode;
                result.data = uniWebView.data;
                completionHandler(result);
            }
            else
            {
                completionHandler(null);
            }
        }
    }

    private void PageFinished(UniWebView uniWeb, int statusCode, string url)
    {
        OnPageFinished(statusCode, url);
    }

    private void PageStarted(UniWebView uniWeb, string url)
    {
        // m_Url is updated before the base notification, so listeners of OnPageStarted already see
        // the new address.
        m_Url = url;
        OnPageStarted(url);
    }

    private void PageErrorReceived(UniWebView uniWeb, int errorCode, string errorMessage)
    {
        OnPageErrorReceived(errorCode, errorMessage);
    }

    private void PageProgressChanged(UniWebView uniWeb, float progress)
    {
        OnPageProgressChanged(progress);
    }

    private void MessageReceived(UniWebView uniWeb, UniWebViewMessage webViewMessage)
    {
        OnMessageReceived(webViewMessage.RawMessage, webViewMessage.Scheme, webViewMessage.Path, webViewMessage.Args);
    }

    /// <summary>
    /// The bool returned by the base OnShouldClose is what the native view receives as its close
    /// decision.
    /// </summary>
    private bool ShouldClose(UniWebView uniWeb)
    {
        return OnShouldClose();
    }

    private void OrientationChanged(UniWebView uniWeb, ScreenOrientation orientation)
    {
        OnOrientationChanged(orientation);
    }

    private void WebContentProcessTerminated(UniWebView uniWeb)
    {
        OnWebContentProcessTerminated();
    }

    private void FileDownloadStarted(UniWebView uniWeb, string remoteUrl, string fileName)
    {
        OnFileDownloadStarted(remoteUrl, fileName);
    }

    private void FileDownloadFinished(UniWebView webView, int errorCode, string remoteUrl, string diskPath)
    {
        OnFileDownloadFinished(errorCode, remoteUrl, diskPath);
    }

    private void CaptureSnapshotFinished(UniWebView webView, int errorCode, string diskPath)
    {
        OnCaptureSnapshotFinished(errorCode, diskPath);
    }

    public void MultipleWindowOpened(UniWebView webView, string multipleWindowId)
    {
        OnMultipleWindowOpened(multipleWindowId);
    }

    public void MultipleWindowClosed(UniWebView webView, string multipleWindowId)
    {
        OnMultipleWindowClosed(multipleWindowId);
    }

    public override void SetShowToolbar(bool isShow = true, bool isAnimation = false, bool isTop = true, bool isShould = true)
    {
        base.SetShowToolbar(isShow, isAnimation, isTop, isShould);

        m_UniWebView.SetShowToolbar(isShow, isAnimation, isTop, isShould);
    }

    public override void SetToolbarGoBackButtonText(string strText)
    {
        base.SetToolbarGoBackButtonText(strText);

        m_UniWebView.SetToolbarGoBackButtonText(strText);
    }

    public override void SetToolbarTintColor(Color color)
    {
        base.SetToolbarTintColor(color);

        m_UniWebView.SetToolbarTintColor(color);
    }

    public override void UpdateFrame()
    {
        base.UpdateFrame();

        if(m_UniWebView != null)
        {
            // An explicit frame is applied only when no reference RectTransform drives layout and
            // m_Frame was set. For example, m_Frame (0,0,800,600) with no reference transform
            // becomes the view's Frame, while Rect.zero leaves the current frame alone.
            if (m_UniWebView.ReferenceRectTransform == null && m_Frame != Rect.zero)
            {
                m_UniWebView.Frame = m_Frame;
            }
            m_UniWebView.UpdateFrame();
        }
    }

    public override void CloseWebView()
    {
        base.CloseWebView();
    }

    public override void SetCookie(string url, string cookie, bool skipEncoding = false)
    {
        base.SetCookie(url, cookie, skipEncoding);

        // Cookies are set through the static UniWebView API, so they are not tied to this widget's
        // view instance.
        UniWebView.SetCookie(url, cookie, skipEncoding);
    }

    public override string GetCookie(string url, string key, bool skipEncoding = false)
    {
        // Unlike the other cookie methods, GetCookie does not call the base method; the value
        // comes straight from UniWebView.
        return UniWebView.GetCookie(url, key, skipEncoding);
    }

    public override void RemoveCookies(string url, bool skipEncoding = false)
    {
        base.RemoveCookies(url, skipEncoding);

        UniWebView.RemoveCookies(url, skipEncoding);
    }

    public override void RemoveCooke(string url, string key, bool skipEncoding = false)
    {
        base.RemoveCooke(url, key, skipEncoding);

        UniWebView.RemoveCooke(url, key, skipEncoding);
    }

    public override void CleanCache()
    {
        base.CleanCache();

        m_UniWebView.CleanCache();
    }

    public override void ClearCookies()
    {
        base.ClearCookies();

        // Cookies are cleared through UniWebViewInterface rather than the UniWebView class used by
        // the other cookie methods.
        UniWebViewInterface.ClearCookies();
    }
}
