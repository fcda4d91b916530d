namespace GLib.Common
{
    //游戏场景新开数据事件
    //附带：GameState state
    public struct SEventStageStartData_C
    {
        /// <summary>
        /// Whether a progress display is shown while the stage starts.
        /// </summary>
        public bool bShowProgress;
    }
}
