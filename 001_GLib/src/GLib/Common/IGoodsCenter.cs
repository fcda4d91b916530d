/*
 * Looks up one goods scheme row by its integer ID.
 */
using game.schemes;
namespace GLib.Common
{
    public interface IGoodsCenter
    {
        Goods.Types.Item GetGoodsInfoByID(int tID);
    }
}
