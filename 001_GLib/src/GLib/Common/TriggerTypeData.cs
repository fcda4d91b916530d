/*
 * Holds an EMTriggerType, a GameObject, and 2D and 3D collider and collision fields side by side;
 * all are null unless set.
 */
using UnityEngine;

namespace GLib.Common
{
    public class TriggerTypeData
    {
        public EMTriggerType eMTriggerType;
        public GameObject obj;
        public Collider2D collider2D;
        public Collision2D collision2D;
        public Collider collider;
        public Collision collision;
    }
}
