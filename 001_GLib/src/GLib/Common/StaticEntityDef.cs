namespace GLib.Common
{
    /// <summary>
    /// 特殊地图对象
    /// </summary>
    public enum StaticEntityDef
    {
        /// <summary>
        /// Only the zero value is defined.
        /// </summary>
        NONE = 0,
    };
}
