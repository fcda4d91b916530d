using GLib.Common;
using GLib.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GLib.Tests.P003
{
    public class QuestionWindowTests
    {
        static SingleQuestion QuestionTemplate(Component parent)
        {
            SingleOption option = P003Ui.Build<SingleOption>(P003Ui.Child(parent, "Option"), o =>
            {
                o.m_ClickBtn = P003Ui.Child<Button>(o, "Click");
                o.m_OptionDec = P003Ui.Child<TextMeshProUGUI>(o, "Dec");
                o.ChooseIm = P003Ui.Child<Image>(o, "Choose");
            });
            SingleQuestion question = P003Ui.Build<SingleQuestion>(P003Ui.Child(parent, "Question"), q =>
            {
                q.NumImage = P003Ui.Child(q, "Num");
                q.m_QuestionDec = P003Ui.Child<TextMeshProUGUI>(q, "Dec");
                q.m_QuestionNum = P003Ui.Child<TextMeshProUGUI>(q, "No");
                q.m_AnswerShow = P003Ui.Child(q, "AnswerShow");
                q.m_QuestionAnswer = P003Ui.Child<TextMeshProUGUI>(q, "Answer");
                q.m_SingleOption = option;
                q.m_Content = P003Ui.Child(q, "Options").transform;
            });
            option.transform.SetParent(question.transform, false);
            option.gameObject.SetActive(false);
            question.gameObject.SetActive(false);
            return question;
        }

        /// <summary>
        /// Three questions, two answered with their right option and one with a wrong one: ending
        /// the quiz adds 2 points for each exactly right question.
        /// </summary>
        [Fact]
        public void EndingTheQuizAddsTwoPointsPerRightQuestion()
        {
            TestGame game = P003Ui.Install();
            GHelp.SetTechnology(ArtsCrafts.Craft);
            for (int q = 1; q <= 3; q++)
            {
                game.Tables.Questions.Add(new QuestionInfo { QuestionID = q, QuestionDescription = "Q" + q, QuestionOption = q + "1;" + q + "2", QuestionAnswer = q + "1" });
                for (int o = 1; o <= 2; o++)
                {
                    game.Tables.Options[q * 10 + o] = new Option { OptionId = q * 10 + o, OptionDec = "100" };
                }
            }
            game.Tables.Language[100] = new LanguageInfo { ID = 100, Chinese = "选项", English = "Option" };
            game.Tables.Language[2016] = new LanguageInfo { ID = 2016, Chinese = "问答", English = "Quiz" };
            QuestionWindow window = P003Ui.Build<QuestionWindow>(null, w =>
            {
                w.m_SetSureAnswer = P003Ui.Child<Button>(w, "Check");
                w.m_SureEnd = P003Ui.Child<Button>(w, "End");
                w.m_SetSureAnswer_E = P003Ui.Child<Button>(w, "CheckE");
                w.m_SureEnd_E = P003Ui.Child<Button>(w, "EndE");
                w.m_Close = P003Ui.Child<Button>(w, "Close");
                w.m_QueName = P003Ui.Child<TextMeshProUGUI>(w, "Name");
                w.m_ScrollViewC = P003Ui.Child(w, "ScrollC");
                w.m_ContentC = P003Ui.Child(w, "ContentC").transform;
                w.m_SingleQuesC = QuestionTemplate(w);
                w.m_ScrollViewE = P003Ui.Child(w, "ScrollE");
                w.m_ContentE = P003Ui.Child(w, "ContentE").transform;
                w.m_SingleQuesE = w.m_SingleQuesC;
                w.m_Scores = P003Ui.Child(w, "Scores");
                w.m_ScoresText = P003Ui.Child<TextMeshProUGUI>(w, "ScoresText");
                w.m_Yuan = P003Ui.Child<Image>(w, "Yuan");
            });
            float before = GHelp.GetScores();

            window.init(2);
            SingleOption[] options = window.m_ContentC.GetComponentsInChildren<SingleOption>();
            P003Ui.Click(options[0].m_ClickBtn);
            P003Ui.Click(options[3].m_ClickBtn);
            P003Ui.Click(options[4].m_ClickBtn);
            P003Ui.Click(window.m_SureEnd);

            Assert.Equal(6, options.Length);
            Assert.Equal(4f, GHelp.GetScores() - before);
        }
    }
}
