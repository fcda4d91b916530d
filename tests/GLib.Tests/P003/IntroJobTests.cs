using System;
using System.Linq;
using GLib.Common;
using GLib.Tests.P002;
using GLib.UI;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P003
{
    /// <summary>
    /// The process introduction, on the shipped sample: the main menu's Introduce button
    /// opens the introduction of ProcessIntroduction row 1004, whose text (UIText, Language)
    /// runs over two pages.
    /// </summary>
    public class IntroJobTests : IDisposable
    {
        private readonly TempDir m_Dir = new TempDir();

        public void Dispose()
        {
            m_Dir.Dispose();
        }

        /// <summary>
        /// The window opens on the first page with two dots and the next arrow; next shows the
        /// text from character 416 on and marks the second dot; back shows the first page again.
        /// </summary>
        [Fact]
        public void IntroduceButtonOpensTheIntroductionAndPagesIt()
        {
            Assert.Equal(new[]
            {
                "menu False, page 莳绘是以漆为胶, dots 2, on 0, next True, back False",
                "page 盒沿两侧依序撒, on 1, next False, back True",
                "page 莳绘是以漆为胶, on 0",
            }, BootDomain.RunShipped<IntroRun>(m_Dir, "intro"));
        }

        /// <summary>
        /// The first page holds one page of text, 416 characters, not all the text from its start.
        /// </summary>
        [Fact]
        public void ThePageHoldsOnePageOfText()
        {
            Assert.Equal(new[] { "length 416" }, BootDomain.RunShipped<IntroRun>(m_Dir, "length"));
        }
    }

    public class IntroRun : CraftRun
    {
        private static string Page(IntroduceWindow window)
        {
            PageDots[] dots = window.m_PageDotsParent.GetComponentsInChildren<PageDots>();
            return "page " + window.m_MainText.text.Substring(0, 7) + ", on " + Array.FindIndex(dots, d => d.m_On.gameObject.activeSelf);
        }

        protected override void Run(string job)
        {
            Menu();
            MainWindow menu = UIManager.Instance.GetWindow<MainWindow>(WindowModel.MainWindow);
            Host.Click("MainWindow(Clone)/MakiE/Main/Introduce");
            IntroduceWindow window = Until<IntroduceWindow>(WindowModel.IntroduceWindow);
            Frames.RunUntil(() => window.m_PageDotsParent.GetComponentsInChildren<PageDots>().Length == 2 && window.m_NextPageBtn.gameObject.activeSelf
                && window.m_PageDotsParent.GetComponentsInChildren<PageDots>()[0].m_On.gameObject.activeSelf);
            if (job == "length")
            {
                Log.Add("length " + window.m_MainText.text.Length);
                return;
            }
            Log.Add("menu " + menu.gameObject.activeSelf + ", " + Page(window).Replace(", on", ", dots " + window.m_PageDotsParent.childCount + ", on")
                + ", next " + window.m_NextPageBtn.gameObject.activeSelf + ", back " + window.m_BackPageBtn.gameObject.activeSelf);
            Host.Click("IntroduceWindow(Clone)/NextPage/Button");
            Frames.RunUntil(() => window.m_BackPageBtn.gameObject.activeSelf);
            Log.Add(Page(window) + ", next " + window.m_NextPageBtn.gameObject.activeSelf + ", back " + window.m_BackPageBtn.gameObject.activeSelf);
            Host.Click("IntroduceWindow(Clone)/BackPage/Button");
            Log.Add(Page(window));
        }
    }
}
