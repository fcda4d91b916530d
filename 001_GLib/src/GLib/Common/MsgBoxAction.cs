/*
 * Message box action codes, each given an explicit value from 0 to 18 with no gaps. Because the
 * numbers are fixed rather than implicit, reordering members leaves every stored or compared value
 * unchanged.
 */
namespace GLib.Common
{
    /// <summary>
    /// 消息框执行动作
    /// </summary>
    public enum MsgBoxAction
    {
        /// <summary>
        /// none is 0, so an unset MsgBoxAction field or a cast of 0 reads as no action.
        /// </summary>
        none                                                                            = 0, //0
        /// <summary>
        /// Values 1 to 8 each carry a trailing comment with a quoted string, kept as written.
        /// </summary>
        MSGBOX_LOGIN_EXIT                                                               = 1,             //"docktab_1"                     0~100
        MSGBOX_ASSEMBLY_RESET                                                           = 2,             //"docktab0_0"                    0~100
        MSGBOX_CLOSE_BLOCK                                                              = 3,             //"OnDockDisActive_docktab6_6"    0~100
        MSGBOX_CHALLENGE_RESET                                                          = 4,             //"resetEnergyBlock" 0~100
        MSGBOX_CHALLENGE_SUBMIT                                                         = 5,             //"submitEnergyBlock" 0~100
        MSGBOX_COURSE_LOCKTIP                                                           = 6,             //"unlockCB2DWindow" 课程锁定弹窗取消操作
        MSGBOX_BLOCK_DIVE_BACK                                                          = 7,             //"backMapEndRunBlock" 未通关事件模式返回操作 
        MSGBOX_HOME_WORKE_BACK                                                          = 8,             //"backUnfinishEditHw" 作业爬塔未完成操作弹窗事件

        /// <summary>
        /// MESSAGE_CONFIRM at 9 and ANOMALYLOGINOUT at 10 continue straight on from 8.
        /// </summary>
        MESSAGE_CONFIRM                                                                 = 9,             // 确定提示框
        ANOMALYLOGINOUT                                                                 = 10,            //"OnDockDisActive_docktab29_29"

        MSGBOX_MINIGAME_SCHULT_AGAIN                                                    = 11,            //需要重新组装机器人 执行action

        EXIT_GOTOMAINWINDOW                                                             = 12,            //退出练习

        REPLACE_BLOCK                                                                   = 13,             // 更换积木

        // LINK模块弹框id
        COURSE_LINK_RESET                                                               = 14,             // 重置LINK课程弹框
        /// <summary>
        /// HOT_UPDATE_ISWIFI takes 15, inside the run of course values from 14 to 18.
        /// </summary>
        HOT_UPDATE_ISWIFI                                                               = 15,			//wifi热更新
        COURSE_CALL_TEACHER                                                             = 16,			// link课程联系任课老师弹框
        COURSE_BUY_TESTCOURSE                                                           = 17,			// 体验课购买弹框
        /// <summary>
        /// At 18 this is the highest value, so a new action has to take 19 or above to avoid
        /// sharing a number with an existing one.
        /// </summary>
        COURSE_BUY_SYSTEMCOURSE                                                         = 18,			// 系统课购买弹框

        
    }
}
