using System;
using System.Collections.Generic;
using System.Reflection;
using GLib;
using GLib.Common;
using GLib.UI;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P003
{
    /// <summary>
    /// The embedded web page, on the shipped web view window (bundle 40, window id 8003 in
    /// UIAsyncConfig), opened through the booted program's UIHelper.
    /// </summary>
    public class WebViewJobTests : IDisposable
    {
        private readonly TempDir m_Dir = new TempDir();

        public void Dispose()
        {
            m_Dir.Dispose();
        }

        /// <summary>
        /// UIHelper.CreateWebViewWindow opens the window on the page with the app's parameters
        /// appended and shows the title, and the trace names the page without them (they carry the
        /// user's access token); a page's script call goes on to the command
        /// CTo_WebView_&lt;method&gt;, and its CloseWindow call closes the window.
        /// </summary>
        [Fact]
        public void ThePageOpensWithTheAppParametersAndItsScriptCallsReachTheCommandsAndCloseIt()
        {
            string[] seen = BootDomain.RunShipped<WebViewRun>(m_Dir, "");

            Assert.Contains("window UniWebViewWindow(Clone)", seen[0]);
            Assert.Contains("  Title: text \"课程\"", seen[0]);
            Assert.StartsWith("http://127.0.0.1:8004/lesson?id=3&radid=100&rsid=0&mac=" + SystemInfo.deviceUniqueIdentifier + "&ver=1.0.0&platform=", seen[1]);
            Assert.EndsWith("&audstate=False&wechat=False&alipay=False&deviceId=&distinctId=&accountId=", seen[1]);
            Assert.Equal("CTo_WebView_openLesson:7", seen[2]);
            Assert.DoesNotContain("UniWebViewWindow", seen[3]);
            Assert.Equal("http://127.0.0.1:8004/lesson?id=3", seen[4]);
        }

        /// <summary>
        /// A script call's values go to the command as its arguments, a time with its ':' too.
        /// </summary>
        [Fact]
        public void AScriptCallsValuesReachTheCommandAsItsArguments()
        {
            Assert.Equal("CTo_WebView_openLesson:7,12:30", BootDomain.RunShipped<WebViewRun>(m_Dir, "time")[0]);
        }
    }

    public class WebViewRun : BootDomain
    {
        /// <summary>
        /// The address the window reports (in its trace) that it opens.
        /// </summary>
        private class Opened : TraceListener
        {
            public volatile string Url;

            public override void onTrace(DateTime time, string msg, EMTraceLevel level)
            {
                if (msg.StartsWith("UVM_当前打开的内嵌网页:"))
                    Url = msg.Substring(msg.IndexOf(':') + 1);
            }
        }

        protected override string[] Job(string job)
        {
            Start(ArtsCrafts.MakiE);
            Frames.RunUntil(() => GlobalGame.Instance != null && GlobalGame.Instance.LuaManager != null && TRACE.m_cTrace != null && MonoBehaviourEX<UICommandHandlerAsync>.Instance != null);
            List<string> seen = new List<string>();
            Opened opened = new Opened();
            TRACE.m_cTrace.AddListener(opened);
            List<string> calls = new List<string>();
            GlobalGame.Instance.LuaManager.RegisterLuaCmd("CTo_WebView_openLesson", (key, p) => calls.Add(key + ":" + p.GetInt(0) + (p.Count > 1 ? "," + p.GetString(1) : "")), "web");
            MonoBehaviourEX<UIHelper>.Instance.CreateWebViewWindow("http://127.0.0.1:8004/lesson?id=3", true, LayoutType.FullScreen, Vector2.zero, Vector2.zero, "课程", WebViewBackType.None);
            UniWebViewWindow window = Until<UniWebViewWindow>((WindowModel)8003);
            seen.Add(Screen());
            Frames.RunUntil(() => opened.Url != null);
            seen.Add((string)typeof(UniWebViewWindow).GetField("m_LoadUrl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window));
            CUniWebView view = window.GetComponentInChildren<CUniWebView>();
            if (job == "time")
            {
                view.OnMessageReceived("uniwebview://lesson?method=openLesson&parame=7,12:30", "uniwebview", "lesson",
                    new Dictionary<string, string> { { "method", "openLesson" }, { "parame", "7,12:30" } });
                return new[] { string.Join(";", calls) };
            }
            view.OnMessageReceived("uniwebview://lesson?method=openLesson&parame=7", "uniwebview", "lesson",
                new Dictionary<string, string> { { "method", "openLesson" }, { "parame", "7" } });
            view.OnMessageReceived("uniwebview://close?method=CloseWindow", "uniwebview", "close",
                new Dictionary<string, string> { { "method", "CloseWindow" } });
            seen.Add(string.Join(",", calls));
            seen.Add(Screen());
            seen.Add(opened.Url);
            return seen.ToArray();
        }
    }
}
