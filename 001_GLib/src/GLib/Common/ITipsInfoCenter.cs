/*
 * Contract returning every tips item; the static using makes Item mean TipsInfo.Types.Item.
 */
using System.Collections.Generic;
using static TipsInfo.Types;

namespace GLib.Common
{
    public interface ITipsInfoCenter
    {
        List<Item> GetAllTipsInfo();
    }
}
