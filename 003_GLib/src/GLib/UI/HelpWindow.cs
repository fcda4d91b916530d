/*
 * Shows one of two help pages, Chinese or English, and its return button leaves help in a way that
 * depends on the current technology mode. Awake hooks up the return button and subscribes to the
 * language-change event, and OnDestroy undoes both. Show and every language-change event go
 * through SetHelpUI, so the visible page follows LanguageData whether the language was set before
 * opening or changes while open. On return, Bright mode hands window creation to a camera call,
 * while Single mode fires several events and creates the windows directly.
 */
using GLib.Common;
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
    public class HelpWindow : UIWindow, IEventExecuteSink
    {
        public Button m_ReturnButton;

        public GameObject m_Help_C;
        public GameObject m_Help_E;

        private bool m_IsChinese;

        private void Awake()
        {
            // This listener is removed in OnDestroy with the same method, so the button holds no
            // handler after destruction.
            m_ReturnButton.onClick.AddListener(ClickReturnButton);
            // OnDestroy unsubscribes with the same event id, source type and id 0. The
            // subscription must stay matched with that call.
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)EGameEvent.EVENT_CLICK_MT_GAMECONFIGXING_STORE_LANGUAGE_CHANGERC, (byte)GameMessageSource.SMS_UI, 0, "");
        }

        void Start()
        {
        }

        public override void Show()
        {
            base.Show();
            // SetHelpUI runs after base.Show, so the page picks up the language current at open
            // time.
            SetHelpUI();
        }

        public void ClickReturnButton()
        {
            // Only Bright and Single are handled. For any other technology value the click does
            // nothing and the window stays open.
            switch(GHelp.GetTechnology())
            {
                case ArtsCrafts.Bright:
                    ToolShowStatues.Instance.SetToolShowState((ToolShowStatue)EToolShowState.AllClose);
                    // In Bright mode, creating the making and XingQing windows is passed to
                    // SetCamera as a callback instead of being called here. Hide still runs right
                    // after the call.
                    GHelp.SetCamera(1, 1, true, () =>
                    {
                        GHelp.MakingWindowCreate();
                        GHelp.XingQingCreate();
                    }, 5.0f);
                    Hide(false);
                    break;
                case ArtsCrafts.Single:
                    // Single mode has no camera step. It fires these events in order, hides
                    // itself, and then creates the windows directly.
                    GHelp.FireExecute((ushort)EGameEvent.EVENT_HELPSINGLE, (byte)GameConfigXingQingStore.DressController, 0, true);
                    ToolShowStatues.Instance.SetToolShowState((ToolShowStatue)EToolShowState.AllClose);
                    Hide(false);
                    GHelp.FireExecute((ushort)EGameEvent.EVENT_CLICK_MT_GAMECONFIGXING_GUI_TOOLTYPE_CLOSEBTN, (byte)GameMessageSource.SMS_UI, 0, false);
                    GHelp.FireExecute((ushort)EGameEvent.EVENT_CLICK_MT_GAMECONFIGXING_STORE_MOTHODMENU, (byte)GameMessageSource.SMS_UI, 0, "");
                    GHelp.MakingWindowCreate();
                    GHelp.XingQingCreate();
                    break;

            }

        }

        private void OnDestroy()
        {
            m_ReturnButton.onClick.RemoveListener(ClickReturnButton);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)EGameEvent.EVENT_CLICK_MT_GAMECONFIGXING_STORE_LANGUAGE_CHANGERC, (byte)GameMessageSource.SMS_UI, 0);
        }


        #region  关于帮助
        /// <summary>
        /// The only event handled is the language change. Any other id is ignored.
        /// </summary>
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case (ushort)EGameEvent.EVENT_CLICK_MT_GAMECONFIGXING_STORE_LANGUAGE_CHANGERC:
                    SetHelpUI();
                    break;
            }
        }

        /// <summary>
        /// none and unknown states leave both pages as they were, so neither may be shown
        /// before a language is chosen.
        /// </summary>
        public void SetHelpUI()
        {
            switch (LanguageData.Instance.GetLanguageState())
            {
                case LanguageState.none:
                    break;
                case LanguageState.Chinese:
                    m_Help_C.SetActive(true);
                    m_Help_E.SetActive(false);
                    break;
                case LanguageState.English:
                    m_Help_C.SetActive(false);
                    m_Help_E.SetActive(true);
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
