/*
 * Hosts this window inside a shared SubCommonWindow frame that supplies the close button, the size
 * and a show or hide animation. Show moves windows of other models out of the frame's container
 * into m_InitiativeRemov, parents this window into the container and initialises the frame. The
 * frame reports its animation state back through OnAniFinished. Hide reads the list that the last
 * Show filled.
 */
namespace GLib.UI
{
    using UnityEngine;

    public class UISubCommonWindow : UIWindow
    {
        /// <summary>
        /// Shared frame for this window; Show, SetWindowName and DestroyWin use it without a null
        /// check.
        /// </summary>
        protected SubCommonWindow commonWin = null;
        public Vector4 m_windowSize;

        public Vector2 m_moneyPos = new Vector2(293, -49);
        /// <summary>
        /// When true, Hide only hides the frame and leaves gShowing and m_isShow unchanged.
        /// </summary>
        public bool m_LoadCachesWindow = false;
        public bool m_IsContolMainHUD = false;
        public bool m_IsCloseTitleShow = true;
        public bool m_IsShowMoney = false;

        private bool m_isShow = false;

        public virtual void InitCommonWindow()
        {
            commonWin.InitWindow(this, m_windowSize, m_IsCloseTitleShow, OnAniFinished);
        }

        public override void Show()
        {
            // Read before any children move, so the frame is shown again only if it was inactive
            // or still hiding.
            var showing = false;
            if (commonWin != null)
                showing = commonWin.gameObject.activeSelf;

            SetCommonWin();
            commonWin.m_InitiativeRemov.Clear();
            if (commonWin.m_windowContainer.transform.childCount > 0)
            {
                // Walks from the last child down, so detaching a child cannot shift the index of
                // children still to visit.
                for (int i = commonWin.m_windowContainer.transform.childCount - 1; i >= 0; i--)
                {
                    Transform tmp_trans = commonWin.m_windowContainer.transform.GetChild(i);
                    UIWindow tmp_win = tmp_trans.GetComponent<UIWindow>();
                    UIWindow cur_uiwindow = gameObject.GetComponent<UIWindow>();

                    if (tmp_win != null)
                    {
                        if (cur_uiwindow != null && cur_uiwindow.gCurrentModel == tmp_win.gCurrentModel)
                            continue;

                        // Hide returns early if this list holds a window of its own model.
                        commonWin.m_InitiativeRemov.Add(tmp_win);

                        tmp_win.Hide(false);
                        UIManager.Instance.HideWindow(tmp_win.gameObject, false);
                        UIManager.Instance.SetParentWindow(tmp_win.gameObject, null);
                    }
                }
            }

            UIManager.Instance.SetParentWindow(gameObject, commonWin.m_windowContainer);

            InitCommonWindow();

            // An already active frame that is not hiding is not shown again when windows swap
            // inside it.
            if (!showing || commonWin.IsHidding)
            {
                commonWin.Show();
            }

            base.Show();
        }

        public override void Hide(bool destory = false)
        {
            if (m_LoadCachesWindow)
            {
                if (commonWin != null)
                {
                    commonWin.Hide(false);
                }
            }
            else
            {
                if (commonWin != null && commonWin.m_InitiativeRemov.Count > 0)
                {
                    for (int i = 0; i < commonWin.m_InitiativeRemov.Count; i++)
                    {
                        UIWindow tmp_win = commonWin.m_InitiativeRemov[i];

                        if (tmp_win != null && tmp_win.gCurrentModel == this.gCurrentModel)
                        {
                            // Another window's Show displaced this model, so the frame is left
                            // open.
                            return;
                        }
                    }
                }

                if (commonWin != null)
                {
                    commonWin.Hide(false);
                }
                // Flags are cleared directly; base.Hide is not called on this path.
                gShowing = false;
                m_isShow = false;
            }
        }

        private void GetCommonWin()
        {
            if (commonWin != null)
                return;
        }

        private void SetCommonWin()
        {
            GetCommonWin();
            if (commonWin != null)
            {
                // Removing first leaves only this window's code-added handler on a frame that
                // other windows may share.
                commonWin.m_CloseButton.onClick.RemoveAllListeners();
                commonWin.m_CloseButton.onClick.AddListener(OnClick_Close);
            }
        }

        public virtual void OnClick_Close()
        {
            Hide();
        }

        public override void DestroyWin()
        {
            base.DestroyWin();

            commonWin.Hide(false);
        }

        public virtual void HideWithoutAni()
        {
            // Bypasses the frame and the displaced list entirely.
            base.Hide();
            m_isShow = false;
        }

        public delegate void OnAnimationFinished();

        public event OnAnimationFinished OnFinished = null;

        /// <summary>
        /// Callback given to the frame in InitCommonWindow. OnFinished fires only when the
        /// animation ends in the shown state.
        /// </summary>
        public void OnAniFinished(bool showing)
        {
            m_isShow = showing;

            if (showing && OnFinished != null)
                OnFinished();
        }

        protected void SetCommonWinEx()
        {
            // Same step as SetCommonWin, but without rebinding the close button.
            GetCommonWin();
        }

        public void SetWindowName(string strName)
        {
            commonWin.SetWindowName(strName);
        }
    }
}
