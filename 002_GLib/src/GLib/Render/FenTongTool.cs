/*
 * Chooses a powder colour from the parity of G_Index when the tool status is set, and passes it to
 * the shared ShiHuiStatue singleton. Its OpenDraw override does nothing.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Render {
    public class FenTongTool : ToolBase {
        public PowderStateu m_SelfStatue;

        public override void Init(ToolInfo toolInfo) {
            base.Init(toolInfo);
        }

        public override void OpenDraw() {
        }

        public override void SetToolStatue() {
            base.SetToolStatue();
            // An even index gives red and an odd index gives blue. For example, G_Index 2 gives
            // PStatue_Red and 3 gives PStatue_Blue.
            if (G_Index % 2 == 0) {
                m_SelfStatue = PowderStateu.PStatue_Red;
            } else {
                m_SelfStatue = PowderStateu.PStatue_Blue;
            }

            Singleton<ShiHuiStatue>.Instance.SetUseStatue(m_SelfStatue);
            Singleton<ShiHuiStatue>.Instance.SetUseStatue(m_SelfStatue);
        }
    }
}
