/*
 * Shows a window that sets its text to a fixed placeholder string each time it is shown. Hiding is
 * left to the base window.
 */
using TMPro;

namespace GLib.UI
{
    public class JieShaoWindow : UIWindow
    {
        public TMP_Text m_text;

        public override void Show()
        {
            base.Show();
            m_text.text = "111111111111111111";
        }

        public override void Hide(bool destory = false)
        {
            base.Hide(destory);
        }

        
    }
}
