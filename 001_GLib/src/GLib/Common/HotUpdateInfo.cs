namespace GLib.Common
{
    /// <summary>
    /// Hot update tip and info text, with progress given as an integer percentage.
    /// </summary>
    public class HotUpdateInfo
    {
        /// <summary>
        /// 提示界面的提示
        /// </summary>
        public string m_tip;

        /// <summary>
        /// 下载信息
        /// </summary>
        public string m_info;

        /// <summary>
        /// 百分比
        /// </summary>
        public int m_process;
    }
}
