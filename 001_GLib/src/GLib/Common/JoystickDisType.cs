/*
 * Four compass directions with implicit values, East 0, South 1, West 2, North 3.
 */
namespace GLib.Common
{
    public enum JoystickDisType
    {
        East,
        South,
        West,
        North,
    }
}
