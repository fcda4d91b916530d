namespace GLib.Common
{
    public enum MoveMode
    {
        /// <summary>
        /// Selects how far a single move command goes.
        /// </summary>
        OneUnit = 1,               // 一个寻路小格
        MoveUnitlObstacle = 2,      // 断断续续移动到目的地，中途遇到障碍物 回调通知
        ArriveTheDestination = 3,   // 连续移动到目的地，遇到障碍物，选择避开 或者 中断
    }
}
