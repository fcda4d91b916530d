/*
 * Passes its own transform to the global tool manager's LoadTool once, when the component starts.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Render {
    public class ToolWall : MonoBehaviour {
        public void Start() {
            LoadTool();
        }

        public void LoadTool() {
            GlobalGame.Instance.ToolMgr.LoadTool(transform);
        }
    }
}
