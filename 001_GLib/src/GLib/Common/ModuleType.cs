namespace GLib.Common
{
    /// <summary>
    /// Explicit values; None is 9, not 0, so default(ModuleType) is General.
    /// </summary>
    public enum ModuleType
    {
        General = 0,            // 通用模块
        AssemblyRobot = 1,      // 装配
        Programme = 2,          // 编程
        MiniGames = 3,          // 小游戏
        Challenge = 4,          // 挑战
        Answer = 5,             // 解答
        HomeWork = 6,           // 作业
        Task = 7,               // 任务
        /// <summary>
        /// The trailing comma in the comment is text only and has no effect on the value.
        /// </summary>
        RunBlock = 8,           // 跑模型界面,
        None = 9,
    }
}
