/*
 * Shows a single language button, either the Chinese or the English copy to match the current
 * language. Clicking either copy opens the settings window through the show-window event. Awake
 * subscribes to the language-change event, puts the window in the Tips sorting group, wires both
 * buttons and sets their initial visibility. Each later language change reruns GetStartLanguage,
 * and OnDestroy removes the subscription and the listeners.
 */
using GLib;
using GLib.Common;
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
    public class TranslateWindow : UIWindow, IEventExecuteSink
    {
        public Button m_Set_C;
        public Button m_Set_E;
        private bool m_IsChinese;



        private void Awake()

        {
            // This subscription is paired with the UnSubscibe in OnDestroy, using the same event
            // id, source type and id 0.
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)EGameEvent.EVENT_CLICK_MT_GAMECONFIGXING_STORE_LANGUAGE_CHANGERC, (byte)GameMessageSource.SMS_UI, 0, "");
            // The Tips value places this window in that sorting group of the UI.
            gWindowSorting = GLib.Common.Window_Sorting.Tips;
            m_Set_C.onClick.AddListener(Translate);
            m_Set_E.onClick.AddListener(Translate);
            // Calling this here makes the buttons match the language at creation. Later changes
            // arrive through OnExecute.
            GetStartLanguage();
        }

        void Start()
        {

        }

        /// <summary>
        /// Shows the button for the current language; none and unknown states change nothing.
        /// </summary>
        public void GetStartLanguage()
        {
            switch (LanguageData.Instance.GetLanguageState())
            {
                case LanguageState.none:
                    break;
                case LanguageState.Chinese:
                    m_Set_C.gameObject.SetActive(true);
                    m_Set_E.gameObject.SetActive(false);
                    break;
                case LanguageState.English:
                    m_Set_C.gameObject.SetActive(false);
                    m_Set_E.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Does not change the language itself; it asks for the settings window (where the language
        /// changes) through the show-window event, and the buttons redraw when the change event comes
        /// back.
        /// </summary>
        public void Translate()
        {
            cmd_SettingsWindow cmd = new cmd_SettingsWindow();
            // The command carries the SettingsWindow model and the CreateCommmand state. It
            // travels as the context object of the show-window event.
            cmd.wModel = WindowModel.SettingsWindow;
            cmd.aCommandState = AsyncCommandState.CreateCommmand;
            GHelp.FireExecute((ushort)EGameEvent.EVENT_CMD_MT_GAMECONFIGXING_GUI_SHOWWINDOW, (byte)GameMessageSource.SMS_UI, 0, cmd);
        }

        /// <summary>
        /// Only the language-change event is handled. Other ids do nothing.
        /// </summary>
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case (ushort)EGameEvent.EVENT_CLICK_MT_GAMECONFIGXING_STORE_LANGUAGE_CHANGERC:
                    GetStartLanguage();
                    break;
            }
        }

        private void OnDestroy()
        {
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)EGameEvent.EVENT_CLICK_MT_GAMECONFIGXING_STORE_LANGUAGE_CHANGERC, (byte)GameMessageSource.SMS_UI, 0);
            // These removals match the two AddListener calls in Awake.
            m_Set_C.onClick.RemoveListener(Translate);
            m_Set_E.onClick.RemoveListener(Translate);
        }
    }
}
