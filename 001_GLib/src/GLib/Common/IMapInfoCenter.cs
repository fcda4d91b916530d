/*
 * Looks up one map info entry by its integer ID.
 */
using game.schemes;

namespace GLib.Common
{
    public interface IMapInfoCenter
    {
        MapInfoDef GetMapInfoByID(int tID);
    }
}
