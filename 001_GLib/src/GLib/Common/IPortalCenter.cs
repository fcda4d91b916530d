/*
 * Looks up one portal scheme row by its integer ID.
 */
using game.schemes;
namespace GLib.Common
{
    /// <summary>
    /// 传送口配置表
    /// </summary>
    public interface IPortalCenter
    {
        Portal.Types.Item GetPortalInfoByID(int tID);
    }

}
