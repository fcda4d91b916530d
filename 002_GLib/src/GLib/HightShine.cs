/*
 * Blinks the HighlightPlus highlight on the same GameObject. IsHightShine starts the blink or
 * stops it, leaving the highlight on when isEndHight is true and off otherwise. While blinking,
 * Update shows the highlight off and then on, each for m_time seconds, and then restarts.
 */
using UnityEngine;
namespace GLib
{
    public class HightShine:MonoBehaviour
    {
        private HighlightPlus.HighlightEffect m_highlightEffect;
        /// <summary>
        /// Half of one blink cycle in seconds: off for 0.5 s, then on for 0.5 s.
        /// </summary>
        private float m_time = 0.5f;
        private bool m_startHight;
        private float m_curtime;
        public void Awake()
        {
            // Requires a HighlightEffect on the same GameObject, because the other methods use it
            // without a null check.
            m_highlightEffect = GetComponent<HighlightPlus.HighlightEffect>();
        }
        public void IsHightShine(bool isHight,bool isEndHight)
        {
            if (isHight)
            {
                m_curtime = 0;
                m_highlightEffect.SetHighlighted(true,false);
                m_startHight = true;
            }
            else
            {
                m_curtime = 0;
                m_startHight = false;
                if (!isEndHight)
                {
                    m_highlightEffect.SetHighlighted(false,false);
                }
                else
                {
                    m_highlightEffect.SetHighlighted(true, false);
                }

            }
        }

        public void Update()
        {
            if (!m_startHight) return;
            m_curtime += Time.deltaTime;
            if (m_curtime < m_time)
            {
                m_highlightEffect.SetHighlighted(false, false);
            }else if (m_curtime > m_time &&m_curtime < m_time*2)
            {
                m_highlightEffect.SetHighlighted(true, false);
            }
            else
            {
                // After 2 × m_time the cycle restarts. This frame changes nothing, so the
                // highlight stays on until the next frame.
                m_curtime = 0;
            }
        }
    }
}
