namespace GLib.Common
{
    public enum BlockOperationType
    {
        None = 0,

        AddBlock = 1,

        /// <summary>
        /// 拖动代码块
        /// </summary>
        DragBlock = 2,

        /// <summary>
        /// 删除代码块
        /// </summary>
        DeleteBlock = 3,
    }
}
