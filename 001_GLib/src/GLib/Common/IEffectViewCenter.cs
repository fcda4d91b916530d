/*
 * Looks up one effect view scheme row by its integer ID.
 */
using game.schemes;
namespace GLib.Common
{
    public interface IEffectViewCenter
    {
        EffectView.Types.Item GetEffectViewInfoByID(int tID);
    }
}
