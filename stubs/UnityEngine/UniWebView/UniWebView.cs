// Stand-in for the UniWebView plug-in (a native web view component, global namespace). There is no
// browser here: the view is inert (it loads and shows nothing and answers no script), but the
// events the program subscribes to are ordinary C# events.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UniWebViewMessage
{
	public string RawMessage { get; private set; }
	public string Scheme { get; private set; }
	public string Path { get; private set; }
	public Dictionary<string, string> Args { get; private set; }
}

public class UniWebViewNativeResultPayload
{
	public string identifier;
	public string resultCode;
	public string data;
}

public class UniWebView : MonoBehaviour
{
	public delegate void PageStartedDelegate(UniWebView webView, string url);
	public delegate void PageFinishedDelegate(UniWebView webView, int statusCode, string url);
	public delegate void PageErrorReceivedDelegate(UniWebView webView, int errorCode, string errorMessage);
	public delegate void PageProgressChangedDelegate(UniWebView webView, float progress);
	public delegate void MessageReceivedDelegate(UniWebView webView, UniWebViewMessage message);
	public delegate bool ShouldCloseDelegate(UniWebView webView);
	public delegate void OrientationChangedDelegate(UniWebView webView, ScreenOrientation orientation);
	public delegate void WebContentProcessTerminatedDelegate(UniWebView webView);
	public delegate void FileDownloadStarted(UniWebView webView, string remoteUrl, string fileName);
	public delegate void FileDownloadFinished(UniWebView webView, int errorCode, string remoteUrl, string diskPath);
	public delegate void CaptureSnapshotFinished(UniWebView webView, int errorCode, string diskPath);
	public delegate void MultipleWindowOpenedDelegate(UniWebView webView, string multipleWindowId);
	public delegate void MultipleWindowClosedDelegate(UniWebView webView, string multipleWindowId);

	/// <summary>
	/// The stub raises none of these events. Load and the other calls do nothing, so no page ever
	/// starts, finishes, fails or sends a message, whereas the plug-in raises them from its native
	/// web view.
	/// </summary>
	public event PageStartedDelegate OnPageStarted;
	public event PageFinishedDelegate OnPageFinished;
	public event PageErrorReceivedDelegate OnPageErrorReceived;
	public event PageProgressChangedDelegate OnPageProgressChanged;
	public event MessageReceivedDelegate OnMessageReceived;
	public event ShouldCloseDelegate OnShouldClose;
	public event OrientationChangedDelegate OnOrientationChanged;
	public event WebContentProcessTerminatedDelegate OnWebContentProcessTerminated;
	public event FileDownloadStarted OnFileDownloadStarted;
	public event FileDownloadFinished OnFileDownloadFinished;
	public event CaptureSnapshotFinished OnCaptureSnapshotFinished;
	public event MultipleWindowOpenedDelegate OnMultipleWindowOpened;
	public event MultipleWindowClosedDelegate OnMultipleWindowClosed;

	public RectTransform ReferenceRectTransform { get; set; }
	public Rect Frame { get; set; }

	/// <summary>
	/// This is always false here, as is CanGoForward. The plug-in reports whether the page history
	/// has an entry to go to.
	/// </summary>
	public bool CanGoBack
	{
		get { return false; }
	}

	public bool CanGoForward
	{
		get { return false; }
	}

	public void Load(string url) { }
	public void Reload() { }
	public void Stop() { }
	public void GoBack() { }
	public void GoForward() { }
	public void Show() { }
	public void Hide() { }
	public void UpdateFrame() { }
	public void CleanCache() { }
	public void AddUrlScheme(string scheme) { }
	public void SetBackButtonEnabled(bool enabled) { }
	public void SetShowToolbar(bool show, bool animated, bool onTop, bool adjustInset) { }
	public void SetToolbarGoBackButtonText(string text) { }
	public void SetToolbarTintColor(Color color) { }

	// No page runs scripts: the completion handler is never called.
	public void AddJavaScript(string jsString, Action<UniWebViewNativeResultPayload> completionHandler) { }
	public void EvaluateJavaScript(string jsString, Action<UniWebViewNativeResultPayload> completionHandler) { }

	// The native cookie store: nothing is stored, so every cookie reads empty.
	public static void SetCookie(string url, string cookie, bool skipEncoding) { }
	public static string GetCookie(string url, string key, bool skipEncoding) { return string.Empty; }
	public static void RemoveCookies(string url, bool skipEncoding) { }
	public static void RemoveCooke(string url, string key, bool skipEncoding) { }
}

public static class UniWebViewInterface
{
	public static void ClearCookies() { }
}

public static class UniWebViewHelper
{
	// A file URL for a path under the streaming assets folder.
	public static string StreamingAssetURLForPath(string path)
	{
		return "file://" + System.IO.Path.Combine(Application.streamingAssetsPath, path);
	}
}
