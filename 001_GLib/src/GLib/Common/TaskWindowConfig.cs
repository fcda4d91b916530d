using UnityEngine;

namespace GLib.Common
{
    /// <summary>
    /// Config for the task window type, its visibility and an optional position.
    /// </summary>
    public class TaskWindowConfig
    {
        /// <summary>
        /// 窗体类型
        /// </summary>
        public TaskWindowType m_TaskWindowType;
        /// <summary>
        /// 显示状态
        /// </summary>
        public bool m_ShowState;
        /// <summary>
        /// 显示的定点（null就是在原坐标显示）
        /// </summary>
        public Vector2? m_VectPos;
        /// <summary>
        /// 是否是竖屏展示--对问答不生效
        /// </summary>
        public Vector2? m_SideDate;
    }
}
