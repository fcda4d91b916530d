using System;
using GLib.Common;
using GLib.Render;
using GLib.UI;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P002
{
    /// <summary>
    /// The first scene and the camera stops, on the shipped sample: each test boots the
    /// program as Unity starts it, craft MakiE.
    /// </summary>
    public class SceneJobTests : IDisposable
    {
        private readonly TempDir m_Dir = new TempDir();

        public void Dispose()
        {
            m_Dir.Dispose();
        }

        /// <summary>
        /// The Scene table's load changes to map 0: the blink closes and opens again, scene "1"
        /// loads from its bundle (start, finish), asks for the splash, the loading window closes,
        /// and the scene's models stand at the table's positions; its music plays, and the
        /// workshop's environment puts the camera at the scene camera's stop.
        /// </summary>
        [Fact]
        public void TheSceneTableEntersTheFirstSceneWithItsModelsMusicAndCameraStop()
        {
            string[] log = BootDomain.RunShipped<SceneRun>(m_Dir, "scene");

            Assert.Equal(new[] { "blink start 0", "blink end", "load start 1", "logo window", "load finish 1" }, log[0].Split(','));
            Assert.Equal("box 0 0.8 0, wall 2 0.5 0, showcase 0 0.8 5", log[1]);
            Assert.Equal("music WorkshopMusic, loop True", log[2]);
            Assert.Equal("camera 0 1.2 -2, 10 0 0, blink 0", log[3]);
        }

        /// <summary>
        /// The scene's book (OpenBookUI): a press on it, from the main menu, opens the book window.
        /// </summary>
        [Fact]
        public void APressOnTheBookOpensTheBookWindow()
        {
            Assert.Equal(new[] { "book window True" }, BootDomain.RunShipped<SceneRun>(m_Dir, "book"));
        }

        /// <summary>
        /// A scene change that leaves asks the render side to load the current scene again.
        /// </summary>
        [Fact]
        public void LeavingTheSceneLoadsTheCurrentSceneAgain()
        {
            Assert.Equal(new[] { "load finish 1" }, BootDomain.RunShipped<SceneRun>(m_Dir, "leave"));
        }

        /// <summary>
        /// GHelp.SetCamera takes the DefaultTransform row: the rig turns and moves to its stop,
        /// then the caller's action runs.
        /// </summary>
        [Fact]
        public void SetCameraMovesTheRigToTheDefaultTransformStop()
        {
            Assert.Equal(new[] { "0 1.6 -2.5", "15 0 0" }, BootDomain.RunShipped<SceneRun>(m_Dir, "camera"));
        }
    }

    public class SceneRun : CraftRun
    {
        private string m_Events = "";

        protected override void Subscribe(IEventEngine events)
        {
            events.Subscibe(this, (ushort)EEvents.kEvent_ShowBlink, (byte)EEventSrcType.enm_EST_UI, 0, "test");
            events.Subscibe(this, (ushort)EEvents.kEvent_BlinkEnd, (byte)EEventSrcType.enm_EST_UI, 0, "test");
            events.Subscibe(this, (ushort)ESystemEvent.SCENE_LoadStart, (byte)EventType.NOTICE, 0, "test");
            events.Subscibe(this, (ushort)ESystemEvent.SCENE_LoadFinish, (byte)EventType.NOTICE, 0, "test");
            events.Subscibe(this, GameLogicDef.GVT_A_LOGOWINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, "test");
        }

        public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            string e = wEventID == (ushort)EEvents.kEvent_ShowBlink ? "blink start " + ((BlinkStart)pContext).mapID
                : wEventID == (ushort)EEvents.kEvent_BlinkEnd ? "blink end"
                : wEventID == (ushort)ESystemEvent.SCENE_LoadStart ? "load start " + ((SEventSceneLoadStart)pContext).strSceneName
                : wEventID == (ushort)ESystemEvent.SCENE_LoadFinish ? "load finish " + ((SEventSceneLoadFinish)pContext).strSceneName
                : "logo window";
            // Progress events go out under the load-finish id too; one line each.
            if (!m_Events.EndsWith(e))
                m_Events += (m_Events == "" ? "" : ",") + e;
        }

        protected override void Run(string job)
        {
            if (job == "camera")
            {
                bool done = false;
                GHelp.SetCamera(7, 1, true, () => done = true, 5f);
                Frames.RunUntil(() => done);
                Transform rig = HeroEntity.Instance.transform;
                Log.Add(V(rig.position));
                Log.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0} {1:0} {2:0}", rig.eulerAngles.x, rig.eulerAngles.y, rig.eulerAngles.z));
                return;
            }
            if (job == "book")
            {
                Menu();
                Frames.RunUntil(() => GameObject.Find("Book") != null);
                Hit("Book");
                Log.Add("book window " + (Until<BookWindow>(WindowModel.BookWindow) != null));
                return;
            }
            if (job == "leave")
            {
                Frames.RunUntil(() => m_Events.Contains("load finish 1"));
                Wait(0.5);
                m_Events = "";
                GlobalGame.Instance.EventEngine.FireExecute((ushort)eEventLogic.eEvent_SceneChange, (byte)eEventSrcType.eEST_GameLogicModule, 0, new gamelogic_SceneChange { nState = 3 });
                Wait(1);
                Log.Add(m_Events);
                return;
            }
            // The blink opens again within its quarter second; the loading window closes once the
            // scene is in (a loading window that never sees the load would time out and clear
            // the scene's models).
            Wait(0.5);
            Frames.RunUntil(() => UIManager.Instance.GetWindow<LoadingWindow>(WindowModel.Loading) == null);
            Log.Add(m_Events);
            Log.Add("box " + V(GameObject.Find("LacquerBox").transform.position) + ", wall " + V(GameObject.Find("ToolWall").transform.position)
                + ", showcase " + V(GameObject.Find("Showcase").transform.position));
            AudioSource music = AudioTagComponent.FindByAudioID(1001).audioSource;
            Log.Add("music " + music.clip.name + ", loop " + music.loop);
            Transform camera = Camera.main.transform;
            Log.Add("camera " + V(camera.position) + ", " + V(camera.eulerAngles) + ", blink " + HeroEntity.Instance.GetComponent<Quest.ScreenBlink>().currentAlpha);
        }
    }
}
