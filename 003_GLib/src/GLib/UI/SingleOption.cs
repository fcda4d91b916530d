/*
 * One answer option button. Init fills its text and records whether it is a correct answer, and
 * clicks toggle its selection while the quiz is on, reporting each change as a QUEST_CURRENT_QUE
 * event. ShouAnswer highlights it green when it is correct.
 */
using GLib.Common;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
namespace GLib.UI
{
    public class SingleOption : MonoBehaviour
    {
        public Button m_ClickBtn;
        public TMP_Text m_OptionDec;
        public Image ChooseIm;
        /// <summary>
        /// True when this option is one of its question's answers.
        /// </summary>
        private bool m_IsSure;
        /// <summary>
        /// Current selection state, mirrored by ChooseIm.
        /// </summary>
        private bool m_Click;
        private int m_QuestionID;
        private Option m_Option;
        private int SelfIndex;
        /// <summary>
        /// Set by SingleQuestion; it receives SelfIndex when this option becomes selected.
        /// </summary>
        public System.Action<int> Click;
        public void Init(Common.Option question, bool isSure, int questionID,int index)
        {
            m_Click = false;
            ChooseIm.gameObject.SetActive(false);
            m_ClickBtn.onClick.AddListener(OnClick);
            SelfIndex = index;
            int LanguageId = -1;
            int.TryParse(question.OptionDec, out LanguageId);
            // With a real question ID the description is read as a language ID and shown in the
            // current language; with -1 it is shown as literal text. In both cases the full-width
            // period is replaced by '.'.
            if (questionID!=-1)
            {
                var lang = GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(LanguageId);
                switch (Singleton<LanguageData>.Instance.language)
                {
                    case LanguageState.Chinese:
                        m_OptionDec.text = lang.Chinese.Replace("。", ".");
                        break;
                    case LanguageState.English:
                        m_OptionDec.text = lang.English.Replace("。", ".");
                        break;
                }
            }
            else
            {
                m_OptionDec.text = question.OptionDec.Replace("。", ".");
            }
            m_IsSure = isSure;
            m_QuestionID = questionID;
            m_Option = question;
        }
        private void OnClick()
        {
            // Clicks do nothing while the quiz is off, as CheckQues and SureEnd leave it.
            if (!GHelp.GetQuiz()) return;
            // Only a newly selected option calls Click, which clears the sibling options so one
            // choice stays per single-answer question.
            m_Click = !m_Click;
            ChooseIm.gameObject.SetActive(m_Click);
            if (m_Click)
            {
                Click?.Invoke(SelfIndex);
            }
            // Each toggle reports add or remove so QuestionWindow keeps the chosen option list in
            // step.
            QuetionItem item = new QuetionItem();
            item.questionID = m_QuestionID;
            item.OptionId = m_Option.OptionId;
            item.isAdd = m_Click;
            GHelp.FireExecute(ONLINE_EVENT.ONLINE_EVENT_QUEST_CURRENT_QUE, EVENT_SOURCE.EVENT_SOURCE_UI, 0, item);
        }
        /// <summary>
        /// Deselects without calling Click, so clearing siblings cannot cascade; the removal event
        /// is sent even when the option was not selected.
        /// </summary>
        public void SetBtnStutes()
        {
            m_Click = false;
            ChooseIm.gameObject.SetActive(false);
            QuetionItem item = new QuetionItem();
            item.questionID = m_QuestionID;
            item.OptionId = m_Option.OptionId;
            item.isAdd = m_Click;
            GHelp.FireExecute(ONLINE_EVENT.ONLINE_EVENT_QUEST_CURRENT_QUE, EVENT_SOURCE.EVENT_SOURCE_UI, 0, item);
        }
        /// <summary>
        /// Only correct options change, becoming visible and green; a wrongly chosen option keeps
        /// its plain selection mark.
        /// </summary>
        public void ShouAnswer()
        {
            if (m_IsSure)
            {
                ChooseIm.gameObject.SetActive(m_IsSure);
                ChooseIm.color = Color.green;
            }
        }
    }
}
