/*
 * Queues incoming system tips and shows each one as a pooled element chosen by its position value.
 * AddNotification enqueues the tip and immediately tries to show the oldest pending one.
 * InitScrollNotification drops a repeat of the last shown text at the same position, spawns the
 * prefab for that position, enqueues the element in NotificationQueue and initialises it with a
 * def whose OverBack is TipOverBack. When an element reports it is done, NextScrollNotification
 * dequeues and destroys the oldest shown element, then shows the next pending tip.
 */
using GLib.Common;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GLib.UI
{
    public class TipsWindow : UIWindow
    {
        public List<BaseTipElement> m_listEMBaseElemEntPrefab;
        public Transform m_notificationContainer;
        public float fastFadeOutTime;
        [HideInInspector]
        public Queue<BaseTipElement> NotificationQueue;
        Queue<gamelogic_SAddSystemTips> SystemTipsQueue;
        /// <summary>
        /// Position, text and show time of the last shown tip, used to suppress repeats.
        /// </summary>
        private NowTipsInfo m_NowTipsInfo;        
        protected void Awake()
        {
            m_NowTipsInfo = new NowTipsInfo();
            gWindowSorting = Window_Sorting.Tips;
            SetAutoRecycle(false);
            m_bAutoRecycle = false;
            NotificationQueue = new Queue<BaseTipElement>();
            SystemTipsQueue = new Queue<gamelogic_SAddSystemTips>();
        }

        public BaseTipElement GetBaseTipElementPrefab(int infoPos)
        {
            // infoPos is zero-based and indexes the serialized prefab list, so callers pass pos -
            // 1.
            return m_listEMBaseElemEntPrefab[infoPos];
        }

        public void Start()
        {
            
        }

        public override void Show()
        {
            base.Show();
        }

        public void Init()
        {
            m_inited = true;
        }
        /// <summary>
        /// 初始化提示信息池
        /// </summary>
        /// <param name="notification"></param>
        public void AddNotification(gamelogic_SAddSystemTips notification)
        {
            // Init only sets the flag, so a tip can arrive before Show or Init has been called.
            if (!m_inited)
            {
                Init();
            }


            SystemTipsQueue.Enqueue(notification);
            InitScrollNotification();
        }
        /// <summary>
        /// 初始化滚动提示
        /// </summary>
        /// <returns></returns>
        public bool InitScrollNotification()
        {
            // Returns false when nothing is pending or the tip is suppressed. A suppressed tip has
            // already been dequeued and is discarded, and later pending tips wait for the next
            // AddNotification or TipOverBack.
            if (SystemTipsQueue.Count <= 0)
            {
                
                return false;
            }
            var notification = SystemTipsQueue.Dequeue();
            // 是否为同一个面板，并且间隔低于1280毫秒


            if (m_NowTipsInfo != null)
            {
                if (m_NowTipsInfo.eMInfoPos == (EMInfoPos)notification.pos && m_NowTipsInfo.tipsText == notification.text)
                {
                    // Example: the same text at the same position 900 ms after the last one is
                    // dropped, while 1300 ms after it is shown again.
                    int diffMillisecond = GHelp.GetTwoDateTimeInterval(m_NowTipsInfo.tipDateTime, DateTime.Now, 5);
                    if (diffMillisecond < 1280)
                    {
                        return false;
                    }
                }
            }

            Show();
            // pos 1..6 maps to prefab index 0..5, so pos 3 uses the third prefab and the stop-top
            // setup below.
            BaseTipElement btip = GetBaseTipElementPrefab((int)notification.pos - 1);
            if (btip != null)
            {
                // The pool is keyed by the prefab object's instance id, so every tip of one
                // position shares one cache.
                var notificationElement = MonoBehaviourEX<GSpawnPool>.Instance.GetGameObjectItem(btip.gameObject.GetInstanceID().ToString(), btip.gameObject);
                notificationElement.transform.SetParent(m_notificationContainer.transform);
                notificationElement.transform.SetAsFirstSibling();
                notificationElement.transform.localScale = Vector3.one;
                notificationElement.transform.localEulerAngles = Vector3.zero;
                // Resets transform state that a reused pooled object may still carry from its last
                // show.
                notificationElement.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
                notificationElement.transform.localPosition = Vector3.zero;
                RectTransform tfrm = notificationElement.transform as RectTransform;
                tfrm.anchoredPosition = Vector2.zero;
                var tipsMessage = notificationElement.GetComponent<BaseTipElement>();
                // Enqueued in show order so NextScrollNotification removes the oldest element
                // first.
                NotificationQueue.Enqueue(tipsMessage);
                tipsMessage.m_notificationBaseWindow = this;
                tipsMessage.RecycleKeyID = btip.GetInstanceID().ToString();
                //设置上个消息 位置，内容
                m_NowTipsInfo.eMInfoPos = (EMInfoPos)notification.pos;
                m_NowTipsInfo.tipsText = notification.text;
                
                // A pos that has a prefab but lies outside 1..6 spawns and enqueues an element
                // without calling Init on it.
                switch (notification.pos)
                {
                    case 1:
                    case 2:
                        SetNotificationElement(tipsMessage, notification);
                        break;
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                        SetNotificationStopTopElement(tipsMessage, notification);
                        break;
                    default:
                        break;
                }
            }
            return true;
        }
        /// <summary>
        /// 设置滚动文字实例
        /// </summary>
        /// <param name="nelement"></param>
        /// <param name="notification"></param>
        private void SetNotificationElement(BaseTipElement nelement, gamelogic_SAddSystemTips notification)
        {
            var notificationDef = new NotificationElementDef();
            notificationDef.ContentTxt = notification.text;
            notificationDef.TxtColor = notification.color;
            notificationDef.OverBack = TipOverBack;
            notificationDef.RecycleKeyID = nelement.gameObject.GetInstanceID().ToString();
            notificationDef.duration = (float)1.5;
            // displayTime is how long the element waits before calling TipOverBack.
            notificationDef.displayTime = fastFadeOutTime;
            notificationDef.fadeoutTime = fastFadeOutTime;
            nelement.Init(this, notificationDef);
            // Stamped after Init for the 1280 ms repeat check in InitScrollNotification.
            m_NowTipsInfo.tipDateTime = DateTime.Now;
        }
        /// <summary>
        /// 设置停止置顶显示
        /// </summary>
        /// <param name="nelement"></param>
        /// <param name="notification"></param>
        private void SetNotificationStopTopElement(BaseTipElement nelement, gamelogic_SAddSystemTips notification)
        {
            var notificationDef = new NotificationStopTopElementDef();
            notificationDef.ContentTxt = notification.text;
            notificationDef.TxtColor = notification.color;
            notificationDef.Icon = notification.icon;
            notificationDef.OverBack = TipOverBack;
            notificationDef.RecycleKeyID = nelement.gameObject.GetInstanceID().ToString();
            nelement.Init(this, notificationDef);
            m_NowTipsInfo.tipDateTime = DateTime.Now;
        }
        /// <summary>
        /// 提示结束 回调
        /// </summary>
        public void TipOverBack()
        {
            // Coroutines need an active window. If it is inactive, the shown element stays queued
            // and no further tip is shown from here.
            if (isActiveAndEnabled)
                StartCoroutine(NextScrollNotification(0.0f));

        }

        public override void Hide(bool destory = false)
        {
            base.Hide(destory);
        }
        /// <summary>
        /// 滚动提示的下个提示
        /// </summary>
        /// <param name="delayTime"></param>
        /// <returns></returns>
        public System.Collections.IEnumerator NextScrollNotification(float delayTime)

        {

            yield return new WaitForSeconds(delayTime);


            // An empty queue means nothing to remove, and no next tip is pulled either.
            if (NotificationQueue.Count > 0)
            {

                BaseTipElement nelement = NotificationQueue.Dequeue();

                if (nelement != null)
                    nelement.SelfDestroy();



                // Pulls at most one pending tip per finished element.
                InitScrollNotification();
            }

        }
        private bool m_inited = false;

        public void OnDestroy()
        {

        }
    }
}
