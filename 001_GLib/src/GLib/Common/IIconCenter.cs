/*
 * Looks up one icon scheme row by integer ID, or returns the whole icon table.
 */
using game.schemes;
namespace GLib.Common
{
    public interface IIconCenter
    {
        Icon.Types.Item GetIconInfoByID(int sIconID);

        Icon GetAllIcon();
    }
}
