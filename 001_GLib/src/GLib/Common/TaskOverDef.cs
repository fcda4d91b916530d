/*
 * Pairs a task instance id string with a last-task flag.
 */
using UnityEngine;

namespace GLib.Common
{
    public class TaskOverDef
    {
        public string TaskInstanceId;
        public bool IsLastTask;
    }
}
