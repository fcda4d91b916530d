/*
 * Callback contract for task message changes and the start of settlement, keyed by a task guid
 * string with untyped content.
 */
namespace GLib.Common
{
    public interface ITaskEvent
    {
        void OnChangeTaskMessage(string taskGuid, TaskType taskType, object taskContent);

        int OnStartTaskSettlement(string taskGuid, object taskContent);
    }
}
