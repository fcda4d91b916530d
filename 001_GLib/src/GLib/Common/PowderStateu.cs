/*
 * Score state codes 0 to 4, with None as the zero default.
 */
namespace GLib.Common
{
    // 积分状态
    public enum PowderStateu
    {
        None = 0,
        JinFen = 1,
        YinFen = 2,
        PStatue_Red = 3,
        PStatue_Blue = 4,
    }
}
