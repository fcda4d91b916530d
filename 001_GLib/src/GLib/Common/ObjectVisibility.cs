/*
 * Visibility flag in which Invisible is 0 and therefore the default.
 */
namespace GLib.Common
{
    public enum ObjectVisibility
    {
        Invisible = 0,              // 隐藏
        Visible = 1,                // 显示
    }
}
