namespace GLib.Common
{
    //陷阱类型
    public enum TrapType
    {
        /// <summary>
        /// Zero means a sunken pit.
        /// </summary>
        Sunkens = 0,			//陷坑
        BlackGog = 1,			//黑雾
    }
}
