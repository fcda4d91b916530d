/*
 * Task window kinds valued 0 to 2, with TaskWindow as the default.
 */
namespace GLib.Common
{
    public enum TaskWindowType
    {
        TaskWindow = 0,            //任务窗口
        TaskContent = 1,           //任务内容窗口
        TaskDetailed = 2, 	       //任务详情窗口
    }
}
