/*
 * Shows an assistant-NPC tip panel driven by three subscribed events. Event 29120 with a task
 * whose AssistantNPCID is not "0" looks up the NPC definition and shows its text. A null task or
 * id "0" stops task audio and hides the panel. Event 29088 replays the current NPC's text, but
 * only while the panel is visible, and 29122 stops audio and hides the panel. SetInfo picks text
 * for the current language and either reveals it one character every 0.1 s (Kind 1) or shows it at
 * once (Kind 2). It plays the NPC's audio after a short delay and fires events 29121 and 29084
 * with the audio id and animation name.
 */
using System.Collections;
using GLib.Common;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


namespace GLib.UI
{
    public class TipsShow : MonoBehaviour, IEventExecuteSink
    {
        public GameObject m_TipGame;
        public TMP_Text m_TipsText;
        public Button m_Close_But;
        private TaskInfo m_OperateInfo;
        private string m_talk2;
        private char[] m_talks;
        private AssistantNpcDef m_AssistantNpcDef;
        public void Awake()
        {
            m_AudioID = 0;
            m_Close_But.onClick.AddListener(CloseUI);
            // Source types differ per event. OnDestroy removes each subscription with the matching
            // pair and also stops the last recorded audio.
            GlobalGame.Instance.EventEngine.Subscibe(this, 29088, 4, 0, "");
            GlobalGame.Instance.EventEngine.Subscibe(this, 29120, 2, 0, "");
            GlobalGame.Instance.EventEngine.Subscibe(this, 29122, 4, 0, "");
        }

        public void OnDestroy()
        {
            GlobalGame.Instance.EventEngine.UnSubscibe(this, 29088, 4, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, 29120, 2, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, 29122, 4, 0);
            GHelp.StopMusic(m_AudioID, AudioTagClass.AudioSound, 0);
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case 29120:
                    {
                        TaskInfo taskInfo = (TaskInfo)pContext;
                        if (taskInfo == null || taskInfo.AssistantNPCID == "0")
                        {
                            GHelp.StopMusic(m_AudioID, AudioTagClass.TaskAudio, 0);
                            m_AssistantNpcDef = null;
                            m_TipGame.SetActive(false);
                        }
                        else {
                            m_OperateInfo = taskInfo;
                            m_TipGame.SetActive(true);
                            gameObject.SetActive(true);
                            // int.Parse throws if AssistantNPCID is not numeric. A valid id that
                            // finds no definition leaves m_AssistantNpcDef null, and ReadyExecute
                            // logs it.
                            m_AssistantNpcDef = GlobalGame.Instance.SchemeCenter.GetAssistantNpcCenter().GetAssistantNpc(int.Parse(taskInfo.AssistantNPCID));
                            ReadyExecute();
                        }
                       
                        break;
                    }
                case 29088:
                    {
                        // The running reveal is stopped before a replay. If the panel is hidden,
                        // nothing more happens.
                        m_startTextEffect = false;
                        if (m_TipGame.activeSelf == false) break;
                        gameObject.SetActive(true);
                        m_TipsText.text = "";
                        ReadyExecute();
                        break;
                    }
                case 29122:
                    {
                        if (m_AudioID != 0)
                        {
                            GHelp.StopMusic(m_AudioID, AudioTagClass.TaskAudio, 0);
                        }
                        m_TipGame.SetActive(false);
                        break;
                    }
            }
        }

        void ReadyExecute()
        {
            if (m_AssistantNpcDef != null)
            {
                // A talk id of 0 shows nothing and logs nothing; only a missing definition is
                // logged.
                if (m_AssistantNpcDef.talk != 0)
                {
                    SetInfo();
                }
            }
            else
            {
                TRACE.ErrorLn("not find assistant npc id!");
            }
        }
        public void OnStart()
        {
            SetInfo();
        }

        public void SetInfo()
        {
            m_idx = 0;
            string value = "";
            LanguageInfo languageInfo = GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(m_AssistantNpcDef.talk);
            // A missing language entry is logged. The text, audio and both events are then all
            // skipped.
            if (languageInfo == null)
            {
                TRACE.ErrorLn("无对应文本信息：" + m_AssistantNpcDef.talk.ToString());
            }
            else
            {
                // Stops the previous clip so two NPC lines never play over each other.
                if (m_AudioID != 0)
                {
                    GHelp.StopMusic(m_AudioID, AudioTagClass.TaskAudio, 0);
                }
                // With none the value stays empty, and Kind 1 then shows no text.
                switch (Singleton<LanguageData>.Instance.language)
                {
                    case LanguageState.none:
                        break;
                    case LanguageState.Chinese:
                        value = languageInfo.Chinese;
                        m_TipsText.fontSize = 32;
                        break;
                    case LanguageState.English:
                        value = languageInfo.English;
                        m_TipsText.fontSize = 25;
                        break;
                }
                // Here the marker is forward-slash n, unlike the backslash-n handled in the
                // message box widget.
                value = value.Replace("/n", "\n");
                if (m_AssistantNpcDef.Kind == 1)
                {
                    m_talks = value.ToCharArray();
                    // The first character shows at once, and Update appends from index 1 on.
                    // Example: "Hi!" shows "H", then "i" after more than 0.1 s, then "!". After
                    // the last character the flag stays true, but nothing more is appended.
                    m_TipsText.text = m_talks.Length > 0 ? m_talks[m_idx].ToString() : "";
                    m_curTimer = 0;
                    m_startTextEffect = true;
                }
                else if (m_AssistantNpcDef.Kind == 2)
                {
                    m_TipsText.text = value;
                }
                // m_AudioID is updated only once PlayMusic22 starts the clip. A stop during the
                // 0.1 s delay still targets the previous id.
                if (m_AssistantNpcDef.AudioID != 0)
                {
                    StartCoroutine(PlayMusic22());
                }

                // Both events fire even when AudioID is 0, so listeners get the id either way.
                GHelp.FireExecute(29121, 2, 0, m_AssistantNpcDef.AudioID);
                GHelp.FireExecute(29084, 2, 0, m_AssistantNpcDef.NpcAnimName);
            }
        }

        void Update()
        {
            if (m_startTextEffect == true)
            {
                m_curTimer += Time.deltaTime;
                if (m_curTimer > m_timerInterval)
                {
                    m_curTimer = 0;
                    m_idx++;
                    if (m_idx < m_talks.Length)
                    {
                        m_TipsText.text += m_talks[m_idx].ToString();
                    }
                }
            }
        }

        void PlayAnim()
        {

        }

        IEnumerator PlayMusic22()
        {
            yield return new WaitForSeconds(0.1f);
            GHelp.PlayMusic(m_AssistantNpcDef.AudioID, AudioTagClass.AudioSound, AudioTagClass.TaskAudio, 1.0f, false, true);
            m_AudioID = m_AssistantNpcDef.AudioID;
        }

        /// <summary>
        /// Only hides the panel. Audio that is playing and the character reveal keep running.
        /// </summary>
        public void CloseUI()
        {
            m_TipGame.SetActive(false);
        }
        private int m_idx = 0;
        private float m_timerInterval = 0.1f;
        private float m_curTimer = 0;
        private bool m_startTextEffect = false;

        private int m_AudioID = 0;
    }
}
