using System;
using System.Linq;
using GLib.Common;
using GLib.Tests.P002;
using GLib.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace GLib.Tests.P003
{
    /// <summary>
    /// The quiz, on the shipped sample.
    /// </summary>
    public class QuestionWindowTests : IDisposable
    {
        private readonly TempDir m_Dir = new TempDir();

        public void Dispose()
        {
            m_Dir.Dispose();
        }

        /// <summary>
        /// The MakiE quiz shows the first two of its five questions (all but the last three) with
        /// their options; question 1 answered right and question 2 wrong: check marks the right
        /// options (both of question 2's), and ending the quiz adds 2 points for the one right
        /// question.
        /// </summary>
        [Fact]
        public void TheQuizMarksTheRightOptionsAndScoresTheRightAnswers()
        {
            Assert.Equal(new[]
            {
                "title 莳绘知识问答, questions 描绘纹样时应使用哪件工具？ 哪些是撒粉时要注意的？, options 毛笔 刮刀 漆面的干湿程度 金粉要趁漆未干时撒上 漆层越厚越好",
                "marked 毛笔 漆面的干湿程度 金粉要趁漆未干时撒上 漆层越厚越好, green 毛笔 漆面的干湿程度 金粉要趁漆未干时撒上",
                "added 2",
            }, BootDomain.RunShipped<QuizRun>(m_Dir, "quiz"));
        }

        /// <summary>
        /// Question 2 has two answers: both can be chosen, and with both it is right (2 points).
        /// </summary>
        [Fact]
        public void AQuestionWithTwoAnswersIsRightWithBoth()
        {
            Assert.Equal("added 2", BootDomain.RunShipped<QuizRun>(m_Dir, "both").Last());
        }
    }

    public class QuizRun : CraftRun
    {
        private static void Click(Component target)
        {
            ExecuteEvents.Execute(target.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        }

        protected override void Run(string job)
        {
            GHelp.QuestionWindow();
            QuestionWindow window = Until<QuestionWindow>(WindowModel.QuestionWindow);
            SingleQuestion[] questions = window.m_ContentC.GetComponentsInChildren<SingleQuestion>();
            SingleOption[] options = window.m_ContentC.GetComponentsInChildren<SingleOption>();
            Log.Add("title " + window.m_QueName.text + ", questions " + string.Join(" ", questions.Select(q => q.m_QuestionDec.text))
                + ", options " + string.Join(" ", options.Select(o => o.m_OptionDec.text)));
            float before = GHelp.GetScores();
            if (job == "both")
            {
                Click(options[2].m_ClickBtn);
                Click(options[3].m_ClickBtn);
                Host.Click("QuestionWindow(Clone)/ScrollC/End");
                Log.Add("added " + (GHelp.GetScores() - before));
                return;
            }
            Click(options[0].m_ClickBtn);
            Click(options[4].m_ClickBtn);
            Host.Click("QuestionWindow(Clone)/ScrollC/Check");
            Log.Add("marked " + string.Join(" ", options.Where(o => o.ChooseIm.gameObject.activeSelf).Select(o => o.m_OptionDec.text))
                + ", green " + string.Join(" ", options.Where(o => o.ChooseIm.gameObject.activeSelf && o.ChooseIm.color.Equals(Color.green)).Select(o => o.m_OptionDec.text)));
            Host.Click("QuestionWindow(Clone)/ScrollC/End");
            Log.Add("added " + (GHelp.GetScores() - before));
        }
    }
}
