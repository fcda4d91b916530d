/*
 * Lookup contract for task issue items by item id, as a list for a task id, or by task id plus
 * step index; the static using makes Item mean TaskIssue.Types.Item.
 */
using game.schemes;
using System.Collections.Generic;
using static game.schemes.TaskIssue.Types;

namespace GLib.Common
{
    public interface ITaskIssueCenter
    {
        Item GetTaskIssue(int Id);

        List<Item> GetAllTaskIssue();

        List<Item> GetTaskIssueList(int taskId);

        Item GetTaskIssue(int taskId, int StepIndex);
    }
}
