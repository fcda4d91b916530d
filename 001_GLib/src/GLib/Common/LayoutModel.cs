/*
 * Two layout orientations; default(LayoutModel) is AcrossModel because it is 0.
 */
namespace GLib.Common
{
    public enum LayoutModel
    {
        AcrossModel = 0,//横向版面使用
        VerticalModel = 1,//竖向版面使用
    }
}
