/*
 * Guide placement kinds valued 0 to 4, the type of SHandleCommand_UIGuide's PlaceType.
 */
namespace GLib.Common
{
    public enum UIGuidePlaceType
    {
        TaskCamera = 0,
        TaskGuide  = 1,
        TinyMap    = 2,
        BackStep   = 3,
        Run        = 4
    } ;
}
