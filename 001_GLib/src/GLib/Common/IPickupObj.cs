/*
 * Pickable object: load and unload it, open a box by UID, set its skep ID, and pick the item up.
 */
namespace GLib.Common
{
    /// <summary>
    /// 可拾取物品接口
    /// </summary>
    public interface IPickupObj
    {
        bool PickupObj_Load();

        void PickupObj_Unload();

        void __OpenBox__(long uid, bool isPick);

        void setSkepId(int skepId);

        bool PickupItem();
    }
}
