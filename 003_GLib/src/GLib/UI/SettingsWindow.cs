/*
 * Settings panel for background music volume, sound-tip audio and interface language. Awake wires
 * the slider and buttons, puts the window on SUPPERTOP_LEVEL and subscribes to SET_MUSIC. Show
 * reapplies the stored music volume and opens m_Panel, while ClickClose only closes m_Panel.
 * ClickCTOE switches LanguageData and fires LangueChange so other windows, such as ScoresWindow,
 * refresh their text.
 */
using UnityEngine;
using GLib.Common;
using UnityEngine.UI;
using TMPro;

namespace GLib.UI
{
    public class SettingsWindow : UIWindow,IEventExecuteSink,IEventSink
    {

        public int m_AudioID = 0;
        public GameObject m_Panel;
        private float m_MusicValue = 0;
        public Slider m_BGMusic;
        public Button m_TipsMusicBtn;
        public Button m_CTOEBtn;
        public Button m_CloseBtn; 

        public GameObject m_En;
        public GameObject m_Chinese;
        public TMP_Text ValueText;
        public GameObject m_TisMusicOFF;
        public GameObject m_TisMusicON;
        void Awake()
        {
            m_TipsMusicBtn.onClick.AddListener(SetTipsMusic);
            m_CTOEBtn.onClick.AddListener(ClickCTOE);
            m_BGMusic.onValueChanged.AddListener(SetBGMusicValue);
            m_CloseBtn.onClick.AddListener(ClickClose);
            this.gWindowSorting = Window_Sorting.SUPPERTOP_LEVEL;  
            GlobalGame.Instance.EventEngine.Subscibe(this, WindowAsyncCmdID.SET_MUSIC, (byte)EM_NotifySourceType.NSTSystem, 0, "");  
        }

        public void OnDestroy()
        {
            GlobalGame.Instance.EventEngine.UnSubscibe(this, WindowAsyncCmdID.SET_MUSIC, (byte)EM_NotifySourceType.NSTSystem, 0); 
        }

        public override void Show()
        {
            base.Show();
            SetBGMusicValue(GHelp.GetBGMusicValue());
            m_Panel.SetActive(true);
        }
        
        void SetBGMusicValue(float value)
        {
            GHelp.SetBGMusicValue(value);
            // The percentage is truncated, not rounded, so 0.756 shows "75%". The value is both
            // stored through GHelp.SetBGMusicValue and applied to the music channel, which lets
            // Show restore it from the stored value.
            ValueText.text = ((int)(value*100)).ToString()+"%";
           GHelp.SetMusicVolume(AudioTagClass.AudioMusic, value, -1);
            
        }
        void SetTipsMusic()
        {

            // The on/off state is read from which icon is visible, so the icons must match the
            // audio state when the window first opens. If OFF is visible, the next click enables
            // sound.
            if (m_TisMusicOFF.activeSelf)
            {
                m_TisMusicOFF.SetActive(false);
                m_TisMusicON.SetActive(true);
                GHelp.SetAudioState(AudioTagClass.AudioSound, true);
            }
            else
            {
                m_TisMusicOFF.SetActive(true);
                m_TisMusicON.SetActive(false);
                GHelp.SetAudioState(AudioTagClass.AudioSound, false);
            }
        }
        public void ClickClose()
        {
            m_Panel.SetActive(false);
        }

        public void ClickCTOE()
        {
            // The language is taken from which flag is visible, so the flags must match the
            // LanguageData state when the window opens.
            if (m_Chinese.active)
            {
                m_Chinese.SetActive(false);
                m_En.SetActive(true);
                Singleton<LanguageData>.Instance.SetLanguageState(LanguageState.English);
            }
            else
            {
                m_Chinese.SetActive(true);
                m_En.SetActive(false);
                Singleton<LanguageData>.Instance.SetLanguageState(LanguageState.Chinese);
            }
            // Fired after the state change so that handlers read the new language.
            GHelp.FireExecute(WindowAsyncCmdID.LangueChange, (byte)EM_NotifySourceType.NSTUI, 0, "");
        }

        public void LoadSprite(string tempath)
        {
            // A name such as "Btn" becomes "UI/MakingWindowUI/Chinese/Btn", so the path is always
            // under the Chinese folder.
            tempath = "UI/MakingWindowUI/Chinese/" + tempath;
            GResources.LoadAsync<Sprite>(tempath, (path, asset) =>
            {
            }, RunnablePriority.Important);
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case WindowAsyncCmdID.SET_MUSIC:
                    {
                        // The context is unboxed to int, so a SET_MUSIC payload of any other type
                        // throws InvalidCastException here.
                        m_AudioID = (int)pContext;
                    }
                    break;
            }
        }
    }
}
