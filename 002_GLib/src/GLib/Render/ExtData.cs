/*
 * Describes how a creature is carried: the bind node path under the carrier's skin root and the
 * walk, stand and fly action names. An empty stand action falls back to the walk action, e.g. a
 * walk of "walk" with an empty stand gives standAction "walk".
 */
using UnityEngine;

namespace GLib.Render
{
    public struct ExtData
    {
        public string bindNode;
        public string walkAction;
        public string standAction;
        public string flyAction;
        public ExtData(string bindNode, string walkAction, string standAction, string flyAction)
        {
            this.bindNode = bindNode;
            this.walkAction = walkAction;
            if (string.IsNullOrEmpty(standAction))
            {
                this.standAction = walkAction;
            }
            else
            {
                this.standAction = standAction;
            }
            if (string.IsNullOrEmpty(flyAction))
            {
                this.flyAction = flyAction;
            }
            else
            {
                this.flyAction = flyAction;
            }
        }
    }
}
