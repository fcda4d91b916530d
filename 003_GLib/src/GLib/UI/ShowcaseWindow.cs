/*
 * Lets the user pick one showcase item for the current technique, then steps aside. Awake binds
 * four MakiE buttons and three Ornaments buttons to Showcase with 1-based indexes, and subscribes
 * to HideShowCase. Show raises m_IsClick, fires SHOWCASE_UI and shows only the panel for the
 * technique; for RuanTuoLuo it also fires GET_TOOL. Showcase fires the load events and, through
 * m_IsClick, hides the window at most once per Show.
 */
using GLib.Common;
using UnityEngine;
namespace GLib.UI
{
    public class ShowcaseWindow : UIWindow,IEventExecuteSink,IEventSink
    {
        public GameObject M_MakiEPanel;
        public GameObject M_OrnamentsPanel;

        public UnityEngine.UI.Button M_MakiEbutton1;
        public UnityEngine.UI.Button M_MakiEbutton2;
        public UnityEngine.UI.Button M_MakiEbutton3;
        public UnityEngine.UI.Button M_MakiEbutton4;

        public UnityEngine.UI.Button M_Ornamentsbutton1;
        public UnityEngine.UI.Button M_Ornamentsbutton2;
        public UnityEngine.UI.Button M_Ornamentsbutton3;

        /// <summary>
        /// One-shot guard set by Show and cleared by the first Showcase call, so only that first
        /// pick hides the window. HideShowCase also hides only while the guard is set.
        /// </summary>
        private bool m_IsClick = false;

        private void Awake()
        {
            // Each lambda captures a constant, so the index a button passes never changes. The
            // Ornaments buttons reuse indexes 1 to 3.
            M_MakiEbutton1.onClick.AddListener(() =>
            {
                Showcase(1);
            });
            M_MakiEbutton2.onClick.AddListener(() =>
            {
                Showcase(2);
            });
            M_MakiEbutton3.onClick.AddListener(() =>
            {
                Showcase(3);
            });
            M_MakiEbutton4.onClick.AddListener(() =>
            {
                Showcase(4);
            });
            M_Ornamentsbutton1.onClick.AddListener(() =>
            {
                Showcase(1);
            });
            M_Ornamentsbutton2.onClick.AddListener(() =>
            {
                Showcase(2);
            });
            M_Ornamentsbutton3.onClick.AddListener(() =>
            {
                Showcase(3);
            });
            GHelp.GetEventEngine().Subscibe(this, WindowAsyncCmdID.HideShowCase, (byte)EM_NotifySourceType.NSTUI, 0, "");
        }
        private void OnDestroy()
        {
            GHelp.GetEventEngine().UnSubscibe(this, WindowAsyncCmdID.HideShowCase, (byte)EM_NotifySourceType.NSTUI, 0);
        }
        public override void Show()
        {
            base.Show();
            m_IsClick = true;
            gWindowSorting = Window_Sorting.LOW_LEVEL;
            GHelp.FireExecute(WindowAsyncCmdID.SHOWCASE_UI, (byte)EM_NotifySourceType.NSTUI, 0, "");
            switch (GHelp.GetTechnology())
            {
                case ArtsCrafts.MakingEntanta:
                    M_MakiEPanel.SetActive(true);
                    M_OrnamentsPanel.SetActive(false);
                    break;
                case ArtsCrafts.RuanTuoLuo:
                    M_MakiEPanel.SetActive(false);
                    M_OrnamentsPanel.SetActive(true);
                    GHelp.FireExecute(WindowAsyncCmdID.GET_TOOL, (byte)EM_NotifySourceType.NSTUI, 0, "");
                    break;
            }  
        }

        public void Showcase(int index)
        {
            switch (GHelp.GetTechnology())
            {
                case ArtsCrafts.MakingEntanta:
                    // MakingEntanta passes the 1-based index unchanged as the event payload.
                    GHelp.FireExecute(WindowAsyncCmdID.LOAD_MAKING_SHOW, (byte)EM_NotifySourceType.NSTUI, 0, index);
                    if (m_IsClick)
                    {
                        m_IsClick = false;
                        Hide(true);
                    }

                    break;
                case ArtsCrafts.RuanTuoLuo:
                    // The avatar index is zero-based: button 1 selects 0 and button 3 selects 2.
                    // It is set before SHOWER_AVATAR and LOAD_ORAMENTS_SHOW fire.
                    GHelp.SetAvatarIndex(index - 1);
                    GHelp.FireExecute(WindowAsyncCmdID.SHOWER_AVATAR, (byte)EM_NotifySourceType.NSTSystem, 0, "");
                    GHelp.FireExecute(WindowAsyncCmdID.LOAD_ORAMENTS_SHOW, (byte)EM_NotifySourceType.NSTUI, 0, "");
                    if (m_IsClick)
                    {
                        m_IsClick = false;
                        Hide(true);
                    }
                    // Runs on every RuanTuoLuo pick, even when m_IsClick was already cleared and
                    // the window stays as it is.
                    GHelp.ScoresWindow();
                    break;
            }  
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case WindowAsyncCmdID.HideShowCase:
                    {
                        // Unlike Showcase, this path hides without clearing m_IsClick, so the
                        // guard stays set.
                        if (m_IsClick) Hide(true);
                    }
                    break;
            }
        }
    }
}
