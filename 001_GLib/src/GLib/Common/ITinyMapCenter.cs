/*
 * Lookup contract for tiny-map config items: all of them, or one found by a panguID string paired
 * with a task id.
 */
using System.Collections.Generic;
namespace GLib.Common
{
    public interface ITinyMapCenter
    {
        List<game.schemes.TinyMap.Types.Item> GetAllInfo();
        game.schemes.TinyMap.Types.Item GetInfoByID(string panguID, int taskID);
    }
}
