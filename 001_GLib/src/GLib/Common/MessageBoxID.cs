/*
 * Message box ids spaced in hundreds: 0, 100 and 200.
 */
namespace GLib.Common
{
    public enum MessageBoxID
    {
        COMMON = 0,                             //通用信息框
        MSG_WKY = 100,                            //五课一练信息框
        MSG_BLOCK = 200,                            //积木模式信息框
    }
}
