/*
 * Task operation enum holding only None, value 0.
 */
namespace GLib.Common
{
    public enum TaskOperateEnum
    {
        None = 0,
    }
}
