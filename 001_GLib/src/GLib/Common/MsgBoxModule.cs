/*
 * Message box module ids, explicit and contiguous from none at 0 to MSGBOX_HOT_UPDATE at 12; a
 * zero value means no module.
 */
namespace GLib.Common
{
    /// <summary>
    /// 消息框模块ID
    /// </summary>
    public enum MsgBoxModule
    {
        none            = 0,
        MSGBOX_LOGIN    = 1,
        MSGBOX_ASSEMBLY = 2,
        MSGBOX_BLOCK_MODEL = 3,
        MSGBOX_CHALLENGE = 4,
        MSGBOX_COURSE = 5,
        MSGBOX_BLOCK_DIVE = 6,
        MSGBOX_HOME_WROK = 7,
        GENERAL=8,
        LOGIN_OUT=9,
        MSGBOX_MINIGAME=10,
        MSGBOX_REPLACE_BLOCK=11,
        MSGBOX_HOT_UPDATE = 12,
    }
}
