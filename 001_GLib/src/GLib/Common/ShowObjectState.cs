namespace GLib.Common
{
    /// <summary>
    /// 物体是否显示
    /// 作为参数向外传输
    /// </summary>
    public enum ShowObjectState
    {
        /// <summary>
        /// Zero means hidden.
        /// </summary>
        UnShow = 0,     //不显示
        Show = 1      //显示
    }
}
