/*
 * A waiting overlay drawn in the Effect sorting layer that shows a short tip, clipped to ten
 * characters, and clears it when hidden.
 */
using UnityEngine;
using GLib.Common;
using UnityEngine.UI;

namespace GLib.UI
{
    /// <summary>
    /// 等待窗口
    /// </summary>
    public class WaitingWindow : UIWindow
    {
        /// <summary>
        /// 等待提示文字
        /// </summary>
        public Text m_Tips;

        /// <summary>
        /// 显示提示文字的最大长度
        /// </summary>
        private const int MAXLENGTH = 10;

        RectTransform rectWaitWindow;

        void Awake()
        {
            // Effect sorting keeps the overlay above ordinary windows.
            gWindowSorting = Window_Sorting.Effect;

            rectWaitWindow = transform as RectTransform;
        }

        void Test()
        {
        }



        private bool m_isShow = false;
        public override void Show()
        {
            base.Show();
            this.m_isShow = true;
            if (MeunNavigation.Instance.GetMeunNavigationShowState())
            {

            }
            else
            {
            }
        }

        public override void Hide(bool destory = false)
        {
            // The tip is cleared before hiding, so reopening the window never shows stale text.
            m_Tips.text = string.Empty;
            base.Hide(destory);
            this.m_isShow = false;
        }


        public void SetTips(string szTips)
        {
            // Longer tips are cut, not wrapped. A 14-character tip keeps its first 10 characters.
            if (szTips.Length >WaitingWindow.MAXLENGTH)
            {
                szTips = szTips.Substring(0, MAXLENGTH);
            }

            m_Tips.text = szTips;
        }
    }
}
