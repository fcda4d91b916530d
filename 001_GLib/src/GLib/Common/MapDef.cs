/*
 * Map definition enum holding only None, value 0.
 */
namespace GLib.Common
{
    public enum MapDef
    {
        None = 0,
    }
}
