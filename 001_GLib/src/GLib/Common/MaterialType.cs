/*
 * Material kinds valued 0 to 4, with None as the default.
 */
namespace GLib.Common
{
    // 材料类型
    public enum MaterialType
    {
        None = 0,
        Robot = 1,
        Player = 2,
        Monster = 3,
        Items = 4,
    }
}
