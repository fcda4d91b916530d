using System;
using System.Collections.Generic;
using GLib.Boot;
using GLib.Common;
using GLib.Render;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P002
{
    /// <summary>
    /// Jobs of the whole program after its boot (J3 enter the first scene, J12 camera stops, J14
    /// music): each test boots the program in a fresh AppDomain as Unity starts it (GSpawnPool and
    /// LoadBootManager, craft MakiE), with the _Manager prefab carrying CBoot and UIManager, the PC
    /// rig carrying the camera, GlobalQualitySetting, ScreenBlink and HeroEntity, and the tables
    /// and assets the job reads.
    /// </summary>
    public class SceneJobTests : IDisposable
    {
        private readonly TempDir m_Dir = new TempDir();

        public void Dispose()
        {
            m_Dir.Dispose();
        }

        // ProductConfig.ini, the boot's files and the tables: Scene row 0 is scene "1",
        // DefaultTransform row 5 a camera stop.
        private string[] Run(string job)
        {
            BootDomain.WriteFiles(m_Dir, SceneRun.Ini, SceneRun.Tables, SceneRun.Assets);
            m_Dir.Write("Persistent/Scp/Scene.csv", "Id,SceneName,BornPosition,BornAngle,BackgroundMusic,CameraPosition,CameraLookAt,CameraFieldView,MapName,SceneOtherPrefab,SceneOtherPrefabPos,IsSceneLoadFinish\n"
                + "0,1,0;0;0,0,,0;0;0,0;0;0,60,Workshop,,,\n");
            m_Dir.Write("Persistent/Scp/DefaultTransform.csv", "Id,Pos,Rorate,Scale\n5,(0;0;1),(0;30;0),(1;1;1)\n");
            return BootDomain.Run<SceneRun>(m_Dir, job);
        }

        /// <summary>
        /// The Scene table's load changes to map 0 for MakiE (Dx9): the blink closes, StageManager sends the
        /// load command, SceneManager loads scene "1" from its bundle (start, finish), scene "1" as
        /// the first scene asks for the splash window, SceneModelClient (subscribed before the test)
        /// takes the finish and, the row naming no other prefabs, reports the scene's models loaded,
        /// and the stage ends.
        /// </summary>
        [Fact]
        public void TheSceneTableEntersTheFirstSceneThroughBlinkStageAndSceneManager()
        {
            Assert.Equal(new[] { "blink 0", "load start 1", "logo window", "scene models loaded", "load finish 1", "stage end 0" }, Run("J3"));
        }

        /// <summary>
        /// GHelp.SetCamera takes the DefaultTransform row: the hero (the rig) tweens to its position,
        /// turns to its rotation, and then the caller's action runs.
        /// </summary>
        [Fact]
        public void SetCameraTweensTheHeroToTheDefaultTransformRow()
        {
            Assert.Equal(new[] { "0 0 1", "0 30 0" }, Run("J12"));
        }

        /// <summary>
        /// GHelp.PlayMusic goes through the render command handler to AudioAssetManager, which
        /// finds the asset's path in AudioAssetRecords and plays its clip under the listener.
        /// </summary>
        [Fact]
        public void PlayMusicPlaysTheRecordedAssetsClipUnderTheListener()
        {
            Assert.Equal(new[] { "AudioMusic", "Lacquer", "True", "AudioParent", "Camera" }, Run("J14"));
        }
    }

    /// <summary>
    /// One boot, then the job; the events the job fires are logged as they arrive.
    /// </summary>
    public class SceneRun : BootDomain, IEventExecuteSink
    {
        internal const string Ini = "[ProductIni]\nServerIP=127.0.0.1\nServerWebIP=http://127.0.0.1\nLoginServerApi=http://127.0.0.1\nloadWebUrl=http://127.0.0.1/\nLanguage=1\n";

        internal static readonly string[] Tables = { "Buff", "BuffEffect", "IntroConfig", "Model", "Language",
            "1/Tool", "1/UIText", "1/ProcessIntroduction", "1/TaskInfo", "1/Question", "1/Option", "1/AssistantNPC" };

        // Load path → the asset of bundle "0" and its text.
        internal static readonly string[][] Assets =
        {
            new[] { "Prefab/Boot/_Manager", "Prefab/Boot/_Manager.prefab", @"{""name"": ""_Manager"", ""components"": [
                {""type"": ""GLib.Boot.CBoot""},
                {""type"": ""UIManager"", ""fields"": {""windowsContainer"": {""ref"": ""Windows""}, ""specialTopContainer"": {""ref"": ""Windows""}, ""windowsCenterContainer"": {""ref"": ""Windows""}}}],
                ""children"": [{""name"": ""Windows"", ""rectTransform"": {}}]}" },
            new[] { "Config/UI/UIAsyncConfig", "Config/UI/UIAsyncConfig.asset", @"{""type"": ""UIWindowsModelConfig"", ""fields"": {""WindowsModelConfig"": [
                {""winModel"": ""Loading"", ""prefab"": {""path"": ""Prefab/UI/LoadingWindow""}, ""subNode"": []}]}}" },
            new[] { "Prefab/UI/LoadingWindow", "Prefab/UI/LoadingWindow.prefab", @"{""name"": ""LoadingWindow"", ""rectTransform"": {}, ""components"": [
                {""type"": ""GLib.UI.LoadingWindow"", ""fields"": {""m_LoadingRoot"": {""ref"": ""Root""}, ""Tips"": {""ref"": ""Root/Tips""}, ""ProNum"": {""ref"": ""Root/ProNum""},
                    ""m_processLine"": {""ref"": ""Root/Line""}, ""m_RectpBg"": {""ref"": ""Root""}, ""m_RectInterludeImg"": {""ref"": ""Root""}}}],
                ""children"": [{""name"": ""Root"", ""rectTransform"": {}, ""children"": [
                    {""name"": ""Tips"", ""rectTransform"": {}, ""components"": [{""type"": ""UnityEngine.UI.Text""}]},
                    {""name"": ""ProNum"", ""rectTransform"": {}, ""components"": [{""type"": ""UnityEngine.UI.Text""}]},
                    {""name"": ""Line"", ""rectTransform"": {}, ""components"": [{""type"": ""UnityEngine.UI.Image""}]}]}]}" },
            new[] { "Prefab/OtherConfig/_OtherConfig", "Prefab/OtherConfig/_OtherConfig.prefab", @"{""name"": ""_OtherConfig""}" },
            new[] { "Prefab/Boot/XRRig_PC", "Prefab/Boot/XRRig_PC.prefab", @"{""name"": ""XRRig_PC"", ""active"": false, ""components"": [
                {""type"": ""GLib.Render.GlobalQualitySetting"", ""fields"": {""m_mainCamera"": {""ref"": ""Camera""}}},
                {""type"": ""Quest.ScreenBlink""},
                {""type"": ""GLib.Render.HeroEntity""}],
                ""children"": [{""name"": ""Camera"", ""components"": [{""type"": ""UnityEngine.Camera""}]}]}" },
            new[] { "Scene/1/1", "Scene/1/1.unity", "" },
            new[] { "ScriptableObject/Audio/AudioAssetRecords", "ScriptableObject/Audio/AudioAssetRecords.asset",
                @"{""type"": ""AssetRecordsData"", ""fields"": {""assetRecords"": [{""id"": 1203, ""path"": ""Audio/Lacquer""}]}}" },
            new[] { "Audio/Lacquer", "Audio/Lacquer.asset", @"{""type"": ""GLib.Render.AudioAssetObject"", ""fields"": {""audioClip"": {""asset"": ""Lacquer.wav""}}}" },
            new[] { "", "Audio/Lacquer.wav", "" },
        };

        private readonly List<string> m_Log = new List<string>();

        protected override string[] Job(string job)
        {
            Start(ArtsCrafts.MakiE);
            Frames.RunUntil(() => GlobalGame.Instance != null);
            IEventEngine events = GlobalGame.Instance.EventEngine;
            events.Subscibe(this, GameLogicDef.GREN_BLINK_START, (byte)EMEventSource.EVENTSOURCE_LOGIC, 0, "test");
            events.Subscibe(this, (ushort)ESystemEvent.SCENE_LoadStart, (byte)EventType.NOTICE, 0, "test");
            events.Subscibe(this, (ushort)ESystemEvent.SCENE_LoadFinish, (byte)EventType.NOTICE, 0, "test");
            events.Subscibe(this, (ushort)EventIdDefine.EVENT_ID_STAGEEND, (byte)EM_EventSourceType.ESOURCE_RUNTIME, 0, "test");
            events.Subscibe(this, GameLogicDef.GVT_A_LOGOWINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, "test");
            events.Subscibe(this, GLib.Scripts.EVENTID.EventSceneLoadComplete, (byte)GLib.Client.ENTITY_TYPE.TYPE_PLAYER, 0, "test");

            // Every job starts once the first scene is in.
            Frames.RunUntil(() => m_Log.Contains("stage end 0"));
            if (job == "J3" || !m_Log.Contains("stage end 0"))
                return m_Log.ToArray();
            if (job == "J12")
            {
                bool done = false;
                GHelp.SetCamera(5, 1, true, () => done = true, 5f);
                Frames.RunUntil(() => done);
                Transform hero = HeroEntity.Instance.transform;
                return new[] { Round(hero.position), Round(hero.eulerAngles) };
            }
            GHelp.PlayMusic(1203, AudioTagClass.AudioMusic, AudioTagClass.SceneBackground, 0.7f, true);
            Frames.RunUntil(() => AudioTagComponent.FindByAudioID(1203) != null);
            AudioTagComponent music = AudioTagComponent.FindByAudioID(1203);
            if (music == null)
                return new[] { "no music" };
            return new[] { music.AudioTag1, music.audioSource.clip.name, music.audioSource.loop.ToString(),
                music.transform.parent.name, music.transform.parent.parent.name };
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            if (wEventID == GameLogicDef.GREN_BLINK_START)
                m_Log.Add("blink " + ((BlinkStart)pContext).mapID);
            else if (wEventID == (ushort)ESystemEvent.SCENE_LoadStart)
                m_Log.Add("load start " + ((SEventSceneLoadStart)pContext).strSceneName);
            else if (wEventID == (ushort)ESystemEvent.SCENE_LoadFinish)
                m_Log.Add("load finish " + ((SEventSceneLoadFinish)pContext).strSceneName);
            else if (wEventID == (ushort)EventIdDefine.EVENT_ID_STAGEEND)
                m_Log.Add("stage end " + ((SEventSenceEndData_C)pContext).nMapID);
            else if (wEventID == GameLogicDef.GVT_A_LOGOWINDOW)
                m_Log.Add("logo window");
            else
                m_Log.Add("scene models loaded");
        }

        // The hero turns until within 0.1 degree of the row's rotation.
        private static string Round(Vector3 v)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0} {1:0} {2:0}", v.x, v.y, v.z);
        }
    }
}
