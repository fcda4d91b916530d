/*
 * Puts a UIWindow inside a shared CommonWindow frame and keeps only windows of this window's model
 * in the frame's m_windowContainer. Show does the work in order. It wires the frame's close
 * button, then pushes windows of other models out of the container and records them in
 * m_InitiativeRemov. It then parents this window into the container and refreshes the frame from
 * this window's visibility flags. Last, it replays the frame's open animation when needed. The
 * frame reports when an animation ends through OnAniFinished, which keeps m_isShow in step and
 * raises OnFinished. Hide checks m_InitiativeRemov, so a window pushed out by another one leaves
 * the frame up.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using GLib.Common;
using UnityEngine.Events;

namespace GLib.UI
{
    /// <summary>
    /// Settings handed to CommonWindow.InitWindow. UICommonWindow keeps one instance and refills
    /// mainWin, the four visibility flags and finished on each InitCommonWindow call; moneyPos is
    /// not set there.
    /// </summary>
    public class CommonWindowInitData
    {
        public UICommonWindow mainWin;
        /// <summary>
        /// Called by the frame when an animation ends, with true for the open animation and false
        /// for the close one.
        /// </summary>
        public CommonWindow.OnAnimationFinished finished;
        public Vector2 moneyPos;
        public bool m_visiMoney = true;
        public bool m_visiNameTitle = true;
        public bool m_visiCommonBG = true;
        public bool m_visiCloseBtn = true;
    }

    public class UICommonWindow : UIWindow
    {
        public delegate void OnAnimationFinished();

      
        public bool m_visiMoney = true;
        public bool m_visiNameTitle = true;
        public bool m_visiCommonBG = true;
        public bool m_visiCloseBtn = true;

        /// <summary>
        /// 是否适配刘海屏 true=适配  false=不适配
        /// </summary>
        public bool m_IsActiveNotchInScreen = false;

        //绘制UI        
        protected CommonWindow commonWin;

        //是否显示
        bool m_isShow = false;

        /// <summary>
        /// Raised only when the frame reports that its open animation has finished, never after the
        /// close animation.
        /// </summary>
        public event OnAnimationFinished OnFinished;

        AdptationNode node;
        private CommonWindowInitData initData;

        /// <summary>
        /// 公共窗口初始化
        /// </summary>
        public virtual void InitCommonWindow()
        {
            // Reuses one data object and copies the public flags into it on every call, so flag
            // changes made between two Show calls take effect on the next one.
            if (initData == null)
            {
                initData = new CommonWindowInitData();
            }
            initData.mainWin = this;
            initData.m_visiMoney = m_visiMoney;
            initData.m_visiCommonBG = m_visiCommonBG;
            initData.m_visiCloseBtn = m_visiCloseBtn;
            initData.m_visiNameTitle = m_visiNameTitle;
            initData.finished = new CommonWindow.OnAnimationFinished(OnAniFinished);

            commonWin.InitWindow(initData);
        }

        public override void Show()
        {
            // The close button is rewired on every Show. lastState is read before any reparenting,
            // so it records whether the frame was already active.
            SetCommonWin();
            bool lastState = false;//是否处于存活状态
            if (commonWin != null)
                lastState = commonWin.gameObject.activeSelf;

            // Without a frame, Show returns before base.Show, so the window is not shown at all.
            if (commonWin == null)
                return;
            //是否已经又新界面（ 之前打开的界面调用当前的Hide关闭）

            bool isOpenNewWindow = false;
            //先处理新界面
            commonWin.m_InitiativeRemov.Clear();
            // Children are visited from last to first, so moving one out cannot shift an index
            // still to be visited. Each other window is added to m_InitiativeRemov before its Hide
            // runs. If it is a UICommonWindow, its Hide override finds itself in that list and
            // returns without hiding the shared frame. That early return also skips clearing its
            // flag, which is why SetIsShow(false) is called first.
            if (commonWin.m_windowContainer.transform.childCount > 0)
            {
                for (int i = commonWin.m_windowContainer.transform.childCount - 1; i >= 0; i--)
                {
                    Transform child = commonWin.m_windowContainer.transform.GetChild(i);
                    UIWindow view = child.GetComponent<UIWindow>();
                    UIWindow window = gameObject.GetComponent<UIWindow>();
                    if (view != null)
                    {
                        if (window != null && view.gCurrentModel == window.gCurrentModel)
                        {
                            //是同一界面就不处理，直接呈现在最上层
                            continue;
                        }
                        //显示新界面的话先隐藏这个界面，等新界面隐藏后再显示
                        commonWin.m_InitiativeRemov.Add(view);

                        UICommonWindow commView = child.GetComponent<UICommonWindow>();
                        if (commView != null)
                            commView.SetIsShow(false);
                        view.Hide();
                        MonoBehaviourEX<UIManager>.Instance.HideWindow(view.gameObject);
                        MonoBehaviourEX<UIManager>.Instance.SetParentWindow(view.gameObject, null);
                        isOpenNewWindow = true;//是否已经又新界面
                    }
                }
            }

            //再把当前的界面放到容器里
            MonoBehaviourEX<UIManager>.Instance.SetParentWindow(gameObject, commonWin.m_windowContainer);

            // Runs after this window is parented into the container, so the frame is refreshed
            // with this window as mainWin.
            InitCommonWindow();

            //如果界面已经在呈现状态，直接加载当前新界面，其他人处理:如果当前界面处于隐藏状态，需要重新播放显示动画
            if (!lastState || commonWin.IsHidding)
            {
                //只在新打开呈现的时候播动画 ，用这个变量做标识
                m_isShow = true;
                commonWin.Show();
            }
            else
            {
                //只在新打开呈现的时候播动画 ，用这个变量做标识
                m_isShow = true;
                // The frame is already up and not hiding. The open animation replays only if
                // another window was pushed out. Opening B over A replays it, while showing A
                // again with A alone in the container does not.
                if (isOpenNewWindow)
                    commonWin.Show();
            }
            base.Show();

            // Load-time logging. If gLoadTime has no entry for this model, loginTime stays 0 and
            // the logged figure is seconds since startup.
            if (MonoBehaviourEX<UIManager>.Instance.gPrintLoadTime == 1)
            {
                float loginTime = 0.0f;
                MonoBehaviourEX<UIManager>.Instance.gLoadTime.TryGetValue(gCurrentModel, out loginTime);
                float time = Time.realtimeSinceStartup;
                if (Application.platform == RuntimePlatform.WindowsEditor)
                {
                    Debug.LogError("界面显示完成(" + gCurrentModel.ToString() + ")加载时间：" + (time - loginTime));
                }
                else
                    TRACE.ErrorLn("界面显示完成(" + gCurrentModel.ToString() + ")加载时间：" + (time - loginTime));
            }

        }

        /// <summary>
        /// If this window's model is in m_InitiativeRemov, it was pushed out by another window's
        /// Show and returns here, leaving the frame and its flags alone. Otherwise it hides the
        /// frame and clears m_isShow and gShowing without calling UIWindow.Hide.
        /// </summary>
        public override void Hide(bool destory = false)
        {
            if (commonWin != null && commonWin.m_InitiativeRemov.Count > 0)
            {
                for (int i = 0; i < commonWin.m_InitiativeRemov.Count; i++)
                {
                    UIWindow win = commonWin.m_InitiativeRemov[i];
                    if (win != null && win.gCurrentModel == gCurrentModel)
                    {
                        return;
                    }
                }
            }

            if (commonWin != null)
            {
                commonWin.Hide();
            }
            m_isShow = false;
            gShowing = false;
        }

        /// <summary>
        /// 不做动画Hide
        /// </summary>
        public virtual void HideWithoutAni()
        {
            // Calls UIWindow.Hide directly, skipping this class's override, so neither
            // m_InitiativeRemov nor the shared frame is involved.
            base.Hide();
            m_isShow = false;
        }

        IEnumerator DelayHide(bool destory)
        {
            yield return new WaitForSeconds(0.5f);
            Hide(destory);
        }

        /// <summary>
        /// 动画播放结束后的回调
        /// </summary>
        /// <param name="showing">true——打开动画， false——关闭动画</param>
        public void OnAniFinished(bool showing)
        {
            // m_isShow follows the finished animation: true after opening, false after closing.
            m_isShow = showing;
            if (showing && OnFinished != null)
            {
                OnFinished();
            }

            if (showing)
            {
                MonoBehaviourEX<UIManager>.Instance.StartCoroutine(DelayResetParticleClip());
            }
        }

        private void SetCommonWin()
        {
            GetCommonWin();
            SetButtonFunction();
        }

        public override void DestroyWin()
        {
            base.DestroyWin();
            // The frame is hidden after the base class has destroyed the window.
            commonWin.Hide();
        }

        private void GetCommonWin()
        {
        }

        private void SetButtonFunction()
        {
            if (commonWin != null)
            {
                // Clearing the listeners first stops repeated Show calls from stacking handlers
                // and leaves the shared close button pointing at the window shown last.
                commonWin.m_CloseButton.onClick.RemoveAllListeners();
                commonWin.m_CloseButton.onClick.AddListener(OnClick_Close);
            }
        }



        /// <summary>
        /// 点击公共界面的关闭按钮会执行这个，娶德纳之需要处理一些事情的话可以继承该界面，重写这个方法
        /// </summary>
        public virtual void OnClick_Close()
        {
            Hide();
        }

        /// <summary>
        /// 点击背景的回调方法
        /// </summary>
        public virtual void OnClick_BackGround()
        {

        }

        /// <summary>
        /// 获取该界面的呈现状态
        /// </summary>
        /// <returns></returns>
        public override bool isShow()
        {
            // Reports m_isShow, which Show sets to true before the animation ends and
            // OnAniFinished updates afterwards.
            return m_isShow;
        }
        /// <summary>
        /// 设置该界面的呈现状态
        /// </summary>
        /// <returns></returns>
        public void SetIsShow(bool tIsShow)
        {
            m_isShow = tIsShow;
        }
        /// <summary>
        /// 设置公共界面标题
        /// </summary>
        /// <returns></returns>
        public void SetWindowName(string strName)
        {
            commonWin.SetWindowName(strName);
        }


        IEnumerator DelayResetParticleClip()
        {
            yield return null;
        }
    }
}
