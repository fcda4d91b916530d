using GLib.Client;
using GLib.Common;
using GLib.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GLib.Tests.P003
{
    /// <summary>
    /// J5, the process introduction: the main menu's Introduce button opens IntroduceWindow through
    /// GHelp's window command, and the window pages the text that the ProcessIntroduction row
    /// names through UIText and Language.
    /// </summary>
    public class IntroJobTests
    {
        const string IntroPrefab = @"{ ""rectTransform"": {}, ""components"": [
            { ""type"": ""Canvas"" },
            { ""type"": ""GLib.UI.IntroduceWindow"", ""fields"": {
                ""m_NextPageBtn"": {""ref"": ""Next""}, ""m_BackPageBtn"": {""ref"": ""Back""},
                ""m_NextPageImage"": {""ref"": ""NextOff""}, ""m_BackPageImage"": {""ref"": ""BackOff""},
                ""m_NextPage"": {""ref"": ""Next""}, ""m_BackPage"": {""ref"": ""Back""},
                ""m_PageDotsParent"": {""ref"": ""Dots""}, ""m_loadGamePath"": {""path"": ""UI/PageDots""},
                ""m_MainText"": {""ref"": ""Text""}, ""m_ReturnBtn"": {""ref"": ""Return""} } } ],
          ""children"": [
            { ""name"": ""Next"", ""rectTransform"": {}, ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] },
            { ""name"": ""Back"", ""rectTransform"": {}, ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] },
            { ""name"": ""NextOff"", ""rectTransform"": {}, ""components"": [ { ""type"": ""UnityEngine.UI.Image"" } ] },
            { ""name"": ""BackOff"", ""rectTransform"": {}, ""components"": [ { ""type"": ""UnityEngine.UI.Image"" } ] },
            { ""name"": ""Dots"", ""rectTransform"": {} },
            { ""name"": ""Text"", ""rectTransform"": {}, ""components"": [ { ""type"": ""TMPro.TextMeshProUGUI"" } ] },
            { ""name"": ""Return"", ""rectTransform"": {}, ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] } ] }";

        const string DotPrefab = @"{ ""rectTransform"": {}, ""components"": [
            { ""type"": ""GLib.UI.PageDots"", ""fields"": { ""m_On"": {""ref"": ""On""}, ""m_Off"": {""ref"": ""Off""} } } ],
          ""children"": [
            { ""name"": ""On"", ""rectTransform"": {}, ""components"": [ { ""type"": ""UnityEngine.UI.Image"" } ] },
            { ""name"": ""Off"", ""rectTransform"": {}, ""components"": [ { ""type"": ""UnityEngine.UI.Image"" } ] } ] }";

        static MainWindow Menu()
        {
            return P003Ui.Build<MainWindow>(null, w =>
            {
                w.m_IntroduceBtn = P003Ui.Child<Button>(w, "Introduce");
                w.m_ToolBtn = P003Ui.Child<Button>(w, "Tool");
                w.m_StartMakeBtn = P003Ui.Child<Button>(w, "StartMake");
                w.m_QuestionBtn = P003Ui.Child<Button>(w, "Question");
                w.m_StartExamBtn = P003Ui.Child<Button>(w, "StartExam");
                w.m_ExamQuestionBtn = P003Ui.Child<Button>(w, "ExamQuestion");
                w.m_OIntroduceBtn = P003Ui.Child<Button>(w, "OIntroduce");
                w.m_OToolBtn = P003Ui.Child<Button>(w, "OTool");
                w.m_OStartMakeBtn = P003Ui.Child<Button>(w, "OStartMake");
                w.m_OQuestionBtn = P003Ui.Child<Button>(w, "OQuestion");
                w.m_OStartExamBtn = P003Ui.Child<Button>(w, "OStartExam");
                w.m_OExamQuestionBtn = P003Ui.Child<Button>(w, "OExamQuestion");
            });
        }

        /// <summary>
        /// Row 1004 of ProcessIntroduction names UIText 7, whose text is Language 500: 500
        /// characters, two pages of 416. The window opens on the first page with two dots and only
        /// the next arrow; next shows the text from character 416 on and marks the second dot.
        /// </summary>
        [Fact]
        public void IntroduceButtonOpensTheIntroductionPagedFromItsTables()
        {
            TestGame game = P003Ui.Install();
            GHelp.SetTechnology(ArtsCrafts.MakingEntanta);
            using (TempDir data = new TempDir())
            {
                data.Table((int)ArtsCrafts.MakingEntanta + "/ProcessIntroduction", "Id,IsTool,ModelName,ModelImage,TextIntroduction", "1004,0,,,7");
                data.Table((int)ArtsCrafts.MakingEntanta + "/UIText", "ID,TextID", "7,500");
                CProcessIntrod intro = new CProcessIntrod();
                CUIText texts = new CUIText();
                Assert.True(data.AsPersistentData(() => intro.Create() && texts.Create()));
                game.Tables.ProcessIntrod = intro;
                game.Tables.UIText = texts;
            }
            string text = new string('漆', 416) + new string('金', 84);
            game.Tables.Language[500] = new LanguageInfo { ID = 500, Chinese = text, English = "Lacquer" };
            P003Ui.Resource("UI/IntroduceWindow.prefab", IntroPrefab);
            P003Ui.Resource("UI/PageDots.prefab", DotPrefab);
            UIManager.Instance.LaDataInit((int)WindowModel.IntroduceWindow, "UI/IntroduceWindow");
            MainWindow menu = Menu();
            EngineLoop.RunFrame();

            P003Ui.Click(menu.m_IntroduceBtn);
            IntroduceWindow window = null;
            PageDots[] dots = null;
            Frames.RunUntil(() => (window = UIManager.Instance.GetWindow<IntroduceWindow>(WindowModel.IntroduceWindow)) != null
                && (dots = window.m_PageDotsParent.GetComponentsInChildren<PageDots>()).Length == 2
                && dots[0].m_On.gameObject.activeSelf);

            Assert.False(menu.gameObject.activeSelf);
            Assert.True(window.gameObject.activeSelf);
            Assert.Equal(text, window.m_MainText.text);
            Assert.Equal(2, dots.Length);
            Assert.True(window.m_NextPageBtn.gameObject.activeSelf);
            Assert.False(window.m_BackPageBtn.gameObject.activeSelf);

            P003Ui.Click(window.m_NextPageBtn);

            Assert.Equal(new string('金', 84), window.m_MainText.text);
            Assert.True(dots[1].m_On.gameObject.activeSelf);
            Assert.False(dots[0].m_On.gameObject.activeSelf);
        }
    }
}
