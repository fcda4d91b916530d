/*
 * Thrust state: Invalid at 0, the default, and Effective at 1.
 */
namespace GLib.Common
{
    public enum SetThrustState
    {
        Invalid = 0,
        Effective = 1,
    }
}
