/*
 * Lookup contract for TaskInfo records by int id, or all records keyed by int.
 */
using System.Collections.Generic;
namespace GLib.Common
{
    public interface ITaskInfo
    {
        TaskInfo GetTaskInfoByID(int tID);
        Dictionary<int, TaskInfo> GetAllTask();
    }
}
