/*
 * Main event states valued 0 to 5, with none as the zero default.
 */
namespace GLib.Common
{
    public enum MainEventState
    {
        none = 0,

        // 隐藏
        hide = 1,

        gray = 2,

        alleffect = 3,

        // 事件移除
        EventRemove = 4,

        // 提出预加载资源的ui列表
        ClearEvent = 5,
    }
}
