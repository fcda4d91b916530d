/*
 * Lookup contract for tiny-map point config items, as the full list or one by int ID.
 */
using System.Collections.Generic;
namespace GLib.Common
{
    public interface ITinyMapPointCenter
    {
        List<game.schemes.TinyMapPoint.Types.Item> GetAllInfo();
        game.schemes.TinyMapPoint.Types.Item GetInfoByID(int ID);
    }
}
