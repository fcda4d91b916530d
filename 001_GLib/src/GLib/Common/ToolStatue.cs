/*
 * Tool usage states valued without gaps from None at 0 to Special at 6.
 */
namespace GLib.Common
{
    public enum ToolStatue
    {
        None = 0,      // 无
        CanUsedDirectly = 1,   // 可直接使用
        IndirectUse = 2,       // 间接使用
        InUse = 3,     // 使用中
        Normal = 4,
        NotNormal = 5,
        Special = 6,
    }
}
