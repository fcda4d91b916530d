using GLib.Common;
using GLib.UI;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P003
{
    public class UIManagerTests
    {
        /// <summary>
        /// GHelp's open command for the scores window: UIManager makes it from the prefab its UI
        /// config names and shows it once loaded; the close command hides it again.
        /// </summary>
        [Fact]
        public void TheOpenCommandCreatesTheWindowFromItsConfigAndTheCloseCommandHidesIt()
        {
            P003Ui.Install();
            GHelp.SetTechnology(ArtsCrafts.Craft);

            GHelp.ScoresWindow();
            Frames.RunUntil(() => UIManager.Instance.GetWindow<ScoresWindow>(WindowModel.ScoresWindow) != null);

            ScoresWindow window = UIManager.Instance.GetWindow<ScoresWindow>(WindowModel.ScoresWindow);
            Assert.NotNull(window);
            Assert.Equal(WindowModel.ScoresWindow, window.gCurrentModel);
            Assert.True(window.gameObject.activeSelf);

            GHelp.CLOSEScoresWindow();

            Assert.False(window.gameObject.activeSelf);
        }
    }
}
