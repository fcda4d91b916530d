/*
 * Lookup contract for a single wall config item by int id.
 */
using game.schemes;
namespace GLib.Common
{
    public interface IWallCenter
    {

        Wall.Types.Item GetWallInfoByID(int tID);
    }
}
