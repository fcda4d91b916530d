/*
 * One quiz question view. Init sets the number and text from a language entry, then creates a
 * SingleOption for each option ID and marks those listed in the answer. Options report selections
 * back through ChangeClickBtn, which clears the others on single-answer questions, and Check asks
 * each option to show whether it is correct.
 */
using GLib.Common;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
namespace GLib.UI
{
    public class SingleQuestion : MonoBehaviour
    {
        public GameObject NumImage;
        public QuestionInfo m_SelfQues;
        public TMP_Text m_QuestionDec;
        public TMP_Text m_QuestionNum;
        public GameObject m_AnswerShow;
        public TMP_Text m_QuestionAnswer;
        public SingleOption m_SingleOption;
        public Transform m_Content;
        /// <summary>
        /// Option views in creation order; ChangeClickBtn treats positions here as option indexes.
        /// </summary>
        private List<SingleOption> m_SingleQuestion;
        /// <summary>
        /// Collects the letters of the correct options, for example "AC"; it starts null and Init
        /// does not reset it.
        /// </summary>
        private string AnswerText;
        //语言排版部分 两种语言 2020年7月7日
        public void Init(QuestionInfo info)
        {
            NumImage.SetActive(true);
            m_SelfQues = info;
            m_SingleQuestion = new List<SingleOption>();
            int lanIdA = -1;
            // A description that is not an integer is shown as literal text.
            if (!int.TryParse(info.QuestionDescription, out lanIdA))
                lanIdA = -1;
            if (lanIdA != -1)
            {
                var lang = GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(lanIdA);
                switch (Singleton<LanguageData>.Instance.language)
                {
                    case LanguageState.Chinese:
                        m_QuestionDec.text = lang.Chinese.Replace("。", ".");
                        // Localised text has the form "number.text" after 。 is turned into
                        // '.'; only the first dot separates, and text with no dot is shown whole.
                        string[] ChinString = m_QuestionDec.text.Split(new char[] { '.' }, 2);
                        if (ChinString.Length > 1)
                        {
                            m_QuestionNum.text = ChinString[0];
                            m_QuestionDec.text = ChinString[1];
                        }
                        break;
                    case LanguageState.English:
                        m_QuestionDec.text = lang.English.Replace("。", ".");
                        string[] EngString = m_QuestionDec.text.Split(new char[] { '.' }, 2);
                        if (EngString.Length > 1)
                        {
                            m_QuestionNum.text = EngString[0];
                            m_QuestionDec.text = EngString[1];
                        }
                        break;
                }
            }
            else
            {
                m_QuestionDec.text = info.QuestionDescription;
            }
            m_AnswerShow.SetActive(false);
            // Options and answers are both option IDs separated by ';'. Example: options
            // "11;12;13" with answer "12" marks index 1 correct and adds "B" to AnswerText.
            if (!string.IsNullOrEmpty(info.QuestionOption))
            {
                string[] options = info.QuestionOption.Split(';');
                string[] answers = info.QuestionAnswer.Split(';');
                for (int i = 0; i < options.Length; i++)
                {
                    bool isSure = false;
                    for (int j = 0; j < answers.Length; j++)
                    {
                        if (answers[j] == options[i])
                        {
                            AnswerText += GetTitle(i);
                            isSure = true;
                        }
                    }
                    // Each option entry must be an integer, since int.Parse throws otherwise; an
                    // ID with no option record is skipped and gets no view.
                    Option op = GlobalGame.Instance.SchemeCenter.GetOption().GetOption(int.Parse(options[i]));
                    if (op == null)
                    {
                        continue;
                    }
                    LoadQuestion(op, isSure, info.QuestionID, i);
                }
            }

        }
        public void LoadQuestion(Option option, bool isSure, int questionID, int index)
        {
            // The view is wired to ChangeClickBtn so selecting it can clear its siblings.
            SingleOption quesfand = Instantiate(m_SingleOption, m_Content);
            quesfand.Init(option, isSure, questionID, index);
            quesfand.gameObject.SetActive(true);
            quesfand.Click = ChangeClickBtn;
            m_SingleQuestion.Add(quesfand);
        }
        private void ChangeClickBtn(int index)
        {
            // A question with several answers keeps every choice.
            if (m_SelfQues.QuestionAnswer.Contains(";"))
            {
                return;
            }
            // Every other option is deselected by position, and each one sends a removal event.
            for (int i = 0; i < m_SingleQuestion.Count; i++)
            {
                if (i != index)
                {
                    m_SingleQuestion[i].SetBtnStutes();
                }
            }
        }
        /// <summary>
        /// Only reveals the correct options; QuestionWindow scores the recorded choices.
        /// </summary>
        public void Check()
        {
            for (int i = 0; i < m_SingleQuestion.Count; i++)
            {
                m_SingleQuestion[i].ShouAnswer();
            }
        }
        /// <summary>
        /// Maps option positions 0 to 4 to the letters A to E; any other position gives an empty
        /// string.
        /// </summary>
        public string GetTitle(int i)
        {
            string s = "";
            switch (i)
            {
                case 0:
                    s = "A";
                    break;
                case 1:
                    s = "B";
                    break;
                case 2:
                    s = "C";
                    break;
                case 3:
                    s = "D";
                    break;
                case 4:
                    s = "E";
                    break;
            }
            return s;
        }
    }
}
