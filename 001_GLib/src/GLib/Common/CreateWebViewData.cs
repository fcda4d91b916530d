namespace GLib.Common
{
    /// <summary>
    /// Async command for a web view with its URL, config and back type.
    /// </summary>
    public class cmd_CreateWebViewData : cmd_AsyncBase
    {
        public string m_LoadUrl;

        public UniWebViewConfig uniWebViewConfig;

        public WebViewBackType webViewBackType;
    }

    /// <summary>
    /// Layout, rect, visibility, title and close-prompt settings for the web view.
    /// </summary>
    public class UniWebViewConfig
    {
        /// <summary>
        /// 横屏或竖屏ui上的Rect布局
        /// </summary>
        public LayoutType m_LayoutType;
        /// <summary>
        /// ui上显示的区域
        /// </summary>
        public UnityEngine.Rect m_WebViewRect;
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool m_IsShow;

        /// <summary>
        /// 标题显示
        /// </summary>
        public string Title;

        /// <summary>
        /// 是否发送询问是否关闭网页的提示
        /// </summary>
        public bool m_IsSendShowDiaLog;
    }
    
}
