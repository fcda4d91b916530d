namespace GLib.Common
{
    /// <summary>
    /// 参数编辑类型
    /// </summary>
    public enum VariableEditType
    {
        /// <summary>
        /// Zero means no edit.
        /// </summary>
        None = 0,
        EditName = 1,  // 编辑名称
        EditValue = 2, // 编辑值
    }
}
