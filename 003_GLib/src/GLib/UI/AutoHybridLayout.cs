/*
 * Lays out the children of its own transform in rows or columns that wrap, pinning each child to
 * the container's top-left corner. Start and any change to the child list rerun the layout. Each
 * run resets the running cursor, dispatches on m_LayoutModel, then passes the row or column count
 * to the callback set through SetActionBack. Rows advance rightward and wrap downward, and columns
 * advance downward and wrap rightward. The component subscribes to event 18099 in Awake and
 * unsubscribes with the same arguments in OnDestroy.
 */
using GLib.Common;
using GLib;
using UnityEngine;
using System;

namespace GLib.UI
{
#pragma warning disable 0649

    public class AutoHybridLayout : MonoBehaviour, IEventExecuteSink
    {
        [SerializeField]
        private LayoutModel m_LayoutModel;
        [SerializeField]
        private RectTransform m_RectThisGame;

        /// <summary>
        /// Fixed cell extent across the wrap direction: y is the row height in the across model and
        /// x is the column width in the vertical model. The other axis comes from each child's own
        /// sizeDelta.
        /// </summary>
        [SerializeField]
        private Vector2 m_WidthHeight;
        [SerializeField]
        private Vector2 m_SpaceBetween;

        public Vector2 cellSize { get { return m_WidthHeight; } }
        public Vector2 spacing { get { return m_SpaceBetween; } }

        private int m_NowChildNum = 0;

        /// <summary>
        /// Running cursor for the next child, measured from the top-left corner; y is zero or
        /// negative because positions go downward.
        /// </summary>
        private Vector2 m_NowWidthHeight;

        /// <summary>
        /// Rows or columns used by the last layout; it is set to 1 before the loop, so it stays 1
        /// with no children.
        /// </summary>
        private int m_nowGroupNum = 0;

        private Action<int> actionBack;

        void Awake()
        {
            GlobalGame.Instance.EventEngine.Subscibe(this, 18099, 4, 0, "HomeWorkWindow::接收屏幕模式切换");
        }

        // Use this for initialization
        void Start()
        {
            LayoutChildTran();
        }

        void OnTransformChildrenChanged()
        {
            LayoutChildTran();
        }

        public void SetActionBack(Action<int> action)
        {
            actionBack = action;
        }

        void OnDestroy()
        {
            GlobalGame.Instance.EventEngine.UnSubscibe(this, 18099, 4, 0);
        }

        void LayoutChildTran()
        {
            // Without the container rect no layout runs and the callback is not invoked.
            if (m_RectThisGame != null)
            {
                m_NowChildNum = transform.childCount;
                m_NowWidthHeight = Vector2.zero;
                AutoLayoutChild();
            }
        }

        void AutoLayoutChild()
        {
            switch (m_LayoutModel)
            {
                case LayoutModel.AcrossModel:
                    AcrossAutoLayoutChild();
                    break;
                case LayoutModel.VerticalModel:
                    VerticalAutoLayoutChild();
                    break;
                default:
                    break;
            }

            if (actionBack != null)
            {
                actionBack(m_nowGroupNum);
            }
        }

        /// <summary>
        /// 横向布局
        /// </summary>
        void AcrossAutoLayoutChild()
        {
            m_nowGroupNum = 1;
            for (int i = 0; i < m_NowChildNum; i++)
            {
                RectTransform rectChild = transform.GetChild(i) as RectTransform;
                float fNowWidth = m_NowWidthHeight.x;
                // Example: container width 300, children 100 wide, spacing.x 10. The first two go
                // to x 0 and 110, leaving the cursor at 220; the third fails 220 + 100 <= 300, so
                // it starts a new row at x 0 and y -(cellSize.y + spacing.y).
                if (fNowWidth + rectChild.sizeDelta.x > m_RectThisGame.rect.width)
                {
                    m_nowGroupNum++;
                    m_NowWidthHeight.y -= (m_WidthHeight.y + m_SpaceBetween.y);
                    m_NowWidthHeight.x = 0;

                    fNowWidth = 0;
                }

                m_NowWidthHeight.x += rectChild.sizeDelta.x + m_SpaceBetween.x;
                SetRectTranPos(rectChild, new Vector2(fNowWidth, m_NowWidthHeight.y), new Vector2(rectChild.sizeDelta.x, m_WidthHeight.y));
            }
        }

        /// <summary>
        /// 垂直布局
        /// </summary>
        void VerticalAutoLayoutChild()
        {
            m_nowGroupNum = 1;
            for (int i = 0; i < m_NowChildNum; i++)
            {
                RectTransform rectChild = transform.GetChild(i) as RectTransform;
                float fNowHeight = m_NowWidthHeight.y;
                // The cursor y grows more negative as children stack, so its magnitude is compared
                // against the height.
                if (Math.Abs(fNowHeight) + rectChild.sizeDelta.y > m_RectThisGame.rect.height)
                {
                    m_nowGroupNum++;
                    m_NowWidthHeight.x += (m_WidthHeight.x + m_SpaceBetween.x);
                    m_NowWidthHeight.y = 0;

                    fNowHeight = 0;
                }

                m_NowWidthHeight.y -= rectChild.sizeDelta.y + m_SpaceBetween.y;
                SetRectTranPos(rectChild, new Vector2(m_NowWidthHeight.x, fNowHeight), new Vector2(m_WidthHeight.x, rectChild.sizeDelta.y));
            }
        }

        /// <summary>
        /// A top-left anchor and pivot make anchoredPosition the offset of the child's top-left
        /// corner from the container's top-left, which is why y values are zero or negative.
        /// </summary>
        void SetRectTranPos(RectTransform rectChild, Vector2 vectPos, Vector2 vectSize)
        {
            rectChild.anchorMin = new Vector2(0, 1);
            rectChild.anchorMax = new Vector2(0, 1);
            rectChild.pivot = new Vector2(0, 1);
            rectChild.anchoredPosition = vectPos;
            rectChild.sizeDelta = vectSize;
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case 18099:
                    break;
                default:
                    break;
            }
        }
    }
}
#pragma warning restore 0649
