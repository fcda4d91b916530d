/*
 * Draws the bounds, taken in the object's local space, as a blue wire box while the object is
 * selected in the editor.
 */
using UnityEngine;

namespace GLib.Render
{
    public class AdorningBound : MonoBehaviour
    {
        public Bounds bounds;

        void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.blue;
            Gizmos.matrix=transform.localToWorldMatrix;
            Gizmos.DrawWireCube(bounds.center, bounds.size);
        }
    }
}
