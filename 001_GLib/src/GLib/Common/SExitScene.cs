namespace GLib.Common
{
    /// <summary>
    /// 退出场景的信息（附带消息为 uint）
    /// </summary>
    public struct SExitScene //一级事件数据
    {
        /// <summary>
        /// The extra message data sent with this event is a uint.
        /// </summary>
        public uint nMapId;
        public string strSceneName;
    }
}
