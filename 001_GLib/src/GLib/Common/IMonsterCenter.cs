/*
 * Looks up one monster scheme row by its integer ID.
 */
using game.schemes;
namespace GLib.Common
{
    /// <summary>
    ///  怪物配置中心
    /// </summary>
    public interface IMonsterCenter
    {
        Monster.Types.Item GetMonsterInfoByID(int tID);
    }
}
