namespace GLib.Common
{
    public enum ToolShowStatue
    {
        /// <summary>
        /// Starts at 1, so the later values are 2 and 3 and default(ToolShowStatue) matches no
        /// member.
        /// </summary>
        None = 1,			// 显示的工具 -》默认没有就留空
        ToolIdel,           // 显示工具 -》常待状态1
        ToolUse,			// 显示状态 -》等待状态2
        // The main menu's tool display and exam are the tool-showing and tool-using states.
        Making = ToolIdel,
        Exam = ToolUse,
        SHOW603,
    }
}
