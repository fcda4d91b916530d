/*
 * Displays the player's total score as a number and as a fill amount, with a caption that follows
 * the language setting. Awake subscribes to LangueChange from NSTUI, the source SettingsWindow
 * uses when it fires that event. Show computes the score and applies the caption, and OnExecute
 * reapplies the caption on each language change. OnDestroy unsubscribes and hides the window.
 */
using UnityEngine;
using UnityEngine.UI;
using GLib.Common;
using TMPro;

namespace GLib.UI
{
    public class ScoresWindow : UIWindow,IEventExecuteSink,IEventSink
    {
        public Image m_Yuan;
        public TMP_Text m_ScoresText;
        public TMP_Text m_UIText;
        void Awake()
        {
            // Subscribed once in Awake and removed in OnDestroy, so language changes are received
            // for the whole lifetime of the object.
            GlobalGame.Instance.EventEngine.Subscibe(this, WindowAsyncCmdID.LangueChange, (byte)EM_NotifySourceType.NSTUI, 0, "");
        }
        public override void Show()
        {
            base.Show();
            gWindowSorting = Window_Sorting.LOW_LEVEL;
            SetScores();
            ChangeLangue();
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case WindowAsyncCmdID.LangueChange:
                    {
                        ChangeLangue();
                    }
                    break;
            }   
        }

        void SetScores()
        {

            float temNumber = 0;
            Debug.Log(GHelp.GetTaskScores().Count);
            foreach (var item in GHelp.GetTaskScores())
            {
                Debug.Log(item.Key.ToString() + "-------" + item.Value.ToString());
                temNumber += item.Value;
            }
            // The total is GHelp.GetScores plus the sum of all task score values, read fresh on
            // each Show. For example, base 40 with tasks 20 and 15 gives 75, a fill of 0.75 and
            // the text "75". Image.fillAmount is clamped to 0..1, so totals of 100 or more show a
            // full fill.
            m_Yuan.fillAmount = (GHelp.GetScores() + temNumber) * 0.01f;
            m_ScoresText.text = (GHelp.GetScores() + temNumber).ToString();
        }

        void OnDestroy()
        {
            GlobalGame.Instance.EventEngine.UnSubscibe(this, WindowAsyncCmdID.LangueChange, (byte)EM_NotifySourceType.NSTUI, 0);
            Hide(true);
        }

        public void ChangeLangue()
        {
            switch (Singleton<LanguageData>.Instance.GetLanguageState())
            {
                case LanguageState.Chinese:
                    {
                        // Font size depends on language: 40 for Chinese and 30 for English. The
                        // caption comes from entry 1013 or 2013 by technique. An unmatched
                        // language or technique leaves text and size unchanged.
                        m_UIText.fontSize = 40;
                        switch (GHelp.GetTechnology())
                        {
                            case ArtsCrafts.MakingEntanta:
                                {
                                    m_UIText.text = GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(1013).Chinese;
                                }
                                break;
                            case ArtsCrafts.RuanTuoLuo:
                                {
                                    m_UIText.text = GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(2013).Chinese;
                                }
                                break;
                        }
                    }
                    break;

                case LanguageState.English:
                    {
                        m_UIText.fontSize = 30;
                        switch (GHelp.GetTechnology())
                        {
                            case ArtsCrafts.MakingEntanta:
                                {
                                    m_UIText.text = GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(1013).English;
                                }
                                break;
                            case ArtsCrafts.RuanTuoLuo:
                                {
                                    m_UIText.text = GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(2013).English;
                                }
                                break;
                        }
                    }
                    break;
            }
        }
    }
}
