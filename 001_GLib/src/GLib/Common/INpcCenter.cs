/*
 * Looks up one NPC scheme row by its integer ID.
 */
using game.schemes;
namespace GLib.Common
{
    public interface INpcCenter
    {
        NPC.Types.Item GetNpcInfoByID(int tID);
    }
}
