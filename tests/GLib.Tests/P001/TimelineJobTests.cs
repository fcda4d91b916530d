using GLib.Client;
using GLib.Common;
using GLib.Render;
using GLib.Tests.P003;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P001
{
    /// <summary>
    /// J13, a timeline: the set-timeline handle command loads Prefab/Timeline/&lt;path&gt;, makes it
    /// TimelineClient's main timeline and tells TimelineCtrl to play it; the command leaves the
    /// queue when TimelineCtrl reports that timeline stopped.
    /// </summary>
    public class TimelineJobTests
    {
        const string CameraRig = @"{ ""components"": [ { ""type"": ""GLib.Render.CameraMgr"", ""fields"": { ""m_DefaultMainCamera"": {""ref"": ""Rig/Holder/Camera""} } } ],
          ""children"": [ { ""name"": ""Rig"", ""children"": [ { ""name"": ""Holder"", ""children"": [
            { ""name"": ""Camera"", ""components"": [ { ""type"": ""UnityEngine.Camera"" } ] } ] } ] } ] }";

        const string Timeline = @"{ ""components"": [
            { ""type"": ""UnityEngine.Playables.PlayableDirector"", ""fields"": { ""m_PlayableAsset"": {""asset"": ""Prefab/Timeline/IntroTimeline""} } },
            { ""type"": ""GLib.Render.TimelineCtrl"" } ] }";

        /// <summary>
        /// The timeline, played under the main camera's rig, stops on the next frame (it has no
        /// content); its stop ends the command, and the played object is gone.
        /// </summary>
        [Fact]
        public void TheCommandPlaysTheTimelineAndEndsWhenItStops()
        {
            TestGame game = P003Ui.Install();
            CTimerManager timers = new CTimerManager();
            timers.Create();
            game.TimerManager = timers;
            TimelineClient timelines = new TimelineClient();
            game.TimelineClient = timelines;
            P003Ui.Resource("Prefab/Timeline/IntroTimeline.asset", @"{ ""type"": ""UnityEngine.Timeline.TimelineAsset"" }");
            P003Ui.Resource("Prefab/Timeline/Intro.prefab", Timeline);
            P003Ui.Resource("Test/CameraRig.prefab", CameraRig);
            if (CameraMgr.Instance == null)
            {
                UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Test/CameraRig"));
            }
            if (GlobalQualitySetting.Instance == null)
            {
                new GameObject("Quality").AddComponent<GlobalQualitySetting>();
            }
            GlobalQualitySetting.Instance.m_uiCamera = new GameObject("UI Camera").AddComponent<Camera>();
            CHandleCommandManager commands = new CHandleCommandManager();
            commands.Create();
            IHandleCommand play = commands.getHandleCommandFactory().CreateCommand_SetTimeline(new SHandleCommand_SetTimeline { Path = "Intro" });
            commands.appendCommandTail(play);

            GameObject main = null;
            Transform playedUnder = null;
            Frames.RunUntil(() =>
            {
                timers.Dispatch();
                if (main == null && timelines.GetMainTimeline() != null)
                {
                    main = timelines.GetMainTimeline();
                    playedUnder = main.transform.parent;
                }
                return commands.GetHead() == null;
            });
            EngineLoop.RunFrame();

            Assert.Null(commands.GetHead());
            Assert.False(ReferenceEquals(main, null));
            Assert.Same(CameraMgr.Instance.GetDefaultMainCamera().transform.parent.parent, playedUnder);
            Assert.True(main == null);
        }
    }
}
