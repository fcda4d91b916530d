/*
 * Robot part kinds: none 0, fight 1, move 2.
 */
namespace GLib.Common
{
    public enum RobotParts
    {
        RP_None = 0,
        RP_Fight = 1,
        RP_Move = 2,
    };
}
