/*
 * Install state pair; an unset field reads as Uninstall, value 0.
 */
namespace GLib.Common
{
    public enum LoadActionState
    {
        Uninstall = 0, // 没有安装
        Install = 1, // 安装
    }
}
