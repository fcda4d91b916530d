/*
 * Looks up one pitfall scheme row by its integer ID.
 */
using game.schemes;
namespace GLib.Common
{
    /// <summary>
    /// 地坑配置
    /// </summary>
	public interface IPitfallCenter
	{
		Pitfall.Types.Item GetPitfallInfoByID(int tID);
	}
}
