namespace GLib.Common
{
    // 当前对话的状态信息
    public enum TalkState
    {
        /// <summary>
        /// Zero means no conversation is active.
        /// </summary>
        None = 0,               // 无
        Start = 1,              // 开始对话
        TalkIn = 2,             // 交互中
        Finish = 3,             // 对话结束
    }
}
