namespace GLib.Common
{
    public enum BlockMeunType
    {
        None = 0,

        /// <summary>
        /// 代码菜单
        /// </summary>
        BlockMeun = 1,

        /// <summary>
        /// 变量菜单
        /// </summary>
        Variable = 2,
    }
}
