using System;
using System.Linq;
using GLib.Common;
using GLib.Render;
using GLib.UI;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P002
{
    /// <summary>
    /// The tools, on the shipped sample.
    /// </summary>
    public class ToolJobTests : IDisposable
    {
        private readonly TempDir m_Dir = new TempDir();

        public void Dispose()
        {
            m_Dir.Dispose();
        }

        /// <summary>
        /// The main menu's Tool button moves the camera to the tool stop and opens the tool and
        /// tool-detail windows; the tool wall holds every Tool row's model, each carrying its row;
        /// a press on the brush puts a clone of it in hand, the brush stays on the wall, and the
        /// tool-detail window's label shows the brush's name (its ToolUIID's Language row); no
        /// error is logged (each tool registers its press once).
        /// </summary>
        [Fact]
        public void ToolButtonShowsTheWallAndAPressOnAToolPutsItInHand()
        {
            Assert.Equal(new[] { "camera 1.5 1.3 -1.5", "windows True True", "wall Brush 2, Spatula 3", "in hand Brush(Clone) 2 True, on wall Brush", "detail 毛笔" },
                BootDomain.RunShipped<ToolRun>(m_Dir, "tools"));
        }
    }

    public class ToolRun : CraftRun
    {
        protected override void Subscribe(IEventEngine events)
        {
            Application.logMessageReceived += (text, stack, type) => { if (type == LogType.Error) Log.Add("error " + text); };
        }

        protected override void Run(string job)
        {
            Menu();
            Host.Click("MainWindow(Clone)/MakiE/Main/Tool");
            Until<ToolWindow>(WindowModel.ToolWindow);
            Log.Add("camera " + V(Camera.main.transform.position));
            Log.Add("windows " + (UIManager.Instance.GetWindow<ToolWindow>(WindowModel.ToolWindow) != null) + " "
                + (UIManager.Instance.GetWindow<XiangQingWindow>(WindowModel.XiangQingWindo) != null));
            Transform wall = GameObject.Find("ToolWall").transform;
            Log.Add("wall " + string.Join(", ", Enumerable.Range(0, wall.childCount).Select(i => wall.GetChild(i).GetComponent<ToolBase>())
                .Select(t => t.name + " " + t.G_SelfTool.Id)));
            Hit("Brush");
            ToolBase held = GlobalGame.Instance.ToolMgr.GetTool().GetComponent<ToolBase>();
            Log.Add("in hand " + held.name + " " + held.G_SelfTool.Id + " " + held.G_IsClone + ", on wall " + wall.GetChild(0).name);
            Log.Add("detail " + UIManager.Instance.GetWindow<XiangQingWindow>(WindowModel.XiangQingWindo).m_text.text);
        }
    }
}
