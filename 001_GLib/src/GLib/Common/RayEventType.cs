namespace GLib.Common
{
    //事件类型
    public enum RayEventType
    {
        /// <summary>
        /// Starts at 0, unlike RayEventState, where Enter is 1 and Exit is 3.
        /// </summary>
        EventEnter = 0, //进入事件
        EventExit = 1, //离开事件
        EventHover = 2, //悬浮事件
        EventPress = 3, //按下
        EventRelease = 4, //松开
        /// <summary>
        /// Values 5 to 8 are the phases of one drag, from start to drop.
        /// </summary>
        EventDragStart = 5, //拖曳开始
        EventDrag = 6, //拖曳生效
        EventDragEnd = 7, //托拽结束
        EventDrop = 8, //托拽目标点停下
        /// <summary>
        /// EventGrap and EventGrapRelease form a select and deselect pair.
        /// </summary>
        EventGrap = 9, //选中状态
        EventGrapRelease = 10, //选中取消
    }
}
