/*
 * Runs a quiz popup. init picks a question set, builds one SingleQuestion per entry in the scroll
 * view for the current language and turns answering on through GHelp.SetQuiz. Each option toggle
 * from SingleOption arrives as a QUEST_CURRENT_QUE event and is recorded per question. CheckQues
 * reveals the correct options and locks input, while SureEnd or the close button hide the window
 * and route onward by m_id, with SureEnd also scoring the recorded answers. A QUEST_INIT event
 * rebuilds the list and drops recorded choices; the subscriptions made in Awake are removed only
 * in OnDestroy.
 */
using GLib.Common;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
    public class QuestionWindow : UIWindow, IEventExecuteSink
    {
        public Button m_SetSureAnswer, m_SureEnd;
        public Button m_SetSureAnswer_E, m_SureEnd_E;
        public Button m_Close;
        public TMP_Text m_QueName;
        public Transform m_ContentC;
        public SingleQuestion m_SingleQuesC;
        public GameObject m_ScrollViewC;
        public Transform m_ContentE;
        public SingleQuestion m_SingleQuesE;
        public GameObject m_ScrollViewE;
        public GameObject m_Scores;
        public TMP_Text m_ScoresText;
        public Image m_Yuan;
        /// <summary>
        /// The set number passed to init; SureEnd, CloseUI and the QUEST_INIT rebuild all read it
        /// again, so it must stay as init left it.
        /// </summary>
        private int m_id = 0;
        private List<QuestionInfo> m_QuestionInfos;
        /// <summary>
        /// Question views now in the scroll view; each init or QUEST_INIT destroys and replaces
        /// them.
        /// </summary>
        private List<SingleQuestion> m_SingleQuestion;
        /// <summary>
        /// Set once answers have been checked, so a QUEST_INIT rebuild shows the answers again;
        /// init resets it.
        /// </summary>
        private bool m_isSureAnswer = false;
        /// <summary>
        /// Maps a question ID to the option IDs chosen for it, in the order they were selected; a
        /// question never touched has no entry and is not scored.
        /// </summary>
        private Dictionary<int, List<int>> m_QuestionAnswer;
        /// <summary>
        /// Refers to the list most recently created for a new question key, which is also that
        /// key's dictionary value.
        /// </summary>
        private List<int> m_Answes;
        private void Awake()
        {
            gWindowSorting = Window_Sorting.HIGH;
            m_SetSureAnswer.onClick.AddListener(CheckQues);
            m_SureEnd.onClick.AddListener(SureEnd);
            m_SetSureAnswer_E.onClick.AddListener(CheckQues);
            m_SureEnd_E.onClick.AddListener(SureEnd);
            m_Close.onClick.AddListener(CloseUI);
            // Both events are delivered to OnExecute; the matching UnSubscibe calls are in
            // OnDestroy.
            GlobalGame.Instance.EventEngine.Subscibe(this, ONLINE_EVENT.ONLINE_EVENT_QUEST_CURRENT_QUE, EVENT_SOURCE.EVENT_SOURCE_UI);
            GlobalGame.Instance.EventEngine.Subscibe(this, ONLINE_EVENT.ONLINE_EVENT_QUEST_INIT, EVENT_SOURCE.EVENT_SOURCE_UI);
        }
        public void init(int id)
        {
            // A fresh round starts unchecked, so a later QUEST_INIT does not reveal answers.
            m_isSureAnswer = false;
            GHelp.FireExecute(ONLINE_EVENT.ONLINE_EVENT_QUEST_PLAY_VIDEO, EVENT_SOURCE.EVENT_SOURCE_CLIENT, 0, null);
            Show();
            // Only a NORMAL task becomes Question; SureEnd and CloseUI later use this to choose
            // HelpCreate over ShowcaseWindow.
            if (GHelp.GetTaskType() == ISTaskType.NORMAL)
                GHelp.SetTaskType(ISTaskType.Question);
            // Views from an earlier round are destroyed before the lists are replaced, so
            // reopening does not stack questions.
            if (m_SingleQuestion != null)
            {
                foreach (var item in m_SingleQuestion)
                {
                    Destroy(item.gameObject);
                }
            }
            m_SingleQuestion = new List<SingleQuestion>();
            m_QuestionAnswer = new Dictionary<int, List<int>>();
            m_Answes = new List<int>();
            m_QuestionInfos = GlobalGame.Instance.SchemeCenter.GetQuestion().GetQuestionInfo();
            m_Scores.gameObject.SetActive(false);
            // Both views are hidden first, then only the one for the current language is shown;
            // any other language shows neither.
            m_ScrollViewC.SetActive(false);
            m_ScrollViewE.SetActive(false);
            switch (Singleton<LanguageData>.Instance.language)
            {
                case LanguageState.Chinese:
                    m_ScrollViewC.SetActive(true);
                    break;
                case LanguageState.English:
                    m_ScrollViewE.SetActive(true);
                    break;
            }
            switch (GHelp.GetTechnology())
            {
                case ArtsCrafts.TPEC:
                    // Set 1 loads every question except the last three, and set 2 loads from index
                    // 10 on. With 13 questions, set 1 gets indices 0 to 9 and set 2 gets 10 to 12;
                    // any other id loads nothing.
                    if (id == 1)
                    {
                        GHelp.FireExecute(ONLINE_EVENT.ONLINE_EVENT_QUEST_CHANGE_LANGUE, EVENT_SOURCE.EVENT_SOURCE_UI, 0, "");
                        for (int i = 0; i < m_QuestionInfos.Count - 3; i++)
                        {
                            LoadQuestion(m_QuestionInfos[i]);
                        }
                    }
                    else if (id == 2)
                    {
                        for (int i = 10; i < m_QuestionInfos.Count; i++)
                        {
                            LoadQuestion(m_QuestionInfos[i]);
                        }
                    }
                    break;
                case ArtsCrafts.Craft:
                    GHelp.FireExecute(ONLINE_EVENT.ONLINE_EVENT_QUEST_CHANGE_LANGUE, EVENT_SOURCE.EVENT_SOURCE_UI, 0, "");
                    foreach (QuestionInfo info in m_QuestionInfos)
                    {
                        LoadQuestion(info);
                    }
                    break;
            }
            m_id = id;
            // Answering is enabled last; SingleOption ignores clicks while this is false.
            GHelp.SetQuiz(true);
        }

        /// <summary>
        /// Show sends MUSIC_CONTROL with false and Hide sends it with true, so each opening is
        /// paired with a closing event; the title is refreshed on every Show.
        /// </summary>
        public override void Show()
        {
            base.Show();
            GHelp.FireExecute(ONLINE_EVENT.ONLINE_EVENT_MUSIC_CONTROL, EVENT_SOURCE.EVENT_SOURCE_CLIENT, 0, false);
            ChangeLangue();
        }
        /// <summary>
        /// Instantiates the template for the current language under its content transform and keeps
        /// the copy in m_SingleQuestion for later checks and cleanup.
        /// </summary>
        public void LoadQuestion(QuestionInfo question)
        {
            SingleQuestion quesfand = null;
            switch (Singleton<LanguageData>.Instance.language)
            {
                case LanguageState.Chinese:
                    quesfand = Instantiate(m_SingleQuesC, m_ContentC);
                    break;
                case LanguageState.English:
                    quesfand = Instantiate(m_SingleQuesE, m_ContentE);
                    break;
            }
            quesfand.Init(question);
            quesfand.gameObject.SetActive(true);
            m_SingleQuestion.Add(quesfand);
        }
        /// <summary>
        /// Turns answering off so options no longer toggle, then has every question mark its
        /// correct options.
        /// </summary>
        private void CheckQues()
        {
            GHelp.SetQuiz(false);
            foreach (SingleQuestion ques in m_SingleQuestion)
            {
                ques.Check();
            }
            if (!m_isSureAnswer)
            {
                m_isSureAnswer = true;
            }
        }
        /// <summary>
        /// Leaves the quiz the same way CloseUI does, then scores the recorded answers.
        /// </summary>
        private void SureEnd()
        {
            Hide();
            GHelp.SetQuiz(false);
            if (m_id == 1)
            {
                if (GHelp.GetTaskType() == ISTaskType.Question)
                {
                    GHelp.HelpCreate();
                }
                else
                {
                    GHelp.ShowcaseWindow();
                }
            }
            else
            {
                GHelp.FireExecute(ONLINE_EVENT.ONLINE_EVENT_CHANGE_SCENE, EVENT_SOURCE.EVENT_SOURCE_CLIENT, 0, "");
            }

            bool isSure = true;
            int questionCount = 0;
            // Example: answer "12;14" is matched by choices [12,14] but not by [14,12] or [12]; a
            // list emptied by deselection also fails.
            foreach (KeyValuePair<int, List<int>> ques in m_QuestionAnswer)
            {
                isSure = true;
                // Question IDs are used as 1-based positions in m_QuestionInfos, so ID 3 reads the
                // answer of entry 2.
                string[] answerString = m_QuestionInfos[ques.Key - 1].QuestionAnswer.Split(';');
                if (ques.Value.Count == 0 || ques.Value.Count != answerString.Length)
                {
                    isSure = false;
                }
                // Chosen options are compared with the answer list position by position, so the
                // order of selection matters. A choice count that differs from the answer list
                // counts as wrong.
                for (int i = 0; i < ques.Value.Count && i < answerString.Length; i++)
                {
                    if (ques.Value[i].ToString() != answerString[i])
                    {
                        isSure = false;
                    }
                    // With a single answer only the first choice is compared; the count check
                    // above already requires exactly one.
                    if (answerString.Length == 1)
                    {
                        break;
                    }
                }
                if (isSure)
                {
                    questionCount++;
                }
            }
            // Each fully correct question is worth 2 points, so three correct questions add 6.
            int Scores = questionCount * 2;
            GHelp.AddScores(Scores);

        }
        private void OpenUI()
        {
            GHelp.MakingWindowCreate();
        }
        public override void Hide(bool destory = false)
        {
            base.Hide(destory);
            GHelp.FireExecute(ONLINE_EVENT.ONLINE_EVENT_MUSIC_CONTROL, EVENT_SOURCE.EVENT_SOURCE_CLIENT, 0, true);
        }
        /// <summary>
        /// Leaves without scoring: set 1 goes on to HelpCreate or ShowcaseWindow by task type, and
        /// any other set fires CHANGE_SCENE.
        /// </summary>
        private void CloseUI()
        {
            Hide();
            if (m_id == 1)
            {
                if (GHelp.GetTaskType() == ISTaskType.Question)
                {
                    GHelp.HelpCreate();
                }
                else
                {
                    GHelp.ShowcaseWindow();
                }
            }
            else
            {
                GHelp.FireExecute(ONLINE_EVENT.ONLINE_EVENT_CHANGE_SCENE, EVENT_SOURCE.EVENT_SOURCE_CLIENT, 0, "");
            }
        }
        /// <summary>
        /// Matches the subscriptions made in Awake so the event engine stops calling this window.
        /// </summary>
        private void OnDestroy()
        {
            GlobalGame.Instance.EventEngine.UnSubscibe(this, ONLINE_EVENT.ONLINE_EVENT_QUEST_CURRENT_QUE, EVENT_SOURCE.EVENT_SOURCE_UI);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, ONLINE_EVENT.ONLINE_EVENT_QUEST_INIT, EVENT_SOURCE.EVENT_SOURCE_UI);
            if (m_QuestionAnswer != null)
                m_QuestionAnswer.Clear();
            if (m_Answes != null)
                m_Answes.Clear();
        }

        /// <summary>
        /// Option events come from SingleOption clicks and sibling resets; QUEST_INIT rebuilds the
        /// questions in the current language.
        /// </summary>
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case ONLINE_EVENT.ONLINE_EVENT_QUEST_CURRENT_QUE:
                    QuetionItem quetion = pContext as QuetionItem;
                    // A selection appends the option ID and creates the list on the first choice
                    // for that question.
                    if (quetion.isAdd)
                    {
                        if (m_QuestionAnswer.ContainsKey(quetion.questionID))
                        {
                            m_QuestionAnswer[quetion.questionID].Add(quetion.OptionId);
                        }
                        else
                        {
                            m_Answes = new List<int>();
                            m_Answes.Add(quetion.OptionId);
                            m_QuestionAnswer.Add(quetion.questionID, m_Answes);
                        }
                    }
                    else
                    {
                        // A deselection removes the first matching ID. A removal for an unrecorded
                        // question or option, such as SetBtnStutes sends for unselected siblings,
                        // is ignored.
                        if (m_QuestionAnswer.ContainsKey(quetion.questionID))
                        {
                            if (m_QuestionAnswer[quetion.questionID].Contains(quetion.OptionId))
                            {
                                m_QuestionAnswer[quetion.questionID].Remove(quetion.OptionId);
                            }
                        }

                    }
                    break;
                case ONLINE_EVENT.ONLINE_EVENT_QUEST_INIT:
                    {
                        m_ScrollViewC.SetActive(false);
                        m_ScrollViewE.SetActive(false);
                        // All recorded choices are dropped, since the rebuilt views start
                        // unselected.
                        m_QuestionAnswer.Clear();
                        m_Answes.Clear();
                        foreach (var item in m_SingleQuestion)
                        {
                            Destroy(item.gameObject);
                        }
                        m_SingleQuestion.Clear();
                        switch (Singleton<LanguageData>.Instance.language)
                        {
                            case LanguageState.Chinese:
                                m_ScrollViewC.SetActive(true);
                                break;
                            case LanguageState.English:
                                m_ScrollViewE.SetActive(true);
                                break;
                        }
                        switch (GHelp.GetTechnology())
                        {
                            case ArtsCrafts.TPEC:
                                // Uses the same set ranges as init, read from m_id, but without
                                // firing the language event.
                                if (m_id == 1)
                                {
                                    for (int i = 0; i < m_QuestionInfos.Count - 3; i++)
                                    {
                                        LoadQuestion(m_QuestionInfos[i]);
                                    }
                                }
                                else if (m_id == 2)
                                {
                                    for (int i = 10; i < m_QuestionInfos.Count; i++)
                                    {
                                        LoadQuestion(m_QuestionInfos[i]);
                                    }
                                }
                                break;
                            case ArtsCrafts.Craft:
                                foreach (QuestionInfo info in m_QuestionInfos)
                                {
                                    LoadQuestion(info);
                                }
                                break;
                        }
                        ChangeLangue();
                        // Answers that were already revealed are shown again on the new views, and
                        // this also keeps answering turned off.
                        if (m_isSureAnswer)
                        {
                            CheckQues();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets the title from a language entry picked by technology, in the current language;
        /// other languages or technologies leave the title as it was.
        /// </summary>
        public void ChangeLangue()
        {
            switch (Singleton<LanguageData>.Instance.GetLanguageState())
            {
                case LanguageState.Chinese:
                    switch (GHelp.GetTechnology())
                    {
                        case ArtsCrafts.TPEC:
                            m_QueName.text = GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(1016).Chinese;
                            break;
                        case ArtsCrafts.Craft:
                            m_QueName.text = GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(2016).Chinese;
                            break;
                    }
                    break;
                case LanguageState.English:
                    switch (GHelp.GetTechnology())
                    {
                        case ArtsCrafts.TPEC:
                            m_QueName.text = GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(1016).English;
                            break;
                        case ArtsCrafts.Craft:
                            m_QueName.text = GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(2016).English;
                            break;
                    }
                    break;
            }
        }
    }
}
