/*
 * Drives a video player window by wiring its buttons to play, pause, back, close and resize
 * handlers and reacting to engine events for clicks, locking, resource playback, network changes
 * and return to menu. Play and pause go through CommonClickIsShow, or DoubleClick for double
 * clicks, which call the AVproVideoVirtual wrapper and swap the matching buttons. Control
 * visibility runs on one timer: UIDisable shows the control layers and schedules UIShow, which
 * hides them, 4 seconds later, while CancelUIDisable shows them with no timer. Two events are
 * subscribed for the object's lifetime in Awake, four others only while enabled.
 */
using GLib.Common;
using GLib.Render;
using UnityEngine;
using UnityEngine.UI;
using Screen = UnityEngine.Screen;

namespace GLib.UI
{
    public class AVProVideoPlayWindowBase: UIWindow, IEventExecuteSink
    {
        public int m_VideoId;

        /// <summary>
        /// Target on-screen width for the minimized video; MinWindowClick divides it by
        /// Screen.width to get a uniform scale.
        /// </summary>
        public float m_MinWidth = 1320;

        public AVproVideoVirtual m_AVproVideoVirtual;

        public int m_eventIndex;

        public bool m_isSliderClick = true;

        /// <summary>
        /// Current play state, written by CommonClickIsShow and DoubleClick; a double click toggles
        /// it and a network loss snapshots it.
        /// </summary>
        public bool m_isPlay = false;

        /// <summary>
        /// When false, double and single click events are ignored.
        /// </summary>
        public bool m_isShowUI = true;

        public bool m_isFullWindow = true;

        /// <summary>
        /// Starts true; while true, UIDisable and CancelUIDisable show only the lock button and
        /// slider, IsSliderClick does nothing and a double click does not toggle playback.
        /// </summary>
        public bool m_isLock = true;

        /// <summary>
        /// True until the first CommonClickIsShow call clears it.
        /// </summary>
        public bool m_isStart = true;

        public Button m_BackBtn;

        public Button m_CloseBtn;

        public Button m_MinWindowBtn;

        public Button m_MaxWindowBtn;

        public Button m_smallPlayBtn;

        public Button m_BigPlayBtn;

        public Button m_smallPauseBtn;

        public Button m_BigPauseBtn;

        public Button m_BgBtn;

        public Button m_LockBtn;

        public GameObject m_SliderObj;

        public GameObject m_SliderAreaObj;

        public RectTransform m_AvProVideoSidze;

        public GameObject m_UIParentTF;

        public GameObject m_CloseAndMaxMinBtnTF;

        public Vector2 m_btnSizeDetal = new Vector2(128, 128);

        public float m_btnScale = 0.5f;

        /// <summary>
        /// Set by CloseBtnMaxBtnShow; after that the close/max group stays shown, because
        /// UIDisable, CancelUIDisable, UIShow and the lock toggle only touch it while this is
        /// false.
        /// </summary>
        bool m_CloseBtnMaxBtnIsShow;

        /// <summary>
        /// Play state captured when the network drops, so reconnecting resumes only a video that
        /// was playing.
        /// </summary>
        bool m_InternetOffPlayState = false;

        /// <summary>
        /// True while controls are shown by UIDisable or CancelUIDisable, false once UIShow hides
        /// them; a single click reads it to choose hide or show.
        /// </summary>
        bool m_isBgBtnShow;

        /// <summary>
        /// When set, a reconnect clears it and hides the wait indicator.
        /// </summary>
        public bool m_isLoadVideoFail = false;

        public GLib.Common.AvProVideoData m_avProVideoData;
        /// <summary>
        /// These two subscriptions last until OnDestroy, so the window still receives border-layout
        /// and return-to-menu events while disabled.
        /// </summary>
        public virtual void Awake()
        {
            GHelp.GetEventEngine().Subscibe(this, (ushort)UIType.BorderLayoutPanel, (byte)EEventSrcType.System, 0,
                "");
            GHelp.GetEventEngine().Subscibe(this, (ushort)UIEventID.RebackMenuKeepLogin, (byte)EEventSrcType.System, 0,
                   "回到菜单界面，但是不退出登陆");
        }
        public virtual void Start()
        {
            m_isStart = true;
            if (m_BackBtn != null)
            {
                m_BackBtn.onClick.AddListener(BackClick);
            }
            if (m_CloseBtn !=null)
            {
                m_CloseBtn.onClick.AddListener(CloseClick);
            }
            if (m_MinWindowBtn != null)
            {
                m_MinWindowBtn.onClick.AddListener(MinWindowClick);
                // Min and max start hidden; CloseBtnMaxBtnShow reveals max, and after that the two
                // swap on each click.
                m_MinWindowBtn.gameObject.SetActive(false);
            }
            if (m_MaxWindowBtn != null)
            {
                m_MaxWindowBtn.onClick.AddListener(MaxWindowClick);
                m_MaxWindowBtn.gameObject.SetActive(false);
            }
            if (m_smallPlayBtn != null)
            {
                m_smallPlayBtn.onClick.AddListener(SmallPlayClick);
            }
            if (m_BigPlayBtn != null)
            {
                m_BigPlayBtn.onClick.AddListener(BigPlayClick);
            }
            if (m_smallPauseBtn != null)
            {
                m_smallPauseBtn.onClick.AddListener(SmallPauseClick);
            }
            if (m_BigPauseBtn != null)
            {
                m_BigPauseBtn.onClick.AddListener(BigPauseClick);
            }
            if (m_BgBtn != null)
            {
                m_BgBtn.onClick.AddListener(BgBtnClick);
            }
            if (m_LockBtn != null)
            {
                m_LockBtn.onClick.AddListener(LockBtnClick);
            }
        }

        /// <summary>
        /// Subscribed only while enabled and undone in OnDisable, so a disabled window ignores
        /// clicks, locking, resource and network events.
        /// </summary>
        public void OnEnable()
        {
            GHelp.GetEventEngine().Subscibe(this, (ushort) UIEventID.OnUIVideoDoubleClick, (byte)EEventSrcType.UI, 0, "");
            GHelp.GetEventEngine().Subscibe(this, (ushort) UIEventID.LockVideo, (byte)EEventSrcType.UI, 0, "");
            GHelp.GetEventEngine().Subscibe(this, (ushort)UIEventID.AvproPlayVideoResource, (byte)EEventSrcType.System, 0, "");
            GHelp.GetEventEngine().Subscibe(this, (ushort)UIEventID.InternetStateChange, (byte)EEventSrcType.System, 0, "");
        }

        public void OnDisable()
        {
            GHelp.GetEventEngine().UnSubscibe(this, (ushort) UIEventID.OnUIVideoDoubleClick, (byte) EEventSrcType.UI,0);
            GHelp.GetEventEngine().UnSubscibe(this, (ushort)UIEventID.LockVideo, (byte)EEventSrcType.UI, 0);
            GHelp.GetEventEngine().UnSubscibe(this, (ushort)UIEventID.AvproPlayVideoResource, (byte)EEventSrcType.System, 0);
            GHelp.GetEventEngine().UnSubscibe(this, (ushort)UIEventID.InternetStateChange, (byte)EEventSrcType.System, 0);
        }

        public virtual void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                    //双击播放和暂停
                case (ushort)UIEventID.OnUIVideoDoubleClick:
                    if (!m_isShowUI)
                    {
                        return;
                    }
                    VideoDoubleClick pVideoDoubleClick = (VideoDoubleClick)pContext;
                    if (m_AVproVideoVirtual == null)
                    {
                        return;
                    }
                    if (m_AVproVideoVirtual.m_AvProVideoDef == null)
                    {
                        return;
                    }
                    // Click events reach every subscribed window, so only the one named in the
                    // payload reacts.
                    if (pVideoDoubleClick.aVProVideoPlayWindowBase == this)
                    {
                        if (pVideoDoubleClick.isDoubleClick)
                        {
                            DoubleClick(m_isPlay, true);
                        }
                        else
                        {
                            // A single click toggles the controls: hide them now if shown,
                            // otherwise show them and start the 4 second hide timer.
                            if (m_isBgBtnShow)
                            {
                                UIShow();
                            }
                            else
                            {
                                UIDisable();
                            }
                        }
                    }
                    break;
                case (ushort)UIEventID.LockVideo:
                    VideoLockData pVideoLockData = (VideoLockData)pContext;
                    if (pVideoLockData.aVProVideoPlayWindowBase == this)
                    {
                        // Each lock event flips the lock; locking hides the control layer, the
                        // close/max group unless CloseBtnMaxBtnShow pinned it, and the slider
                        // area, and unlocking shows them again.
                        m_isLock = !m_isLock;
                        m_UIParentTF.SetActive(!m_isLock);
                        if (!m_CloseBtnMaxBtnIsShow) {
                            m_CloseAndMaxMinBtnTF.SetActive(!m_isLock);
                        }
                        m_SliderAreaObj.SetActive(!m_isLock);
                    }
                    break;
                case (ushort)UIEventID.BorderLayoutPanel:
                case (ushort)UIEventID.RebackMenuKeepLogin:
                    CloseClick();
                    break;
                case (ushort)UIEventID.AvproPlayVideoResource:
                    // A resource-play request pauses this video and resumes scene music.
                    CommonClickIsShow(false, true, true);
                    break;
                case (ushort)UIEventID.InternetStateChange:
                    bool isNetAvailable = (bool)pContext;
                    if (!isNetAvailable)
                    {
                        // Snapshot before pausing, because CommonClickIsShow overwrites m_isPlay
                        // with false.
                        m_InternetOffPlayState = m_isPlay;
                        CommonClickIsShow(isNetAvailable, true, true);
                    }
                    else
                    {
                        if (m_isLoadVideoFail)
                        {
                            m_isLoadVideoFail = false;
                            GHelp.HideWait();
                        }
                        // Resume only if the video was playing when the network dropped; a paused
                        // video stays paused.
                        if (m_InternetOffPlayState)
                        {
                            CommonClickIsShow(isNetAvailable, true, true);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Press or drag keeps the controls shown with no hide timer, and release shows them and
        /// restarts the timer, so they hide 4 seconds after the last slider touch; nothing happens
        /// while locked.
        /// </summary>
        public void IsSliderClick(bool isClick)
        {
            if (!m_isLock)
            {
                m_isSliderClick = true;
                if (isClick)
                {
                    CancelUIDisable();
                }
                else
                {
                    UIDisable();
                }
            }
        }

        public override void Show()
        {
            base.Show();
        }
        /// <summary>
        /// 关闭和最大化小化按钮
        /// </summary>
        public void CloseBtnMaxBtnShow()
        {
            // Switches to the close/max layout: back hidden, close and max shown, and the group
            // pinned so the hide timer no longer hides it.
            m_CloseBtnMaxBtnIsShow = true;
            m_BackBtn.gameObject.SetActive(false);
            m_CloseAndMaxMinBtnTF.SetActive(true);
            m_CloseBtn.gameObject.SetActive(true);
            m_MaxWindowBtn.gameObject.SetActive(true);
        }

        public void BtnInitState()
        {
            // Resets the play/pause buttons so that only the small pause button is shown, before
            // BackClick or CloseClick hides the window.
            m_smallPauseBtn.gameObject.SetActive(true);
            m_smallPlayBtn.gameObject.SetActive(false);
            m_BigPlayBtn.gameObject.SetActive(false);
            m_BigPauseBtn.gameObject.SetActive(false);
        }
        /// <summary>
        /// 返回按钮
        /// </summary>
        public virtual void BackClick()
        {
            // Back and close differ only in the event fired afterwards: CardBack here, CardClose
            // there.
            BtnInitState();
            SetAutoRecycle(true);
            Hide(true);
            GHelp.FireExecute((ushort)UIEventID.CardBack, (byte)EEventSrcType.UI, 0, null);
        }


        public virtual void CloseClick()
        {
            BtnInitState();
            SetAutoRecycle(true);
            Hide(true);
            GHelp.FireExecute((ushort)UIEventID.CardClose, (byte)EEventSrcType.UI, 0, null);
        }

        public virtual void MinWindowClick()
        {
            if (m_AvProVideoSidze != null)
            {
                // Example: with m_MinWidth 1320 on a 1920 pixel wide screen the scale is 1320/1920
                // = 0.6875; on a screen 1320 wide or narrower it is 1 or more.
                float scaleSize = m_MinWidth / Screen.width;
                m_AvProVideoSidze.localScale = Vector3.one * scaleSize;
                m_MinWindowBtn.gameObject.SetActive(false);
                m_MaxWindowBtn.gameObject.SetActive(true);
            }
        }

        public virtual void MaxWindowClick()
        {
            if (m_AvProVideoSidze != null)
            {
                // Restores scale 1, undoing MinWindowClick.
                m_AvProVideoSidze.localScale = Vector3.one;
                m_MaxWindowBtn.gameObject.SetActive(false);
                m_MinWindowBtn.gameObject.SetActive(true);
            }
        }

        public virtual void SmallPlayClick()
        {
            CommonClickIsShow(true, true, true);
        }

        public virtual void BigPlayClick()
        {
            CommonClickIsShow(true, true, true);
        }

        public virtual void SmallPauseClick()
        {
            CommonClickIsShow(false, true, true);
        }

        public virtual void BigPauseClick()
        {
            CommonClickIsShow(false, true, true);
        }

        void BgBtnClick()
        {
        }

        void LockBtnClick()
        {
            // The lock button restarts the show-then-hide timer; the lock itself flips only on the
            // LockVideo event.
            UIDisable();
        }

        public void UIDisable()
        {
            // Cancelling first keeps a single pending hide, so each call restarts the full 4
            // seconds. UIShow is named by string for Invoke and CancelInvoke, so renaming it
            // breaks both without a compile error.
            CancelInvoke("UIShow");
            m_isBgBtnShow = true;
            if (!m_isLock)
            {
                m_UIParentTF.SetActive(true);
                if (!m_CloseBtnMaxBtnIsShow)
                {
                    m_CloseAndMaxMinBtnTF.SetActive(true);
                }
            }
            // The lock button and slider are shown even when locked; the control layer and
            // close/max group only when unlocked.
            m_LockBtn.gameObject.SetActive(true);
            m_SliderObj.SetActive(true);
            Invoke("UIShow", 4.0f);
        }

        /// <summary>
        /// Shows the same objects as UIDisable without scheduling a hide; used while the slider is
        /// held.
        /// </summary>
        public void CancelUIDisable()
        {
            CancelInvoke("UIShow");
            m_isBgBtnShow = true;
            if (!m_isLock)
            {
                m_UIParentTF.SetActive(true);
                if (!m_CloseBtnMaxBtnIsShow)
                {
                    m_CloseAndMaxMinBtnTF.SetActive(true);
                }
            }
            m_LockBtn.gameObject.SetActive(true);
            m_SliderObj.SetActive(true);
        }

        /// <summary>
        /// Timer target that hides the controls, lock button and slider whatever the lock state,
        /// and marks them hidden for the single-click toggle.
        /// </summary>
        void UIShow() {
            m_isBgBtnShow = false;
            m_UIParentTF.SetActive(false);
            if (!m_CloseBtnMaxBtnIsShow)
            {
                m_CloseAndMaxMinBtnTF.SetActive(false);
            }
            m_LockBtn.gameObject.SetActive(false);
            m_SliderObj.SetActive(false);
        }
        /// <summary>
        /// 通用播放And暂停显示方式
        /// </summary>
        public virtual void CommonClickIsShow(bool isPlay, bool isPauseShow = true, bool isShowUIParent = true)
        {
            // Video and scene background music switch oppositely: playing pauses the music and
            // pausing resumes it.
            m_isPlay = isPlay;
            if (m_isPlay)
            {
                m_AVproVideoVirtual.PlayVideo();
                SoundUtil.PauseSceneBGMusic();
            }
            else
            {
                m_AVproVideoVirtual.PauseVideo();
                SoundUtil.ResumeSceneBGMusic();
            }
            m_smallPlayBtn.gameObject.SetActive(!m_isPlay);
            m_smallPauseBtn.gameObject.SetActive(m_isPlay);
            m_BigPlayBtn.gameObject.SetActive(!m_isPlay);
            // The big play button appears only when paused and isPauseShow is true; the big pause
            // button is always hidden here.
            if (!isPauseShow)
            {
                m_BigPlayBtn.gameObject.SetActive(false);
            }
            m_BigPauseBtn.gameObject.SetActive(false);
            // Playing with isShowUIParent shows the controls and starts the 4 second hide timer;
            // pausing leaves them as they are.
            if (m_isPlay & (isShowUIParent))
            {
                UIDisable();
            }
            m_isStart = false;
        }

        public void Update()
        {
        }

        /// <summary>
        /// When unlocked, toggles playback from the passed state and updates the same buttons as
        /// CommonClickIsShow without touching scene music; with isDoubleClick false it only shows
        /// the controls with the hide timer.
        /// </summary>
        void DoubleClick(bool isPlay, bool isDoubleClick = false)
        {
            if (isDoubleClick)
            {
                if (!m_isLock)
                {
                    m_isPlay = !isPlay;
                    if (m_isPlay)
                    {
                        m_AVproVideoVirtual.PlayVideo();
                    }
                    else
                    {
                        m_AVproVideoVirtual.PauseVideo();
                    }
                    m_smallPlayBtn.gameObject.SetActive(!m_isPlay);
                    m_smallPauseBtn.gameObject.SetActive(m_isPlay);
                    m_BigPlayBtn.gameObject.SetActive(!m_isPlay);
                    m_BigPauseBtn.gameObject.SetActive(false);
                }
            }
            if (!isDoubleClick)
            {
                UIDisable();
            }
        }

        /// <summary>
        /// Releases the Awake subscriptions and the button listeners added in Start; the
        /// enable-time subscriptions were already dropped by OnDisable.
        /// </summary>
        public virtual void OnDestroy()
        {
            GHelp.GetEventEngine().UnSubscibe(this, (ushort)UIType.BorderLayoutPanel, (byte)EEventSrcType.System, 0);
            GHelp.GetEventEngine().UnSubscibe(this, (ushort)UIEventID.RebackMenuKeepLogin,  (byte)EEventSrcType.System, 0);
            m_BackBtn.onClick.RemoveListener(BackClick);
            m_smallPlayBtn.onClick.RemoveListener(SmallPlayClick);
            m_BigPlayBtn.onClick.RemoveListener(BigPlayClick);
            m_smallPauseBtn.onClick.RemoveListener(SmallPauseClick);
            m_BigPauseBtn.onClick.RemoveListener(BigPauseClick);
            m_BgBtn.onClick.RemoveListener(BgBtnClick);
            m_LockBtn.onClick.RemoveListener(LockBtnClick);
        }
    }
}
