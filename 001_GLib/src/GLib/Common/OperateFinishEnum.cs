namespace GLib.Common
{
    public enum OperateFinishEnum
    {
        /// <summary>
        /// Values 1 to 3 call back into the task module so it can move to the next step.
        /// </summary>
        None = 0,
        ChangeScene = 1,  //更换场景  回调当前任务模块通知下一步
        ChangeHero = 2, //更换主角  回调当前任务模块通知下一步
        ChangeLastScene = 3,//退回场景，回调当前任务模块通知下一步
        PlayerAnim = 4, //播放玩家动作
        OpenGame = 5, //触发小游戏
    }
}
