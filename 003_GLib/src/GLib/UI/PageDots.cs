/*
 * One page indicator for IntroduceWindow, shown as an on image and an off image, only one of them
 * active. It starts off, and IntroduceWindow's UpdatePageDots calls OnPage or DisOnPage to mark
 * the current page.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
    public class PageDots : UICell
    {
        public Image m_On;
        public Image m_Off;

        IntroduceWindow m_parent;

        private void Awake()
        {
            m_On.gameObject.SetActive(false);
            m_Off.gameObject.SetActive(true);
        }

        public void SetParentWindow(IntroduceWindow introduceWindow)
        {
            m_parent = introduceWindow;
        }

        public override void SetData<T>(int index, T data)
        {
            base.SetData<T>(index, data);
            Freshen();
        }

        public void Freshen()
        {
            
        }

        /// <summary>
        /// A recycled dot hides both images, so it shows nothing until OnPage or DisOnPage runs
        /// again.
        /// </summary>
        public override void recycle()
        {
            base.recycle();
            m_On.gameObject.SetActive(false);
            m_Off.gameObject.SetActive(false);
        }

        public void OnPage()
        {
            m_Off.gameObject.SetActive(false);
            m_On.gameObject.SetActive(true);
        }

        public void DisOnPage()
        {
            m_Off.gameObject.SetActive(true);
            m_On.gameObject.SetActive(false);
        }

    }
}
