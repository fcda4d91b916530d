/*
 * Listener told when the order in a layer changes.
 */
namespace GLib.Common
{
    public interface IOrderInLayerListener
    {
        void OrderInLayerChange();
    }
}
