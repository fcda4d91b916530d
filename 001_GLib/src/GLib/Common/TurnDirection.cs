/*
 * Turn directions: Unknow 0, then Left, Right, Backward and ToAngle at 1 to 4, compass headings at
 * 5 to 8, and reset at 9.
 */
namespace GLib.Common
{
    public enum TurnDirection
    {
        Unknow = 0,
        Left = 1,
        Right = 2,

        Backward = 3,
        ToAngle = 4,         //转向角度
        /////////////////////////////////////////
        //下边指定全局方向
        East = 5,
        South = 6,
        West = 7,
        North = 8,
        TURN_DIRECTION_RESET = 9,
    }
}
