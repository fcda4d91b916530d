/*
 * Ray event states: None 0, Enter, Hover and Exit at 1 to 3, then three event-prefixed members at
 * 4 to 6.
 */
namespace GLib.Common
{
    public enum RayEventState
    {
        None = 0,
        Enter = 1,
        Hover = 2,
        Exit = 3,
        eventEyeSight = 4,
        eventLeftHand = 5,
        eventRightHand = 6,
    }
}
