/*
 * Looks up one gold coin scheme row by its integer ID.
 */
using game.schemes;
namespace GLib.Common
{
    public interface IGoldCoinCenter
    {
        GoldCoin.Types.Item GetGoldCoinInfoByID(int tID);
    }
}
