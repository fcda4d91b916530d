/*
 * Trigger command carrying the hero and the other GameObject. mState defaults to Enter, the first
 * value of the nested enum.
 */
using UnityEngine;

namespace GLib.Common
{
    public class cmd_Hero_OnTrigger : cmd_Base
    {   
        public enum TriggerState
        {
            Enter,
            Exit,
            Stay
        }
        public TriggerState mState;
        public GameObject heroObj;
        public GameObject otherObj;
    }
}
