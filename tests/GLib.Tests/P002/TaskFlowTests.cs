using System;
using System.Collections.Generic;
using System.Linq;
using GLib.Common;
using GLib.Render;
using GLib.UI;
using TMPro;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P002
{
    /// <summary>
    /// The step-by-step task and the scores and finished piece, on the shipped sample: the
    /// user's clicks and presses go in through the host, as a user at a PC gives them.
    /// </summary>
    public class TaskFlowTests : IDisposable
    {
        private readonly TempDir m_Dir = new TempDir();

        public void Dispose()
        {
            m_Dir.Dispose();
        }

        /// <summary>
        /// Start Exam, the help page's Start: the making window starts the task. Each step's part
        /// opens in order with its tip; a press finishes the open step and adds its score; the
        /// body needs the brush in hand (no tool and the spatula are refused); of the ordered
        /// edges the right one opens only once the left is done; the last step opens the quiz.
        /// </summary>
        [Fact]
        public void TheExamRunsTheStepsInOrderWithTheRightToolAndEndsInTheQuiz()
        {
            Assert.Equal(new[]
            {
                "lid open True, body open False, tip 第一步：点击盒盖，把它打开。",
                "lid done True, body open True, tip 第二步：从工具墙取毛笔，再点击盒身描绘纹样。",
                "body with no tool False, with the spatula False, with the brush True",
                "right edge before the left False, left True, right True",
                "scores 1:10 2:20 4:5 5:5, quiz True",
            }, BootDomain.RunShipped<TaskRun>(m_Dir, "exam"));
        }

        /// <summary>
        /// Next ends the open step without its score and opens the next one; Last resets the
        /// open step and opens the one before again.
        /// </summary>
        [Fact]
        public void NextSkipsTheStepWithoutItsScoreAndLastGoesBack()
        {
            Assert.Equal(new[]
            {
                "next: body done True, left edge open True, scores 1:10",
                "last: body open True, left edge open False",
            }, BootDomain.RunShipped<TaskRun>(m_Dir, "nextlast"));
        }

        /// <summary>
        /// The showcase's first piece button shows the finished box in the scene's showcase, moves
        /// the camera to the showcase stop and opens the scores window with the total of the step
        /// and quiz scores.
        /// </summary>
        [Fact]
        public void TheShowcaseShowsTheFinishedPieceAndTheScoresTheTotal()
        {
            Assert.Equal(new[] { "piece True, camera 0 1.2 3.5, scores 32" }, BootDomain.RunShipped<TaskRun>(m_Dir, "showcase"));
        }

        /// <summary>
        /// The brush in hand lets the body step draw; a switch to the spatula takes that back.
        /// </summary>
        [Fact]
        public void ASwitchToAWrongToolTakesBackTheDraw()
        {
            Assert.Equal(new[] { "draw with the brush True, then with the spatula False" }, BootDomain.RunShipped<TaskRun>(m_Dir, "wrongtool"));
        }
    }

    public class TaskRun : CraftRun
    {
        private static bool Open(string part)
        {
            return GameObject.Find(part).GetComponent<BoxCollider>().enabled;
        }

        private static bool Done(string part)
        {
            return GameObject.Find(part).GetComponent<OperateBase>().m_isFinish;
        }

        private static string Tip()
        {
            return GameObject.Find("Speak").transform.Find("Bubble/Text").GetComponent<TMP_Text>().text;
        }

        private static string Scores()
        {
            return "scores " + string.Join(" ", GHelp.GetTaskScores().Select(s => s.Key + ":" + s.Value));
        }

        // The exam from the main menu to the making window, whose showing starts the task.
        private static void Making()
        {
            Menu();
            Host.Click("MainWindow(Clone)/MakiE/Main/StartMake");
            Host.Click("MainWindow(Clone)/MakiE/Exam/StartExam");
            Until<HelpWindow>(WindowModel.HelpWindow);
            Host.Click("HelpWindow(Clone)/Start");
            Until<MakingWindow>(WindowModel.MakingWindow);
            Frames.RunUntil(() => Open("Lid"));
        }

        protected override void Run(string job)
        {
            if (job == "showcase")
            {
                GHelp.AddTaskScores(1, 10);
                GHelp.AddTaskScores(2, 20);
                GHelp.AddScores(2);
                GHelp.ShowcaseWindow();
                Until<ShowcaseWindow>(WindowModel.ShowcaseWindow);
                Host.Click("ShowcaseWindow(Clone)/MakiE/Work1");
                ScoresWindow scores = Until<ScoresWindow>(WindowModel.ScoresWindow);
                Log.Add("piece " + GameObject.Find("Showcase").transform.Find("FinishedBox").gameObject.activeSelf + ", camera " + V(Camera.main.transform.position)
                    + ", scores " + scores.m_ScoresText.text);
                return;
            }
            Making();
            if (job == "wrongtool")
            {
                Hit("Lid");
                OperateBase body = GameObject.Find("Body").GetComponent<OperateBase>();
                Hit("Brush");
                body.SetTool();
                bool brush = body.m_CanDraw;
                Hit("Spatula");
                body.SetTool();
                Log.Add("draw with the brush " + brush + ", then with the spatula " + body.m_CanDraw);
                return;
            }
            if (job == "nextlast")
            {
                Hit("Lid");
                Host.Click("MakingWindow(Clone)/Panel/Chinese/Next");
                Wait(0.6);
                Log.Add("next: body done " + Done("Body") + ", left edge open " + Open("EdgeLeft") + ", " + Scores());
                Host.Click("MakingWindow(Clone)/Panel/Chinese/Last");
                Wait(0.6);
                Log.Add("last: body open " + Open("Body") + ", left edge open " + Open("EdgeLeft"));
                return;
            }
            Log.Add("lid open " + Open("Lid") + ", body open " + Open("Body") + ", tip " + Tip());
            Hit("Lid");
            Log.Add("lid done " + Done("Lid") + ", body open " + Open("Body") + ", tip " + Tip());
            Hit("Body");
            bool noTool = Done("Body");
            Hit("Spatula");
            Hit("Body");
            bool spatula = Done("Body");
            Hit("Brush");
            Hit("Body");
            Log.Add("body with no tool " + noTool + ", with the spatula " + spatula + ", with the brush " + Done("Body"));
            Hit("EdgeRight");
            bool rightFirst = Done("EdgeRight");
            Hit("EdgeLeft");
            bool left = Done("EdgeLeft");
            Hit("EdgeRight");
            Log.Add("right edge before the left " + rightFirst + ", left " + left + ", right " + Done("EdgeRight"));
            Log.Add(Scores() + ", quiz " + (Until<QuestionWindow>(WindowModel.QuestionWindow) != null));
        }
    }
}
