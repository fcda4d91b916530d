/*
 * Slides this object horizontally to show a fill level. SetFillAmount puts local x at m_moveSX
 * plus fill times m_moveAllSize. Awake derives m_moveAllSize from kind. It uses the rect's left
 * offset by default and the local x for kind 2. For kinds 3 and 4 it uses twice the start offset,
 * unless m_nDefalutSize overrides it, and those kinds also start empty.
 */
using System;
using GLib.UI;
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
    public class UIFillEffect : MonoBehaviour{
        public int m_moveSX;
        public int m_nDefalutSize = 0;
        private int m_moveAllSize;
        private RectTransform myRect;
        public int kind = 1;
        private float RefScale = 1f;

        // Use this for initialization
        void Awake()
        {
            myRect = gameObject.GetComponent<RectTransform>();
            if(kind != 4)
                m_moveSX = (int)(m_moveSX * 1f / RefScale);
            m_moveAllSize = (int)myRect.offsetMin.x - m_moveSX;
            if (kind == 2)
            {
                m_moveAllSize = (int)transform.localPosition.x - m_moveSX;
            }
            else if (kind == 3)
            {
                int size = RefScale == 1 ? 0 : 60;
                m_moveSX = m_moveSX + size;
                // An m_moveSX of -150 gives a range of 300, so fill 0 puts x at -150 and fill 1 at
                // 150.
                m_moveAllSize = Math.Abs(m_moveSX * 2);
                if (m_nDefalutSize > 0) m_moveAllSize = m_nDefalutSize;
                SetFillAmount(0);
            }
            else if (kind == 4)
            {
                m_moveAllSize = Math.Abs(m_moveSX * 2);
                if (m_nDefalutSize > 0) m_moveAllSize = m_nDefalutSize;
                SetFillAmount(0);
            }
        }

        public void InitImage()
        {

        }
        
        public void SetFillAmount(float pfillAmount)
        {
            Vector3 pos = transform.localPosition;
            // The fill is not clamped; values outside 0 to 1 move past either end.
            pos.x = pfillAmount * m_moveAllSize + m_moveSX;
            transform.localPosition = pos;
        }
    }
}
