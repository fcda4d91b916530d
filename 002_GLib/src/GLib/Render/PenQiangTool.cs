/*
 * Changes the tool's cursor texture while the left mouse button is held, but only while the tool
 * manager's current tool has this tool's Id.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Render {
    public class PenQiangTool : ToolBase {
        public override void Init(ToolInfo toolInfo) {
            base.Init(toolInfo);
        }

        public override void Update() {
            base.Update();
            // Nothing happens while no tool is selected.
            if (GlobalGame.Instance.ToolMgr.GetTool() == null) {
                return;
            }

            if (GlobalGame.Instance.ToolMgr.GetTool().GetComponent<ToolBase>().G_SelfTool.Id == G_SelfTool.Id) {
                if (Input.GetMouseButtonDown(0)) {
                    // m_Texture[1] is shown on press and m_Texture[0] is restored on release, so
                    // the array needs at least two entries.
                    SetCourse(m_Texture[1]);
                }

                if (Input.GetMouseButtonUp(0)) {
                    SetCourse(m_Texture[0]);
                }
            }
        }
    }
}
