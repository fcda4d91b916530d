/*
 * Runs two Unity UI components plus a horizontal loop scroll view. CommonWindow is a shared frame
 * around a hosted UICommonWindow. Show, Hide and the EventChange callback move it through a
 * Common_AnimationState machine, and each path ends by reporting the visible state through
 * OnFinished. Hiding the frame also hides its hosted window without animation and detaches it from
 * UIManager's parent chain. LoopHorizontalScrollRect adds and removes items at either end of its
 * content as the viewport moves along the x axis.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GLib.UI
{
    /// <summary>
    /// A frame that wraps one hosted main window, set through InitWindow, which is hidden and
    /// released whenever this frame finishes hiding.
    /// </summary>
    public class CommonWindow : UIWindow
    {
        public delegate void OnAnimationFinished(bool showing);

        public OnAnimationFinished OnFinished;
        public GameObject m_windowContainer;
        public GameObject m_TweenContainer;
        public Button m_CloseButton;
        public Button m_BackGroundButton;
        public Animator m_animator;
        public GameObject m_windowNameAnimator;
        public TweenImageAlpha m_TweenAlpha;
        public GameObject m_CommonWindowWidget;
        public Image tabBtnBg;
        [SerializeField]
        private Text windowName;

        /// <summary>
        /// Set in Awake, so it refers to whichever CommonWindow woke most recently.
        /// </summary>
        private static CommonWindow Instance;
        private UICommonWindow m_MainWindow;

        public bool IsHidding
        {
            get { return m_IsHidding; }
        }
        private bool m_IsHidding = false;

        /// <summary>
        /// Not read or written by any method in this class.
        /// </summary>
        public List<UIWindow> m_InitiativeRemov = new List<UIWindow>();

        [HideInInspector]
        public bool g_IsAnimationFinish = true;

        /// <summary>
        /// Together with m_IsHidding, this records where a show or hide animation stands, so
        /// OnDisable, Show and EventChange can pick up an interrupted or queued show.
        /// </summary>
        private Common_AnimationState m_animationState = Common_AnimationState.None;
        private bool m_isUserAnimation = false;

        public CommonWindow()
        {
            m_bAutoRecycle = false;
        }

        public static CommonWindow GlobalCommonWindow
        {
            get { return Instance; }
        }

        void Awake()
        {
            // The background button forwards its clicks to the hosted main window, so clicks do
            // nothing until InitWindow supplies one.
            Instance = this;
            if (m_BackGroundButton)
            {
                m_BackGroundButton.onClick.AddListener(OnClick_BackGround);
            }
        }

        void OnEnable()
        {
            // A show animation that was cut off by disabling the object is restarted from the
            // beginning when the object is enabled again.
            if (m_animationState == Common_AnimationState.PlayInterrupt)
            {
                PlayAnimation();
            }
        }

        void OnDisable()
        {
            // Only show animations, whether playing or queued, are marked as interrupted; a hide
            // in progress is left as it is.
            if (m_animationState == Common_AnimationState.ShowPlay || m_animationState == Common_AnimationState.DealyPlayShow)
            {
                m_animationState = Common_AnimationState.PlayInterrupt;
            }
        }

        public override void Show()
        {
            base.Show();
            // Without a user animation the show completes at once and OnFinished(true) fires
            // immediately; with one, completion waits for EventChange.
            g_IsAnimationFinish = !m_isUserAnimation;
            if (m_isUserAnimation)
            {
                if (m_animationState == Common_AnimationState.None)
                {
                    PlayAnimation();
                }
                else if (m_animationState == Common_AnimationState.HidePlay)
                {
                    // A show requested during a hide animation is queued, and EventChange starts
                    // it once the hide finishes.
                    m_animationState = Common_AnimationState.DealyPlayShow;
                }
            }
            else
            {
                m_animationState = Common_AnimationState.None;
                m_IsHidding = false;
                if (OnFinished != null)
                {
                    OnFinished(!m_IsHidding);
                }
            }
        }

        /// <summary>
        /// The hide happens immediately and base.Hide always gets false, whatever destory holds;
        /// OnFinished then receives false.
        /// </summary>
        public override void Hide(bool destory = false)
        {
            m_IsHidding = true;
            g_IsAnimationFinish = !m_isUserAnimation;
            m_animationState = Common_AnimationState.None;
            base.Hide(false);
            UICommonWindow mainWindow = m_MainWindow;
            if (mainWindow != null)
            {
                // The hosted window is hidden without animation and unparented in UIManager, then
                // forgotten, so a later show needs a new InitWindow.
                mainWindow.HideWithoutAni();
                MonoBehaviourEX<UIManager>.Instance.SetParentWindow(mainWindow.gameObject, null);
                m_MainWindow = null;
            }
            if (OnFinished != null)
            {
                OnFinished(!m_IsHidding);
            }
        }

        private void PlayAnimation()
        {
            // Clearing the hiding flag here is what lets a queued show in EventChange report true
            // to OnFinished.
            m_IsHidding = false;
            // Jumps to the "FunctionScaleToOne" animator state with no blend time and plays the
            // alpha tween in reverse.
            m_animator.CrossFade("FunctionScaleToOne", 0f);
            m_TweenAlpha.PlayReverse(false);
            m_animationState = Common_AnimationState.ShowPlay;
        }

        /// <summary>
        /// Called when an animation completes; kind is ignored. If the window is hiding, it either
        /// starts a queued show or finishes the same teardown Hide performs, then reports the
        /// resulting visibility.
        /// </summary>
        public void EventChange(int kind)
        {
            g_IsAnimationFinish = true;
            if (m_IsHidding)
            {
                if (m_animationState == Common_AnimationState.DealyPlayShow)
                {
                    PlayAnimation();
                }
                else
                {
                    m_animationState = Common_AnimationState.None;
                    base.Hide(false);
                    UICommonWindow mainWindow = m_MainWindow;
                    if (mainWindow != null)
                    {
                        mainWindow.HideWithoutAni();
                        MonoBehaviourEX<UIManager>.Instance.SetParentWindow(mainWindow.gameObject, null);
                        m_MainWindow = null;
                    }
                }
            }
            else
            {
                m_animationState = Common_AnimationState.None;
            }
            if (OnFinished != null)
            {
                OnFinished(!m_IsHidding);
            }
        }

        public void onTweenFinished()
        {
        }

        public virtual void InitWindow(UICommonWindow mainWin, bool moneyVisiable, bool nameTitleVisible, bool commonBG, OnAnimationFinished onAnimFinish)
        {
            m_MainWindow = mainWin;
            m_CommonWindowWidget.SetActive(commonBG);
            if (m_windowNameAnimator != null) m_windowNameAnimator.SetActive(nameTitleVisible);
            OnFinished = onAnimFinish;
        }

        /// <summary>
        /// Unlike the other overload, this one also sets the close button's visibility; the money
        /// flag in the other overload is not used.
        /// </summary>
        public virtual void InitWindow(CommonWindowInitData data)
        {
            m_MainWindow = data.mainWin;
            m_CommonWindowWidget.SetActive(data.m_visiCommonBG);
            if (m_windowNameAnimator != null) m_windowNameAnimator.SetActive(data.m_visiNameTitle);
            m_CloseButton.gameObject.SetActive(data.m_visiCloseBtn);
            OnFinished = data.finished;
        }

        public virtual void OnClick_Close()
        {
            // Closing is ignored while the container still holds any child, even an inactive one.
            if (m_windowContainer.transform.childCount == 0)
            {
                Hide(false);
            }
        }

        public virtual void OnClick_BackGround()
        {
            if (m_MainWindow != null)
            {
                m_MainWindow.OnClick_BackGround();
            }
        }

        public UICommonWindow GetCommonWindow()
        {
            return m_MainWindow;
        }

        public void SetWindowName(string _windowName)
        {
            windowName.text = _windowName;
        }

        /// <summary>
        /// Returns true as soon as one direct child of the container is active itself, regardless
        /// of whether its parents are active.
        /// </summary>
        public bool IsShowOtherWindow()
        {
            bool showing = false;
            for (int i = 0; i < m_windowContainer.transform.childCount; i++)
            {
                Transform child = m_windowContainer.transform.GetChild(i);
                if (child.gameObject.activeSelf)
                {
                    showing = true;
                    break;
                }
            }
            return showing;
        }
    }

    public class CWindowRoot : MonoBehaviour
    {
        /// <summary>
        /// Not serialized by Unity, so it must be assigned at runtime.
        /// </summary>
        [NonSerialized]
        public UIWindow rootWindow;

        void Awake()
        {

        }

        void Start()
        {

        }


    }

    #region 可横向滚动无限循环LoopScrollView
    [AddComponentMenu("UI/Loop Horizontal Scroll Rect", 50), DisallowMultipleComponent]
    public class LoopHorizontalScrollRect : LoopScrollRect
    {
        /// <summary>
        /// The size of one step along the scroll axis is the spacing, plus the cell width when a
        /// grid layout is present; for example, a spacing of 10 and a cell width of 100 give 110.
        /// </summary>
        protected override float GetSize()
        {
            float size = contentSpacing;
            if (m_GridLayout != null)
            {
                size += m_GridLayout.cellSize.x;
            }
            return size;
        }

        protected override float GetDimension(Vector2 vector)
        {
            return vector.x;
        }

        protected override Vector2 GetVector(float value)
        {
            // The x value is negated so that content moves left when the scroll value increases.
            return new Vector2(-value, 0);
        }

        protected override void Awake()
        {
            base.Awake();
            directionSign = 1;
            vertical = false;
            horizontal = true;

            Init();
            GridLayoutGroup layout = content.GetComponent<GridLayoutGroup>();
            // Only grids with a fixed row count are supported; any other constraint is logged as
            // an error but the component still runs.
            if (layout != null && layout.constraint != GridLayoutGroup.Constraint.FixedRowCount)
            {
                Debug.LogError("[LoopHorizontalScrollRect] unsupported GridLayoutGroup constraint");
            }
        }

        /// <summary>
        /// Fills the content whenever the viewport reaches past one of its edges, and trims it once
        /// the content extends past the viewport by more than the threshold. Each end is checked
        /// once per call, and the method returns true if any item was added or removed.
        /// </summary>
        protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds)
        {
            bool changed = false;
            if (viewBounds.max.x > contentBounds.max.x)
            {
                float size = NewItemAtEnd();
                if (size > 0)
                {
                    if (threshold < size)
                    {
                        // The threshold grows to 1.1 times the largest item added so far, so the
                        // item just added is not removed on the next pass. For example, with a
                        // 100-wide item the threshold becomes 110, and the content must extend 110
                        // past the view before it is trimmed.
                        threshold = size * 1.1f;
                    }
                    changed = true;
                }
            }
            else if (viewBounds.max.x < contentBounds.max.x - threshold)
            {
                float size = DeleteItemAtEnd();
                if (size > 0)
                {
                    changed = true;
                }
            }

            if (viewBounds.min.x < contentBounds.min.x)
            {
                float size = NewItemAtStart();
                if (size > 0)
                {
                    if (threshold < size)
                    {
                        threshold = size * 1.1f;
                    }
                    changed = true;
                }
            }
            else if (viewBounds.min.x > contentBounds.min.x + threshold)
            {
                float size = DeleteItemAtStart();
                if (size > 0)
                {
                    changed = true;
                }
            }

            return changed;
        }
    }
    #endregion

}
