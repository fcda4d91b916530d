/*
 * Receiver for ray events, each delivered with its type and a parameter object.
 */
namespace GLib.Common
{
    /// <summary>
    /// 事件回调
    /// </summary>
    public interface IEventCallback
    {
        void OnRayEventMessage(RayEventType type, RayEventCallBackParameter param);
    }
}
