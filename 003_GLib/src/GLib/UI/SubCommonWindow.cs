/*
 * Frames a main window and shows or hides it, optionally with an animation whose progress is
 * tracked in m_animationState. The end of each show or hide is reported through OnFinished, with
 * true meaning showing and false meaning hidden. InitWindow binds the main window, places the
 * background and title rects, and sets the callback. When m_isUserAnimation is set, Hide starts
 * the scale-to-zero animation and EventChange completes whatever the state says is pending; this
 * may be finishing the hide or playing a show that was queued meanwhile. OnDisable and OnEnable
 * restart a show animation that was cut off by deactivation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
    public class SubCommonWindow : UIWindow
    {
        public delegate void OnAnimationFinished(bool showing);
        /// <summary>
        /// Set by InitWindow; it receives true after a show completes and false after a hide
        /// completes.
        /// </summary>
        public OnAnimationFinished OnFinished;

        public GameObject m_windowContainer;
        public Animator m_animator;
        public TweenImageAlpha m_TweenAlpha;
        
        
        public RectTransform bgRect;
        public RectTransform titleRect;
        /// <summary>
        /// True from Hide until a show begins again through Show or PlayAnimation.
        /// </summary>
        public bool IsHidding
        {
            get { return m_IsHidding; }
        }

        public Button m_CloseButton;
        public GameObject m_TitleBG;
        
        [HideInInspector]
        public List<UIWindow> m_InitiativeRemov = new List<UIWindow>();


        private UISubCommonWindow m_MainWindow;

        private bool m_IsHidding = false;
        /// <summary>
        /// None means at rest. HidePlay and ShowPlay mean an animation is running. DealyPlayShow
        /// marks a show requested during a hide, and PlayInterrupt marks a show cut off by
        /// disabling.
        /// </summary>
        private Common_AnimationState m_animationState = Common_AnimationState.None;
        private bool m_isUserAnimation = false;
        [SerializeField]
        private Image centerImageTitle;
        [SerializeField]
        private Text centerWindowName;
        [SerializeField]
        private Text leftWindowName;

        private void Awake()
        {
            m_bAutoRecycle = false;
        }

        private void OnEnable()
        {
            if (m_animationState == Common_AnimationState.PlayInterrupt)
            {
                PlayAnimation();
            }
        }

        private void OnDisable()
        {
            // A running or queued show is marked interrupted when the object is disabled, so
            // OnEnable replays the show animation.
            if (m_animationState == Common_AnimationState.ShowPlay || m_animationState == Common_AnimationState.DealyPlayShow)
            {
                m_animationState = Common_AnimationState.PlayInterrupt;
            }
        }

        public override void Show()
        {
            base.Show();
            // Both title texts are cleared on every show, so any name must be set after Show.
            centerWindowName.text = "";
            leftWindowName.text = "";
            if (m_isUserAnimation)
            {
                // With animation, a show from rest plays at once. A show during a hide animation
                // is only queued; EventChange starts it later.
                if (m_animationState == Common_AnimationState.None)
                {
                    PlayAnimation();
                }
                else if (m_animationState == Common_AnimationState.HidePlay)
                {
                    m_animationState = Common_AnimationState.DealyPlayShow;
                }
            }
            else
            {
                m_animationState = Common_AnimationState.None;
                m_IsHidding = false;
                if (OnFinished != null)
                {
                    // Reports the current showing flag, which Show has just set to showing.
                    OnFinished(!m_IsHidding);
                }
            }
        }
        public void SetCenterWindowName(string _windowName)
        {
            centerWindowName.text = _windowName;
            centerWindowName.gameObject.SetActive(true);
        }
        public void SetcenterImageTitle(Sprite _windowName)
        {
            centerImageTitle.sprite = _windowName;
            // Resizes the image to the sprite's own pixel size.
            centerImageTitle.SetNativeSize();
            centerImageTitle.gameObject.SetActive(true);
        }
        public void SetWindowName(string _windowName) {
            leftWindowName.text = _windowName;
            leftWindowName.gameObject.SetActive( true );
        }
        public override void Hide(bool destory = false)
        {
            m_IsHidding = true;
            // Without animation the hide completes at once. The main window is hidden without its
            // animation and detached through UIManager. The link is then dropped so a later hide
            // does not touch it again.
            if (m_isUserAnimation)
            {
                m_animationState = Common_AnimationState.HidePlay;
                // A transition time of 0 switches the animator straight to the state.
                m_animator.CrossFade("FunctionScaleToZero", 0f);
                m_TweenAlpha.Play(false);
            }
            else
            {
                base.Hide(false);
                m_animationState = Common_AnimationState.None;
                UISubCommonWindow win = m_MainWindow;
                if (win != null)
                {
                    win.HideWithoutAni();

                    UIManager.Instance.SetParentWindow(win.gameObject,null);
                    m_MainWindow = null; 
                }
                if (OnFinished != null)
                {
                    OnFinished(!m_IsHidding);
                }
            }
        }

        private void PlayAnimation()
        {
            m_IsHidding = false;
            m_animator.CrossFade("FunctionScaleToOne", 0f);
            m_TweenAlpha.PlayReverse(false);
            m_animationState = Common_AnimationState.ShowPlay;
        }
        public void EventChange(int kind)
        {
            if (m_IsHidding)
            {
                // A show queued during the hide takes priority: the show animation plays and the
                // hide is never completed.
                if (m_animationState == Common_AnimationState.DealyPlayShow)
                {
                    PlayAnimation();
                }
                else
                {
                    // Completes the hide the same way as the non-animated branch of Hide.
                    base.Hide(false);
                    m_animationState = Common_AnimationState.None;
                    UISubCommonWindow win = m_MainWindow;
                    if (win != null)
                    {
                        win.HideWithoutAni();

                        UIManager.Instance.SetParentWindow(win.gameObject, null);
                        m_MainWindow = null;
                    }
                }
            }
            else
            {
                // A finished show returns the state to rest.
                m_animationState = Common_AnimationState.None;
            }
            if (OnFinished != null)
            {
                // After a queued show, PlayAnimation has already cleared m_IsHidding, so this
                // reports true.
                OnFinished(!m_IsHidding);
            }
        }
        public void onTweenFinished()
        {

        }
        /// <summary>
        /// The size vector packs the position in x and y and the width and height in z and w; it is
        /// applied identically to the background and title rects. Passing tCloseTitle as true hides
        /// the title background.
        /// </summary>
        public void InitWindow(UISubCommonWindow mainWin, Vector4 size, bool tCloseTitle, OnAnimationFinished onAnimFinish)
        {
            m_MainWindow = mainWin;

            bgRect.anchoredPosition = new Vector2(size.x, size.y);
            bgRect.sizeDelta = new Vector2(size.z, size.w);
            titleRect.anchoredPosition = new Vector2(size.x, size.y);
            titleRect.sizeDelta = new Vector2(size.z, size.w);
            OnFinished = onAnimFinish;
            m_TitleBG.SetActive(!tCloseTitle);
        }
    }
}
