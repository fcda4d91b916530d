/*
 * Platform codes 0 to 4, with PC as the zero default.
 */
namespace GLib.Common
{
    public enum SystemPlatform
    {
        PC = 0,
        Pico = 1,
        Quest = 2,
        Android = 3,
        IOS = 4,

    }
}
