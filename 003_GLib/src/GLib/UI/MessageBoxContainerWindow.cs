/*
 * Hosts any number of MessageBoxContainerWidget boxes keyed by an integer id. OpenMessage reuses
 * the box already registered under an id, filling in new content, or clones the prefab and places
 * it at m_spaceDelta times a slot from GetPositionId. CloseMessage destroys a box and hides the
 * window when it was the last one open. Each open also insets the window from the bottom while the
 * menu navigation bar is showing.
 */
using System.Collections.Generic;
using GLib.Common;
using UnityEngine;

namespace GLib.UI
{
    public class MessageBoxContainerWindow : UIWindow
    {
        public MessageBoxContainerWidget m_widgetPrefab;
        public Vector2 m_spaceDelta;

        private const int m_winPositionNum = 9;
        private Dictionary<int, MessageBoxContainerWidget> m_containerDic = new Dictionary<int, MessageBoxContainerWidget>();
        private int m_winPositionId = 0;

        private RectTransform rectWaitWindow;
        private void Awake()
        {
            rectWaitWindow = transform as RectTransform;
        }

        public void Start()
        {
            MonoBehaviourEX<UIHelper>.Instance.PlayAudio(2);
        }

        /// <summary>
        /// 打开对话框
        /// </summary>
        /// <param name="msg">msgText 最左端 () 是2个弹窗按钮</param>
        /// <param name="id">弹窗ID</param>
        /// <param name="bTop">高级弹窗</param>
        public void OpenMessage(string msg, int id, int time = 0, bool bTop = false, bool isHideClose = false, bool isForceShowCloseBtn = false)
        {
            rectWaitWindow.offsetMax = Vector2.zero;
            if (Common.MeunNavigation.Instance.GetMeunNavigationShowState())
            {
                // Keeps the boxes 180 units above the bottom edge while the navigation menu is
                // visible.
                rectWaitWindow.offsetMin = new Vector2(0, 180f);
            }
            else {
                rectWaitWindow.offsetMin = Vector2.zero;
            }

            // This method never lowers the sorting order again, so a later non-top message opened
            // in the same window stays at level 1700.
            if (bTop == true)
            {
                m_Canvas.sortingOrder = 1700;
                gWindowSorting = Window_Sorting.Window_Sorting_Level_1700;
            }

            if (m_containerDic.ContainsKey(id))
            {
                // A reused box keeps its position, and the close-button flags fall back to their
                // defaults of false.
                m_containerDic[id].InitData(msg, id, this);
            }
            else
            {
                GameObject widget = Instantiate(m_widgetPrefab.gameObject);
                widget.transform.SetParent(transform);
                widget.transform.localPosition = Vector3.zero;
                widget.transform.localScale = Vector3.one;
                widget.SetActive(true);

                RectTransform main_RectTransform = widget.GetComponent<RectTransform>();
                if (main_RectTransform != null)
                {
                    // GetPositionId is called before Add, so the slot comes from the count of
                    // boxes already open.
                    main_RectTransform.anchoredPosition = m_spaceDelta * GetPositionId();
                }

                MessageBoxContainerWidget m_scroll = widget.GetComponent<MessageBoxContainerWidget>();
                if (m_scroll != null)
                {
                    m_scroll.InitData(msg, id, this,isHideClose,isForceShowCloseBtn);
                }

                m_containerDic.Add(id, m_scroll);
            }
        }

        /// <summary>
        /// 打开消息框
        /// </summary>
        /// <param name="msg">显示的文字信息</param>
        /// <param name="closeInfo">发生关闭消息框时的操作信息</param>
        /// <param name="id">界面OPENID</param>
        public void OpenMessageCloseCallBack(string msg, string closeInfo, int id, int time = 0)
        {
            OpenMessage(msg, id, time);
            // Relies on OpenMessage having registered the id; the close info is attached after the
            // content is set.
            m_containerDic[id].SetCloseCallInfo(closeInfo);
        }

        /// <summary>
        /// 关闭对话框
        /// </summary>
        /// <param name="id">mesBoxID</param>
        public void CloseMessage(int id)
        {
            if (m_containerDic.ContainsKey(id))
            {
                Transform m_transform = m_containerDic[id].gameObject.transform.parent;
                if (null != m_transform)
                {
                    UIWindow m_UIWindow = m_transform.gameObject.GetComponent<UIWindow>();
                    if (m_UIWindow != null)
                    {
                        // Count is checked before Remove, so a count of 1 means the box being
                        // closed is the last one; only then is the window hidden.
                        if(m_containerDic.Count == 1)
                        {
                            m_UIWindow.Hide(false);
                        }
                    }
                }
                Destroy(m_containerDic[id].gameObject);  
                m_containerDic.Remove(id);
            }

        }

        /// <summary>
        /// Turns the open-box count into a zigzag slot. The count is taken modulo 9, and remainders
        /// above 4 are mirrored as 8 minus the remainder. Counts 0 to 8 give slots
        /// 0,1,2,3,4,3,2,1,0, and count 9 starts again at 0.
        /// </summary>
        public int GetPositionId()
        {
            m_winPositionId = m_containerDic.Count;
            int targetSerialNum = 0;
            targetSerialNum = m_winPositionId % m_winPositionNum;
            if (targetSerialNum > (m_winPositionNum + 1) / 2 - 1)
            {
                targetSerialNum = m_winPositionNum - 1 - targetSerialNum;
            }
            return targetSerialNum;
        }
    }
}
