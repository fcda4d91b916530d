/*
 * While m_StartPlay is set, scrolls the ScrollRect sideways at 0.05 normalized units per second
 * and jumps back to 0 once the position passes 1.
 */
using UnityEngine;
using UnityEngine.UI;
using SG;

namespace GLib.UI
{
    /// <summary>
    /// 文字滚动效果，用于公告
    /// </summary>
    public class TextScrool : MonoBehaviour
    {
        private ScrollRect rect;
        public bool m_StartPlay = false;
        // Use this for initialization
        void Start()
        {
            rect = GetComponent<ScrollRect>();
        }

        // Update is called once per frame
        void Update()
        {
            if (m_StartPlay)
            {
                ScrollValue();
            }
        }

        private void ScrollValue()
        {
            if (rect.horizontalNormalizedPosition > 1)
            {
                rect.horizontalNormalizedPosition = 0;
            }
            // At this rate one full pass from 0 to 1 takes 20 seconds.
            rect.horizontalNormalizedPosition += (0.05f * Time.deltaTime);
        }

    }
}
