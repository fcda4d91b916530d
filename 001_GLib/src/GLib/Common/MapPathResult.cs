/*
 * Path move outcomes: None 0, then obstacle, out-of-bounds and arrival at 1 to 3.
 */
namespace GLib.Common
{
    public enum MapPathResult
    {
        None = 0,
        Obstacle = 1,           // 遇到障碍物
        OutSide = 2,            // 超出边界
        Finish = 3,             // 到达目标点
    };
}
