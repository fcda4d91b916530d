/*
 * Three-way display state: none 0, show 1, hide 2.
 */
namespace GLib.Common
{
    public enum MainEventGeneralState
    {
        none = 0,

        show = 1,

        hide = 2,
    }
}
