namespace GLib.Common
{
    /// <summary>
    /// 音乐资源常量id定义
    /// AudioAsset加载id为resourceId
    /// </summary>
    public static class AudioAssetConstId
    {
        /// <summary>
        /// 按钮的id
        /// </summary>
        public const int ButtonClick1 = 1;
        public const int ButtonClick2 = 2;
        public const int ButtonClick3 = 3;
        public const int ButtonClick4 = 4;
        public const int ButtonClick5 = 5;
        /// <summary>
        /// 抓取音效
        /// </summary>
        public const int Grap = 101;
        /// <summary>
        /// 瞬移音效
        /// </summary>
        public const int Teleport = 102;
        /// <summary>
        /// 主系统背景音
        /// </summary>
        public const int MainSystemBG = 1001;
    }
}
