/*
 * Keeps a set of draw objects hidden: Init hides them all, and setting the tool status hides them
 * again through ClearStutes.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Render {
    public class SiMianTool : ToolBase {
        public GameObject[] m_DrawGames = null;

        public override void Init(ToolInfo toolInfo) {
            base.Init(toolInfo);
            // m_DrawGames must be assigned, because a null array throws here.
            foreach (GameObject tmpObj in m_DrawGames) {
                tmpObj.SetActive(false);
            }
        }

        public override void OnPress() {
            base.OnPress();
        }

        public override void ClearStutes() {
            base.ClearStutes();
            for (int i = 0; i < m_DrawGames.Length; i++) {
                m_DrawGames[i].SetActive(false);
            }
        }

        public override void SetToolStatue() {
            base.SetToolStatue();
            ClearStutes();
        }
    }
}
