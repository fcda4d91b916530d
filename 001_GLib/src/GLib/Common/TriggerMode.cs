/*
 * Trigger mode: Initiative at 0, the default, and Collision at 1.
 */
namespace GLib.Common
{
    public enum TriggerMode
    {
        Initiative = 0,           //默认值：主动触发
        Collision = 1,            // 碰撞触发
    }
}
