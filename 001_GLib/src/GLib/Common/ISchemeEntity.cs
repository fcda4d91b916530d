/*
 * Looks up one model scheme row by entity ID, or returns the whole model table.
 */
using game.schemes;
namespace GLib.Common
{
    public interface ISchemeEntity
    {
        Model.Types.Item GetEntityInfoByID(int sEntityID);

        Model GetAllModel();
    }
}
