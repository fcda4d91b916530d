/*
 * Tool subclass whose Init, OnPress and SetToolStatue overrides only call through to ToolBase,
 * adding no behaviour of their own.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Render {
    public class GuaBanTool : ToolBase {
        public override void Init(ToolInfo toolInfo) {
            base.Init(toolInfo);
        }

        public override void OnPress() {
            base.OnPress();
        }

        public override void SetToolStatue() {
            base.SetToolStatue();
        }
    }
}
