/*
 * Runs the loading screen from scene-change events. A begin event resets the bar and starts timer
 * 0 every 50 for the bar and timer 1 every 500 for the tip dots. Progress events set a target
 * fraction, and the end event sets it to 1. Timer 0 moves the shown progress toward the target;
 * once both reach 1, it hides the window, stops timers 0 and 1, marks loading done and fires the
 * loading-end event. Timer 2, started in Start, hides the window and calls
 * GHelp.ExitModuleToMainWindow if progress stays near zero too long.
 */
using UnityEngine;
using UnityEngine.UI;
using GLib.Common;

namespace GLib.UI
{
    public class LoadingWindow : UIWindow, ITimerHandler, IEventExecuteSink
    {
        public GameObject m_LoadingRoot;
        public Text Tips;
        public Text ProNum;
        public Image m_processLine;

        [SerializeField]
        private float m_RetractNum = 15f;
        [SerializeField]
        private RectTransform m_RectpBg;
        [SerializeField]
        private RectTransform m_RectInterludeImg;

        private float m_curProgress = 0.0f;
        private float m_targetProgress = 0.0f;
        /// <summary>
        /// How far the bar moves per unit of Time.deltaTime. GenProgressSpeed recomputes it
        /// whenever the target changes.
        /// </summary>
        private float m_progressSpped = 1.0f;
        private float m_time = 1.0f;

        /// <summary>
        /// Dot counter for the tip animation, cycled by timer 1.
        /// </summary>
        private int iTipNum = 0;

        private float m_enterTime = 0;
        /// <summary>
        /// Compared against the difference between two Api.GetTickCount readings, counted from
        /// Start or from the latest begin event.
        /// </summary>
        private float m_overtime = 10000;
        string m_TipContent;

        private void Awake()
        {
            // Set in Awake, before any Show, so the window is ordered as a loading window.
            gWindowSorting = Window_Sorting.LOADING;
        }

        // Use this for initialization. The boot creates this window before CGame and the event
        // engine exist, and shows it after, so the scene-load events are subscribed here.
        void Start()
        {
            IEventEngine eventEngine = GHelp.GetEventEngine();
            if (eventEngine != null)
            {
                eventEngine.Subscibe(this, (ushort)EEventDefine.EVT_ENGINE_SCENE_CHANGEBEGIN, (byte)EventSrcType.EventSrc_Engine, 0, "LoadingWindow::LoadEnter");
                eventEngine.Subscibe(this, (ushort)EEventDefine.EVT_ENGINE_SCENE_CHANGEPROCESS, (byte)EventSrcType.EventSrc_Engine, 0, "LoadingWindow::LoadProgess");
                eventEngine.Subscibe(this, (ushort)EEventDefine.EVT_ENGINE_SCENE_CHANGEEND, (byte)EventSrcType.EventSrc_Engine, 0, "LoadingWindow::LoadFinish");
                eventEngine.Subscibe(this, (ushort)EEventDefine.EVT_SCENE_UPDATE, (byte)EventSrcType.EventSrc_Scene, 0, "LoadingWindow::SceneLoad");
                eventEngine.Subscibe(this, (ushort)EEventDefine.EVT_SCENE3D_TIPS, (byte)EventSrcType.EventSrc_Scene, 0, "LoadingWindow::SceneLoad");
            }
            m_enterTime = Api.GetTickCount();
            GlobalGame.Instance.TimerManager.AddTimer(this, 2, 50, "LoadingWindow");
        }

        /// <summary>
        /// Shows this instance.
        /// </summary>
        public override void Show()
        {
            base.Show();
            UIManager.Instance.regSpecialTopWindow(gameObject);
        }

        /// <summary>
        /// Hides the specified destory.
        /// </summary>
        /// <param name="destory">If set to <c>true</c> destory.</param>
        public override void Hide(bool destory = false)
        {
            base.Hide(destory);
        }


        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case (ushort)EEventDefine.EVT_ENGINE_SCENE_CHANGEBEGIN:
                    {
                        ResetProgress();
                    }
                    break;
                case (ushort)EEventDefine.EVT_SCENE_UPDATE:
                case (ushort)EEventDefine.EVT_ENGINE_SCENE_CHANGEPROCESS:
                    {
                        // pContext must be an SEventSceneLoadProgress for both event IDs, or the
                        // cast throws. nProgress is used on the same 0 to 1 scale that EndProgress
                        // and fillAmount use.
                        SEventSceneLoadProgress tag = (SEventSceneLoadProgress)pContext;
                        SetTragetProgress(tag.nProgress);
                    }
                    break;
                case (ushort)EEventDefine.EVT_ENGINE_SCENE_CHANGEEND:
                    {
                        EndProgress();
                    }
                    break;

                case (ushort)EEventDefine.EVT_SCENE3D_TIPS:
                    {
                        OnUpdateTips(wEventID, bSrcType, dwSrcID, pContext);
                    }
                    break;
            }
        }

        public void OnTimer(TimerInfo ti)
        {
            // The timeout check runs before the timer ID branch, so any of the three timers can
            // trigger it. Progress at or below 0.005 for more than m_overtime ticks since
            // m_enterTime exits to the main window.
            if (m_curProgress <= 0.005f)
            {
                float tim = Api.GetTickCount() - m_enterTime;
                if (tim > m_overtime)
                {
                    Hide(true);
                    GHelp.ExitModuleToMainWindow(false);
                    return;
                }
            }

            if (ti.timerId == 0) // 进度条
            {
                // Finishes only when the target is 1 and the shown value has caught up. Timer 2 is
                // not removed here; it is removed in OnDestroy.
                if (m_targetProgress >= 1.0f && m_curProgress >= m_targetProgress)
                {
                    Hide(true);
                    iTipNum = 0;
                    m_TipContent = string.Empty;

                    GlobalGame.Instance.TimerManager.RemoveTimer(this, 0);
                    GlobalGame.Instance.TimerManager.RemoveTimer(this, 1);

                    GlobalGame.Instance.LoadingControler.SetLoadingState(true);
                    //发送界面加载完毕的通知给引擎。
                    GHelp.FireExecute((ushort)EEventDefine.EVT_UI_NOTIFY_LOADING_END, (byte)EventSrcType.EventSrc_Engine, 0, null);
                }
                else
                {
                    // Steps by Time.deltaTime times the speed and clamps at the target, so the bar
                    // never overshoots a progress value it has not been given.
                    m_curProgress += Time.deltaTime * m_progressSpped;
                    if (m_curProgress >= m_targetProgress)
                        m_curProgress = m_targetProgress;

                    SetLoadProgressBars(m_curProgress);

                    // With the target at 0, percent is 0/0, which is NaN, and NaN > 0 is false.
                    // The label is therefore not touched until there is real progress.
                    float percent = m_curProgress / m_targetProgress;
                    {
                        if (percent > 0)
                        {
                            ProNum.text = string.Format("{0}%", Mathf.Floor(m_curProgress * 100));
                        }
                    }
                }
            }
            else if (ti.timerId == 1)// 加载中提示
            {
                if (!string.IsNullOrEmpty(m_TipContent))
                {
                    string tipctn = string.Empty;
                    // iTipNum cycles from 0 to 4. The tip shows no dots at 0, then one, two and
                    // three dots, then none again at 4 before resetting to 0, so two dotless ticks
                    // occur at each wrap.
                    if (iTipNum > 0)
                    {
                        if (iTipNum < 4)
                        {
                            for (int i = 1; i <= iTipNum; i++)
                            {
                                tipctn += ".";
                            }

                            iTipNum++;
                        }
                        else
                        {
                            iTipNum = 0;
                        }
                    }
                    else
                    {
                        iTipNum++;
                    }

                    Tips.text = m_TipContent + tipctn;
                }
            }
        }

        private void ResetProgress()
        {
            GlobalGame.Instance.LoadingControler.SetLoadingState(false);
            // m_enterTime restarts here so that the timeout counts from the new scene change.
            m_enterTime = Api.GetTickCount();
            m_LoadingRoot.SetActive(true);
            m_curProgress = 0.0f;
            m_targetProgress = 0.0f;
            SetLoadProgressBars(m_curProgress);

            GlobalGame.Instance.TimerManager.AddTimer(this, 0, 50, "LoadingWindow"); // 进度条
            GlobalGame.Instance.TimerManager.AddTimer(this, 1, 500, "LoadingWindow");// 加载提示
        }

        private void SetTragetProgress(float _progress)
        {
            m_targetProgress = _progress;
            GenProgressSpeed();
        }

        public void EndProgress()
        {
            m_targetProgress = 1.0f;
            GenProgressSpeed();
        }

        private void GenProgressSpeed()
        {
            float detProgress = m_targetProgress - m_curProgress;
            // The speed is ten times the remaining gap divided by m_time. With m_time 1 and a gap
            // of 0.4, the speed is 4, so a 0.02 delta adds 0.08 per tick and the target is reached
            // in five ticks.
            m_progressSpped = detProgress * 10 / m_time;
        }

        private void OnUpdateTips(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
        }

        private void SetLoadProgressBars(float curProgress)
        {
            m_processLine.fillAmount = curProgress;
            // The interlude image follows the end of the bar plus m_RetractNum. A background 800
            // wide at 0.5 progress puts it at x = 400 + 15 = 415.
            float BarWidth = m_RectpBg.rect.width * curProgress;
            m_RectInterludeImg.anchoredPosition = new Vector2(BarWidth + m_RetractNum, m_RectInterludeImg.anchoredPosition.y);
        }

        private void OnDestroy()
        {
            // Unsubscribes only when the event engine exists, as Start does, but all three timers
            // are removed regardless.
            IEventEngine eventEngine = GHelp.GetEventEngine();
            if (eventEngine != null)
            {
                eventEngine.UnSubscibe(this, (ushort)EEventDefine.EVT_ENGINE_SCENE_CHANGEBEGIN, (byte)EventSrcType.EventSrc_Engine, 0);
                eventEngine.UnSubscibe(this, (ushort)EEventDefine.EVT_ENGINE_SCENE_CHANGEPROCESS, (byte)EventSrcType.EventSrc_Engine, 0);
                eventEngine.UnSubscibe(this, (ushort)EEventDefine.EVT_ENGINE_SCENE_CHANGEEND, (byte)EventSrcType.EventSrc_Engine, 0);
                eventEngine.UnSubscibe(this, (ushort)EEventDefine.EVT_SCENE_UPDATE, (byte)EventSrcType.EventSrc_Scene, 0);
                eventEngine.UnSubscibe(this, (ushort)EEventDefine.EVT_SCENE3D_TIPS, (byte)EventSrcType.EventSrc_Scene, 0);
            }
            GlobalGame.Instance.TimerManager.RemoveTimer(this, 0);
            GlobalGame.Instance.TimerManager.RemoveTimer(this, 1);
            GlobalGame.Instance.TimerManager.RemoveTimer(this, 2);
        }
    }
}
