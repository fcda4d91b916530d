/*
 * Shows an NPC dialogue window tied to a task. Event 29120 shows the window and stores the
 * TaskInfo from its context. The button fires event 29070 with that task's Id and then hides
 * itself. ReadyExecute shows the dialogue and hides the button. It starts a 10-second timer that
 * shows the button again, but only when RightAndWrongVoice is "1". A coroutine hides the dialogue
 * after 5 seconds.
 */
using GLib.Common;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
    public class NPCDialogueWindow : UIWindow, IEventExecuteSink, ITimerHandler
    {
        public GameObject m_Dialogue;
        public TMP_Text m_text;
        public Button m_Button;
        private char[] m_talks;
        private TaskInfo m_OperateInfo=null;
        

        public void Awake()
        {
            // The subscription uses the same event id and source type as the UnSubscibe call in
            // OnDestroy.
            GlobalGame.Instance.EventEngine.Subscibe(this, 29120, 2, 0, "");
            m_Button.onClick.AddListener(WanCheng);
        }

        public override void Show()
        {  
            base.Show();
        }

        public void Init()
        {

        }

        void ReadyExecute(int nexttalk)
        {
            m_Dialogue.SetActive(true);
            m_text.text = nexttalk.ToString();
            if (m_OperateInfo.RightAndWrongVoice == "1")
            {
                // Timer id 9 with a 10000 ms interval. OnTimer only shows the button again.
                GlobalGame.Instance.TimerManager.AddTimer(this, 9, 10000, "等待多久完成");
            }
            m_Button.gameObject.SetActive(false);
            StartCoroutine(GuanBiDuiHua());
        }

        private void OnTalk()
        {

        }

        public void OnTimer(TimerInfo ti)
        {
            m_Button.gameObject.SetActive(true);
        }

        IEnumerator GuanBiDuiHua()
        {
            yield return new WaitForSeconds(5f);
            m_Dialogue.SetActive(false);
        }

        private bool m_allowNext = false;
        IEnumerator NextFrame()
        {
            yield return new WaitForEndOfFrame();

            bool isNext = NextLogic();
        }

        bool NextLogic()
        {
            return false;
        }
        private int m_idx = 0;
        private float m_timerInterval = 0.1f;
        private float m_curTimer = 0.1f;
        private bool m_startTextEffect = false;

        private int m_NPCID = 0;
        public void OnDestroy()
        {
            GlobalGame.Instance.EventEngine.UnSubscibe(this, 29120, 2, 0);
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case 29120:
                    base.Show();
                    // The context is cast directly, so the sender must pass a TaskInfo.
                    TaskInfo taskInfo = (TaskInfo)pContext;
                    m_OperateInfo = taskInfo;
                    break;
            }
        }

        void Update()
        {
            
            if (m_startTextEffect == true)
            {
                m_curTimer += Time.deltaTime;
                // Appends one character of m_talks each time more than 0.1 s has built up,
                // starting from index 1.
                if (m_curTimer > m_timerInterval)
                {
                    m_curTimer = 0;
                    m_idx++;
                    if (m_idx < m_talks.Length)
                    {
                        m_text.text += m_talks[m_idx].ToString();
                    }
                }
            }
        }

        public void WanCheng()
        {
            // m_OperateInfo is set only by event 29120, so that event must arrive before this
            // button is pressed.
            GHelp.FireExecute(29070, 2, 0, m_OperateInfo.Id);
            m_Button.gameObject.SetActive(false);
        }

        private void DialogueEng()
        {

        }

    }
}
