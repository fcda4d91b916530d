/*
 * Task window command with a position, layout, display and detail flags, and color options. The
 * nullable colors stay null unless a caller sets one.
 */
using UnityEngine;
namespace GLib.Common
{
    public class cmd_TaskGameData : cmd_AsyncBase
    {
        public Vector2 vectPos;
        public bool m_IsLeftModel = false;
        public bool isShowTaskContent = true;
        public int taskId;
        public bool isHideDestroy = false;//是否隐藏Destroy;控制还原块UI不被删掉

        public bool isRestTask;//是否时更换了task

        public bool isShowTaskDetailedBut = false;//是否显示详细按钮

        public bool isEnableDetailed = true;

        public Color? TaskConentBackColor = null;

        public Color? TaskContentTextColor = null;

        /// <summary>
        /// Presets the inherited window model to GeneralTaskWindow and the command state to
        /// CreateCommmand, and zeroes the position.
        /// </summary>
        public cmd_TaskGameData()
        {
            this.wModel = WindowModel.GeneralTaskWindow;
            this.aCommandState = AsyncCommandState.CreateCommmand;
            vectPos = Vector2.zero;
        }
    }
}
