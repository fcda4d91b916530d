/*
 * System tip command with a position, text, a color that defaults to white, and an icon.
 */
using UnityEngine;

namespace GLib.Common
{
    public class gamelogic_SAddSystemTips : cmd_AsyncBase
    {
        public uint pos;
        public string text;
        public Color color = Color.white;
        public EMFInfoIcon icon = EMFInfoIcon.None;

        /// <summary>
        /// Puts pos, text and color back to the values their field initializers give a new
        /// instance.
        /// </summary>
        public override void ReSet()
        {
            this.pos =0;
            this.text = null;
            this.color = Color.white;
        }
    }
}
