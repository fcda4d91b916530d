/*
 * Screen placement modes top, center and bottom, valued 0 to 2.
 */
namespace GLib.Common
{
    public enum PortrationScreenType
    {
        TopModel = 0,
        CenterModel = 1,
        BottomModel = 2,
    }
}
