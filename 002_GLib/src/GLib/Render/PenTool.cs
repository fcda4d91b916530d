/*
 * Pen tool with an idle model (m_PenCanUse) and an in-use model (m_PenInUseGame). Setting the
 * status colours the idle model with the m_PenMats entry at G_Index. Putting the tool in use swaps
 * to the in-use model and gives it that same material.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Render {
    public class PenTool : ToolBase {
        public GameObject m_PenCanUse;
        public GameObject m_PenInUseGame;
        public Material m_NormalMat = null;
        public Material[] m_PenMats;
        public GameObject[] m_DrawGames = null;

        public override void Init(ToolInfo toolInfo) {
            base.Init(toolInfo);
            SetPen(true);
            foreach (GameObject tmpObj in m_DrawGames) {
                tmpObj.SetActive(false);
            }
        }

        /// <summary>
        /// Exactly one of the two models is active: true shows the idle model and false shows the
        /// in-use one.
        /// </summary>
        public void SetPen(bool Use) {
            m_PenCanUse.SetActive(Use);
            m_PenInUseGame.SetActive(!Use);
        }

        public override void OnPress() {
            base.OnPress();
        }

        public override void ClearStutes() {
            base.ClearStutes();
            m_PenCanUse.GetComponent<MeshRenderer>().material = m_NormalMat;
            for (int i = 0; i < m_DrawGames.Length; i++) {
                m_DrawGames[i].SetActive(false);
            }
        }

        public override void SetToolStatue() {
            base.SetToolStatue();
            // G_Index must be a valid index into m_PenMats. Otherwise the tool name is logged and
            // nothing is reset or recoloured.
            if (G_Index >= m_PenMats.Length) {
                TRACE.ErrorLn("当前工具配置有问题：" + G_SelfTool.ToolName);
                return;
            }

            // Resets to the normal material and hides the draw objects before the indexed material
            // is applied.
            ClearStutes();
            m_PenCanUse.GetComponent<MeshRenderer>().material = m_PenMats[G_Index];
        }

        public override void SetToolInUse() {
            base.SetToolInUse();
            SetPen(false);
            m_PenInUseGame.GetComponent<MeshRenderer>().material = m_PenMats[G_Index];
        }
    }
}
