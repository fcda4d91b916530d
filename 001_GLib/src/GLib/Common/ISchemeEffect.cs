/*
 * Looks up one buff effect scheme row by effect ID.
 */
using game.schemes;

namespace GLib.Common
{
    public interface ISchemeEffect
    {
        BuffEffect.Types.Item GetEffectSchemeInfo(uint dwEffectID);
    }
}
