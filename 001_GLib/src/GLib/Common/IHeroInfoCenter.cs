/*
 * Looks up one hero scheme row by integer ID, or returns the whole hero table.
 */
using game.schemes;
namespace GLib.Common
{
    public interface IHeroInfoCenter
    {
        Hero.Types.Item GetHeroInfoByID(int tID);

        Hero GetAllHeroInfo();
    }
}
