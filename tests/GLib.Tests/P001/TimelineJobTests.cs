using System;
using GLib.Common;
using GLib.Render;
using UnityEngine;
using UnityEngine.Playables;
using Xunit;

namespace GLib.Tests.P001
{
    /// <summary>
    /// A timeline, on the shipped sample timeline (bundle 40, Prefab/Timeline/Intro): the
    /// set-timeline handle command, queued on the booted program's command queue, loads it, makes
    /// it TimelineClient's main timeline and tells TimelineCtrl to play it under the rig's camera
    /// (CameraMgr); when it stops, TimelineCtrl says so and the command leaves the queue.
    /// </summary>
    public class TimelineJobTests : IDisposable
    {
        private readonly TempDir m_Dir = new TempDir();

        public void Dispose()
        {
            m_Dir.Dispose();
        }

        [Fact]
        public void TheCommandLoadsTheTimelineAndAsksForItToPlay()
        {
            Assert.Equal(new[] { "Intro(Clone) IntroTimeline TimelineCtrl", "play Prefab/Timeline/Intro", "stopped it True, queue idle True" }, BootDomain.RunShipped<TimelineRun>(m_Dir, ""));
        }
    }

    public class TimelineRun : BootDomain
    {
        protected override string[] Job(string job)
        {
            Start(ArtsCrafts.MakiE);
            Frames.RunUntil(() => GlobalGame.Instance != null && GlobalGame.Instance.ControlManager != null && GlobalGame.Instance.TimelineClient != null);
            EventLog play = new EventLog((byte)EventSrcType.S_Local, UI_Files.CreateTimeline, UI_Files.TimelineStoped);
            IHandleCommandManager commands = GlobalGame.Instance.ControlManager.GetHandleCommandManager();

            commands.appendCommandTail(commands.getHandleCommandFactory().CreateCommand_SetTimeline(new SHandleCommand_SetTimeline { Path = "Intro" }));
            Frames.RunUntil(() => play.Fired.Count > 0);

            GameObject main = GlobalGame.Instance.TimelineClient.GetMainTimeline();
            string played = main.name + " " + main.GetComponent<PlayableDirector>().playableAsset.name + " " + main.GetComponent<TimelineCtrl>().GetType().Name;
            Frames.RunUntil(() => play.Of(UI_Files.TimelineStoped).Count > 0 && commands.isIdle());
            return new[]
            {
                played,
                "play " + ((opcode_timelineDef)play.Of(UI_Files.CreateTimeline)[0]).Path,
                "stopped it " + ReferenceEquals(play.Of(UI_Files.TimelineStoped)[0], main) + ", queue idle " + commands.isIdle(),
            };
        }
    }
}
