using System;
using System.Collections.Generic;
using GLib.Common;
using GLib.UI;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P003
{
    /// <summary>
    /// The window jobs on the shipped windows (bundle 10) and the shipped tables, craft MakiE, the
    /// user's clicks going in through the host: each test boots the program and returns what the
    /// printed screen shows at each step.
    /// </summary>
    public class WindowJobTests : IDisposable
    {
        private readonly TempDir m_Dir = new TempDir();

        public void Dispose()
        {
            m_Dir.Dispose();
        }

        private static string[] Run(TempDir dir, string job)
        {
            return BootDomain.RunShipped<WindowRun>(dir, job);
        }

        /// <summary>
        /// The splash the first scene asks for fades in, and by itself gives way to the main menu
        /// with the MakiE buttons and the translate window.
        /// </summary>
        [Fact]
        public void TheSplashGivesWayToTheMainMenuByItself()
        {
            string[] screens = Run(m_Dir, "splash");

            Assert.Contains("  School: text \"传统工艺实训中心\"", screens[0]);
            Assert.DoesNotContain("window LogoWindow(Clone)", screens[1]);
            Assert.Contains("  MakiE/Main/StartMake/Text: text \"开始制作\"", screens[1]);
            Assert.Contains("  Set_C/Text: text \"设置\"", screens[1]);
        }

        /// <summary>
        /// The main menu's quiz button opens the quiz under its Language title; Start Make swaps in
        /// the exam buttons, whose Start Exam opens the Chinese help page.
        /// </summary>
        [Fact]
        public void TheMainMenuButtonsReachTheirWindows()
        {
            string[] screens = Run(m_Dir, "menu");

            Assert.Contains("  Title: text \"莳绘知识问答\"", screens[0]);
            Assert.DoesNotContain("window MainWindow(Clone)", screens[0]);
            Assert.Contains("  MakiE/Exam/StartExam: button", screens[1]);
            Assert.DoesNotContain("  MakiE/Main/Introduce: button", screens[1]);
            Assert.Contains("  Help_C/Title: text \"操作说明\"", screens[2]);
        }

        /// <summary>
        /// The making window's settings button opens the settings: the slider sets the music
        /// volume, and the language button turns the windows to English, the scores title read
        /// again from the Language table.
        /// </summary>
        [Fact]
        public void SettingsSetTheVolumeAndSwitchTheWindowsToEnglish()
        {
            string[] screens = Run(m_Dir, "settings");

            Assert.Contains("  Panel/Music/Value: text \"40%\"", screens[0]);
            Assert.Contains("0.4", screens[0]);
            Assert.Contains("  Title: text \"莳绘制作得分\"", screens[0]);
            Assert.Contains("  Title: text \"Maki-e score\"", screens[1]);
            Assert.Contains("  Panel/English/Next/Text: text \"Next\"", screens[1]);
        }

        /// <summary>
        /// A message box the code opens shows its title, text and button, and the button reaches
        /// its action, which closes the box; a tip and the waiting screen show their texts.
        /// </summary>
        [Fact]
        public void AMessageBoxButtonReachesItsActionAndTipsAndWaitingShow()
        {
            string[] screens = Run(m_Dir, "messages");

            Assert.Contains("  Box(Clone)/Title: text \"退出提醒\"", screens[0]);
            Assert.Contains("  Box(Clone)/Buttons/MessageBoxButton(Clone)/Text: text \"确定\"", screens[0]);
            Assert.Contains("  Container/Stop(Clone)/Item/Text: text \"网络错误\"", screens[0]);
            Assert.Contains("  Tips: text \"请等待\"", screens[0]);
            Assert.DoesNotContain("window MessageBoxContainerWindow(Clone)", screens[1]);
            Assert.DoesNotContain("window WaitingWindow(Clone)", screens[1]);
        }

        /// <summary>
        /// A tip element shown without an icon, then set up again for a tip with the green icon,
        /// shows that icon.
        /// </summary>
        [Fact]
        public void ATipElementReusedForATipWithAnIconShowsIt()
        {
            string[] screens = Run(m_Dir, "tips");

            Assert.DoesNotContain("  Container/Stop(Clone)/Item/Icon", screens[0]);
            Assert.Contains("  Container/Stop(Clone)/Item/Icon: image TipTrue", screens[1]);
        }

        /// <summary>
        /// A box opened with a close action runs that action when its close button closes it.
        /// </summary>
        [Fact]
        public void ABoxsCloseButtonRunsItsCloseAction()
        {
            Assert.Equal(new[] { "closed 5" }, Run(m_Dir, "close"));
        }
    }

    /// <summary>
    /// One boot on the shipped data, then the job; each step returns the printed screen.
    /// </summary>
    public class WindowRun : BootDomain
    {
        private readonly List<string> m_Screens = new List<string>();

        protected override string[] Job(string job)
        {
            Start(ArtsCrafts.MakiE);
            // The window commands and the Language table are in once the client modules are made.
            Frames.RunUntil(() => GlobalGame.Instance != null && GlobalGame.Instance.SchemeCenter != null
                && GlobalGame.Instance.SchemeCenter.GetLanguage() != null && GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(1013) != null
                && MonoBehaviourEX<UICommandHandlerAsync>.Instance != null);
            if (job == "splash")
            {
                GHelp.LogoWindow();
                Until<LogoWindow>(WindowModel.LogoWindow);
                LogScreen();
                Frames.RunUntil(() => UIManager.Instance.GetWindow<LogoWindow>(WindowModel.LogoWindow) == null);
                LogScreen();
            }
            else if (job == "menu")
            {
                Menu();
                Host.Click("MainWindow(Clone)/MakiE/Main/Question");
                Until<QuestionWindow>(WindowModel.QuestionWindow);
                LogScreen();
                Menu();
                Host.Click("MainWindow(Clone)/MakiE/Main/StartMake");
                LogScreen();
                Host.Click("MainWindow(Clone)/MakiE/Exam/StartExam");
                Until<HelpWindow>(WindowModel.HelpWindow);
                LogScreen();
            }
            else if (job == "settings")
            {
                GHelp.MakingWindowCreate();
                Until<MakingWindow>(WindowModel.MakingWindow);
                Host.Click("MakingWindow(Clone)/Panel/Chinese/Set");
                Until<SettingsWindow>(WindowModel.SettingsWindow);
                Host.Set("SettingsWindow(Clone)/Panel/Music", "0.4");
                GHelp.ScoresWindow();
                Until<ScoresWindow>(WindowModel.ScoresWindow);
                LogScreen();
                m_Screens[0] += GHelp.GetBGMusicValue().ToString(System.Globalization.CultureInfo.InvariantCulture);
                Host.Click("SettingsWindow(Clone)/Panel/Language");
                LogScreen();
            }
            else if (job == "tips")
            {
                GHelp.addSystemTipsWithIcon("请等待");
                TipsWindow tips = Until<TipsWindow>(WindowModel.TipsWindow);
                LogScreen();
                // What the pool does with a recycled element: set it up again for the next tip.
                NotificationStopTopElementDef def = new NotificationStopTopElementDef();
                def.ContentTxt = "网络正常";
                def.Icon = EMFInfoIcon.Icon_True;
                def.OverBack = tips.TipOverBack;
                tips.NotificationQueue.Peek().Init(tips, def);
                LogScreen();
            }
            else if (job == "close")
            {
                GHelp.ExitModuleToMainWindow();
                MessageBoxContainerWindow box = Until<MessageBoxContainerWindow>(WindowModel.MessageBoxWindow);
                GHelp.RegisterLuaCmd("OnBoxClosed", (key, p) => m_Screens.Add("closed " + p.GetString(0)), "");
                box.OpenMessageCloseCallBack("要离开吗", "OnBoxClosed(5)", 9);
                box.GetComponentsInChildren<MessageBoxContainerWidget>()[1].OnClick_Close();
            }
            else
            {
                GHelp.ExitModuleToMainWindow();
                GHelp.addSystemTipsWithIcon("网络错误", EMFInfoIcon.Icon_False);
                GHelp.addWait("请等待");
                Until<MessageBoxContainerWindow>(WindowModel.MessageBoxWindow);
                Until<TipsWindow>(WindowModel.TipsWindow);
                Until<WaitingWindow>(WindowModel.WaitingWin);
                LogScreen();
                Host.Click("MessageBoxButton(Clone)");
                GHelp.HideWait();
                Frames.RunUntil(() => false, 2);
                LogScreen();
            }
            return m_Screens.ToArray();
        }

        private void LogScreen()
        {
            m_Screens.Add(Screen());
        }
    }
}
