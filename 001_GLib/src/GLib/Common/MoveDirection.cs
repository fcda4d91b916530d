/*
 * Four directions valued 1 to 4, plus AutoFindPath at 60; 0 is no member.
 */
namespace GLib.Common
{
    public enum MoveDirection
    {
        Top = 1,
        Bottom = 2,
        Left = 3,
        Right = 4,
        AutoFindPath = 60,
    }
}
