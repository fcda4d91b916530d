using GLib.Common;
using GLib.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GLib.Tests.P003
{
    public class LanguageTests
    {
        /// <summary>
        /// The settings window's language button switches to English and tells the windows, and
        /// the scores window takes its title again from the Language table.
        /// </summary>
        [Fact]
        public void SwitchingLanguageRereadsTheTitleFromTheLanguageTable()
        {
            TestGame game = P003Ui.Install();
            GHelp.SetTechnology(ArtsCrafts.MakingEntanta);
            game.Tables.Language[1013] = new LanguageInfo { ID = 1013, Chinese = "得分", English = "Score" };
            ScoresWindow scores = P003Ui.Build<ScoresWindow>(null, w =>
            {
                w.m_Yuan = P003Ui.Child<Image>(w, "Yuan");
                w.m_ScoresText = P003Ui.Child<TextMeshProUGUI>(w, "Scores");
                w.m_UIText = P003Ui.Child<TextMeshProUGUI>(w, "Title");
            });
            SettingsWindow settings = P003Ui.Build<SettingsWindow>(null, w =>
            {
                w.m_TipsMusicBtn = P003Ui.Child<Button>(w, "TipsMusic");
                w.m_CTOEBtn = P003Ui.Child<Button>(w, "Language");
                w.m_CloseBtn = P003Ui.Child<Button>(w, "Close");
                w.m_BGMusic = P003Ui.Child<Slider>(w, "Music");
                w.m_Chinese = P003Ui.Child(w, "Chinese");
                w.m_En = P003Ui.Child(w, "En");
            });
            settings.m_En.SetActive(false);
            scores.ChangeLangue();
            Assert.Equal("得分", scores.m_UIText.text);

            P003Ui.Click(settings.m_CTOEBtn);

            Assert.Equal(LuaguegaState.English, Singleton<LuaguegaDate>.Instance.GetLuaguegaState());
            Assert.Equal("Score", scores.m_UIText.text);
        }
    }
}
