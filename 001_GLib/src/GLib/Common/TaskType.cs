namespace GLib.Common
{
    public enum TaskType
    {
        /// <summary>
        /// The later values are implicit 1 to 6, as noted on each line; inserting a member shifts
        /// them.
        /// </summary>
        None = 0,
        TaskStrike ,			// 任务打击 1
        ReceiveTask,		// 接收任务 2
        TaskProceed ,		// 任务进行中 3
        TaskOver,			// 任务结束中 4
        TaskSettle,			// 任务结算中 5
        TaskLose,			// 任务失败 6
    }
}
