/*
 * Navigation area codes, with AllArea at -1 and a gap between 2 and 5.
 */
namespace GLib.Common
{
    public enum NavigationArea
    {
        AllArea = -1,
        Walkable = 1,
        Jump = 2,
        road = 5,
    }
}
