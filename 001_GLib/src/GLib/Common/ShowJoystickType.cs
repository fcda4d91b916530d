namespace GLib.Common
{
    /// <summary>
    /// 摇杆的类型（由脚本控制显示哪一种摇杆）
    /// </summary>
    public enum ShowJoystickType
    {
        /// <summary>
        /// Zero means position control.
        /// </summary>
        Pos = 0,    //坐标控制
        Angle = 1,  //角度控制
        /// <summary>
        /// MovePos and Skill need extra parameters.
        /// </summary>
        MovePos = 2,  //靠近目标点控制 需要参数
        Skill = 3, //使用技能 需要参数
    }
}
