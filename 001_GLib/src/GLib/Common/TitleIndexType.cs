/*
 * Title index slots; TitleIndexType_Max gets value 1, equal to the number of members before it.
 */
namespace GLib.Common
{
    public enum TitleIndexType
    {
        TitleIndexType_Name = 0,					// 称谓
        TitleIndexType_Max,
    }
}
