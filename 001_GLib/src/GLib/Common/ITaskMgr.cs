/*
 * Task module contract, extending IModule, for checking whether a task has begun, moving between
 * tasks and reading the current one.
 */
namespace GLib.Common
{
    public interface ITaskMgr : IModule
    {
        bool IsTaskBegin();
        void ExcuteNextTask(int taskID);
        void TaskStartSingele();
        TaskInfo GetCurrentOperate();

        void LastTask();

        void NextTask();
    }
}
