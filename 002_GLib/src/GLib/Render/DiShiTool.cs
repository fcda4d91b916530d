/*
 * Swaps the material on m_Dishi as the tool changes state: m_NormalMat after a press, and
 * m_CanUseMat when the tool status is set.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Render {
    public class DiShiTool : ToolBase {
        public MeshRenderer m_Dishi;
        public Material m_NormalMat = null;
        public Material m_CanUseMat = null;

        public override void Init(ToolInfo toolInfo) {
            base.Init(toolInfo);
        }

        public override void OnPress() {
            base.OnPress();
            m_Dishi.material = m_NormalMat;
        }

        public override void SetToolStatue() {
            base.SetToolStatue();
            m_Dishi.material = m_CanUseMat;
        }
    }
}
