/*
 * Lookup contract for a single treasure box config item by int id.
 */
using game.schemes;
namespace GLib.Common
{
    public interface ITreasureBoxCenter
    {
        TreasureBox.Types.Item GetTreasureBoxInfoByID(int tID);
    }
}
