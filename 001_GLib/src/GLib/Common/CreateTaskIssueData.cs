/*
 * Pairs an EMEventType with a callback that receives an Action<bool>; createBack starts null.
 */
using System;

namespace GLib.Common
{
    public class CreateTaskIssueData
    {
        public EMEventType eMEventType;

        public Action<Action<bool>> createBack = null;
    }
}
