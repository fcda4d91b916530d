using GLib.Common;
using GLib.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GLib.Tests.P003
{
    /// <summary>
    /// J4, splash to main menu: GHelp's window commands open LogoWindow and MainWindow through
    /// UICommandHandlerAsync, which makes each from its prefab on first use.
    /// </summary>
    public class MenuJobTests
    {
        const string LogoPrefab = @"{ ""rectTransform"": {}, ""components"": [
            { ""type"": ""Canvas"" },
            { ""type"": ""GLib.UI.LogoWindow"", ""fields"": { ""m_HideTime"": 0,
                ""m_BackGame"": {""ref"": ""Back""}, ""m_SchoolName"": {""ref"": ""School""},
                ""m_SoftwareDescrible"": {""ref"": ""Making""}, ""m_OSoftwareDescrible"": {""ref"": ""Ornaments""} } } ],
          ""children"": [
            { ""name"": ""Back"", ""rectTransform"": {}, ""components"": [ { ""type"": ""CanvasGroup"" } ] },
            { ""name"": ""School"", ""rectTransform"": {}, ""components"": [ { ""type"": ""CanvasGroup"" } ] },
            { ""name"": ""Making"", ""rectTransform"": {}, ""components"": [ { ""type"": ""CanvasGroup"" } ] },
            { ""name"": ""Ornaments"", ""rectTransform"": {}, ""components"": [ { ""type"": ""CanvasGroup"" } ] } ] }";

        // The MakiE group holds the main buttons and the exam group; every button field is bound.
        const string MainPrefab = @"{ ""rectTransform"": {}, ""components"": [
            { ""type"": ""Canvas"" }, { ""type"": ""CanvasGroup"" },
            { ""type"": ""GLib.UI.MainWindow"", ""fields"": {
                ""m_MakiE"": {""ref"": ""MakiE""}, ""m_EMainBut"": {""ref"": ""MakiE/Main""}, ""m_EExamBut"": {""ref"": ""MakiE/Exam""},
                ""m_ExamBut"": {""ref"": ""MakiE/Exam""},
                ""m_IntroduceBtn"": {""ref"": ""MakiE/Main/Introduce""}, ""m_ToolBtn"": {""ref"": ""MakiE/Main/Tool""},
                ""m_StartMakeBtn"": {""ref"": ""MakiE/Main/StartMake""}, ""m_QuestionBtn"": {""ref"": ""MakiE/Main/Question""},
                ""m_StartExamBtn"": {""ref"": ""MakiE/Exam/StartExam""}, ""m_ExamQuestionBtn"": {""ref"": ""MakiE/Exam/Question""},
                ""m_Ornaments"": {""ref"": ""Ornaments""}, ""m_OMainBut"": {""ref"": ""Ornaments""}, ""m_OExamBut"": {""ref"": ""Ornaments""},
                ""m_OIntroduceBtn"": {""ref"": ""Ornaments""}, ""m_OToolBtn"": {""ref"": ""Ornaments""}, ""m_OStartMakeBtn"": {""ref"": ""Ornaments""},
                ""m_OQuestionBtn"": {""ref"": ""Ornaments""}, ""m_OStartExamBtn"": {""ref"": ""Ornaments""}, ""m_OExamQuestionBtn"": {""ref"": ""Ornaments""} } } ],
          ""children"": [
            { ""name"": ""MakiE"", ""active"": false, ""rectTransform"": {}, ""children"": [
                { ""name"": ""Main"", ""rectTransform"": {}, ""children"": [
                    { ""name"": ""Introduce"", ""rectTransform"": {}, ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] },
                    { ""name"": ""Tool"", ""rectTransform"": {}, ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] },
                    { ""name"": ""StartMake"", ""rectTransform"": {}, ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] },
                    { ""name"": ""Question"", ""rectTransform"": {}, ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] } ] },
                { ""name"": ""Exam"", ""active"": false, ""rectTransform"": {}, ""children"": [
                    { ""name"": ""StartExam"", ""rectTransform"": {}, ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] },
                    { ""name"": ""Question"", ""rectTransform"": {}, ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] } ] } ] },
            { ""name"": ""Ornaments"", ""active"": false, ""rectTransform"": {}, ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] } ] }";

        /// <summary>
        /// The splash opens on GHelp.LogoWindow; HIDE_MYWINDOW (which nothing in the code fires: a
        /// prefab button or timer of the product) fades it out and opens the main menu with the
        /// current craft's buttons; Start Make there swaps the main buttons for the exam group.
        /// </summary>
        [Fact]
        public void TheSplashGivesWayToTheMainMenuWhoseStartMakeShowsTheExamButtons()
        {
            P003Ui.Install();
            GHelp.SetTechnology(ArtsCrafts.MakingEntanta);
            // The shared UI root's config names only the scores window: these two come in through
            // UIManager's run-time registration.
            P003Ui.Resource("UI/LogoWindow.prefab", LogoPrefab);
            P003Ui.Resource("UI/MainWindow.prefab", MainPrefab);
            UIManager.Instance.LaDataInit((int)WindowModel.LogoWindow, "UI/LogoWindow");
            UIManager.Instance.LaDataInit((int)WindowModel.MainWindow, "UI/MainWindow");

            GHelp.LogoWindow();
            LogoWindow logo = null;
            Frames.RunUntil(() => (logo = UIManager.Instance.GetWindow<LogoWindow>(WindowModel.LogoWindow)) != null);
            Assert.True(logo.gameObject.activeSelf);

            GHelp.FireExecute(WindowAsyncCmdID.HIDE_MYWINDOW, (byte)EM_NotifySourceType.NSTSystem, 0, null);
            MainWindow menu = null;
            // The splash's fade-out ends, and destroys it, a few frames of real time later.
            Frames.RunUntil(() => (menu = UIManager.Instance.GetWindow<MainWindow>(WindowModel.MainWindow)) != null && logo == null);

            Assert.True(logo == null);
            Assert.True(menu.gameObject.activeSelf);
            Assert.True(menu.m_MakiE.activeSelf);
            Assert.False(menu.m_EExamBut.activeSelf);

            // The menu adds its buttons' listeners in Start, on the frame after it opens.
            EngineLoop.RunFrame();
            P003Ui.Click(menu.m_StartMakeBtn);

            Assert.False(menu.m_EMainBut.activeSelf);
            Assert.True(menu.m_EExamBut.activeSelf);
        }
    }
}
