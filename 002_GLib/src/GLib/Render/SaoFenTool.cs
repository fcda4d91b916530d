/*
 * Tool holding can-use and in-use objects. SetGameStatue has an empty body, so calling it with
 * false on going into use toggles neither object.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Render {
    public class SaoFenTool : ToolBase {
        public GameObject m_CanUseGame;
        public GameObject m_InUseGame;

        public override void Init(ToolInfo toolInfo) {
            base.Init(toolInfo);
        }

        public void SetGameStatue(bool use) {
        }

        public override void OnPress() {
            base.OnPress();
        }

        public override void SetToolInUse() {
            base.SetToolInUse();
            SetGameStatue(false);
        }
    }
}
