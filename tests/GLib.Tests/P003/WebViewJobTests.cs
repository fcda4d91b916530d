using System.Collections.Generic;
using GLib.Client;
using GLib.Common;
using GLib.Lua;
using GLib.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GLib.Tests.P003
{
    /// <summary>
    /// J17, the embedded web page: the web view window opens the page with the app's parameters
    /// appended, a page's script call goes on to the registered command as CTo_WebView_&lt;method&gt;,
    /// and its CloseWindow call closes the window.
    /// </summary>
    public class WebViewJobTests
    {
        /// <summary>
        /// The native web view in place of the plug-in's: it keeps the addresses it is asked to
        /// load.
        /// </summary>
        public class PageView : UniWebViewWidget
        {
            public readonly List<string> Loaded = new List<string>();

            public override void LoadUrl(string url)
            {
                Loaded.Add(url);
            }
        }

        const string WindowPrefab = @"{ ""rectTransform"": {}, ""components"": [
            { ""type"": ""Canvas"" },
            { ""type"": ""GLib.UI.UniWebViewWindow"", ""fields"": { ""m_UniWebViewWidget"": {""ref"": ""View""}, ""m_TxtTitle"": {""ref"": ""Title""} } } ],
          ""children"": [
            { ""name"": ""View"", ""components"": [ { ""type"": ""GLib.Tests.P003.WebViewJobTests+PageView"" } ] },
            { ""name"": ""Title"", ""rectTransform"": {}, ""components"": [ { ""type"": ""UnityEngine.UI.Text"" } ] } ] }";

        [Fact]
        public void ThePageOpensWithTheAppParametersAndItsScriptCallsReachTheCommandsAndCloseIt()
        {
            // As the boot does (LoadBootManager.Awake): the script-link splitting uses Api's buffer.
            Api.Init();
            if (GameObject.Find("_Manager(Clone)") == null)
            {
                new GameObject("_Manager(Clone)");
            }
            Assert.NotNull(PluginPlatform.Instance.Plugin());
            TestGame game = P003Ui.Install();
            CTimerManager timers = new CTimerManager();
            timers.Create();
            game.TimerManager = timers;
            GameSDK sdk = new GameSDK();
            sdk.Create();
            sdk.GetUserInfo().access_token = "u-7";
            game.GameSDK = sdk;
            LuaManager lua = new LuaManager();
            List<string> calls = new List<string>();
            lua.RegisterLuaCmd("CTo_WebView_openLesson", (key, p) => calls.Add(key + ":" + p.GetInt(0)), "web");
            game.LuaManager = lua;
            P003Ui.Resource("UI/WebView.prefab", WindowPrefab);
            UniWebViewWindow window = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/WebView")).GetComponent<UniWebViewWindow>();
            PageView view = window.GetComponentInChildren<PageView>();
            Text title = window.GetComponentInChildren<Text>();
            cmd_CreateWebViewData create = new cmd_CreateWebViewData
            {
                m_LoadUrl = "http://127.0.0.1:8004/lesson?id=3",
                webViewBackType = WebViewBackType.None,
                uniWebViewConfig = new UniWebViewConfig { m_IsShow = true, m_LayoutType = LayoutType.FullScreen, Title = "课程" },
            };

            window.CreateOver(create);

            Assert.True(window.gameObject.activeSelf);
            Assert.Equal("课程", title.text);
            string url = Assert.Single(view.Loaded);
            Assert.StartsWith("http://127.0.0.1:8004/lesson?id=3&radid=100&rsid=0&mac=" + SystemInfo.deviceUniqueIdentifier + "&ver=1.0.0&platform=", url);
            Assert.EndsWith("&audstate=False&wechat=False&alipay=False&deviceId=u-7&distinctId=&accountId=", url);

            view.OnMessageReceived("uniwebview://lesson?method=openLesson&parame=7", "uniwebview", "lesson",
                new Dictionary<string, string> { { "method", "openLesson" }, { "parame", "7" } });
            view.OnMessageReceived("uniwebview://close?method=CloseWindow", "uniwebview", "close",
                new Dictionary<string, string> { { "method", "CloseWindow" } });

            Assert.Equal(new[] { "CTo_WebView_openLesson:7" }, calls);
            Assert.False(window.gameObject.activeSelf);
            Assert.Equal("", title.text);
        }
    }
}
