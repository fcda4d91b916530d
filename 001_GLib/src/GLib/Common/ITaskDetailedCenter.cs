/*
 * Read-only lookup contract for task detail config items from game.schemes: one by int id, the
 * full list, or a default item.
 */
using game.schemes;
using System.Collections.Generic;
namespace GLib.Common
{
    public interface ITaskDetailedCenter
    {
        TaskDetailedConfig.Types.Item GetTaskDetailedConfig(int Id);

        List<TaskDetailedConfig.Types.Item> GetAllTaskDetailedConfig();

        TaskDetailedConfig.Types.Item GetDefaultTaskDetailedConfig();
    }
}
