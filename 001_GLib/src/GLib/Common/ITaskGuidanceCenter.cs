/*
 * Lookup contract for task guidance config items, returned as a list for one task id or as the
 * full set.
 */
using game.schemes;
using System.Collections.Generic;
namespace GLib.Common
{
    public interface ITaskGuidanceCenter
    {
        List<TaskGuidance.Types.Item> GetTaskGuidance(int TaskId);

        List<TaskGuidance.Types.Item> GetAllTaskGuidance();
    }
}
