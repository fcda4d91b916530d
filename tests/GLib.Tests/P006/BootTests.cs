using System;
using System.Collections.Generic;
using GLib.Boot;
using GLib.Common;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P006
{
    /// <summary>
    /// The boot as Unity starts it: a GSpawnPool and a LoadBootManager in the scene, then the
    /// player loop. Each boot runs in a fresh AppDomain, because the program keeps its settings,
    /// resources and singletons in statics that one boot fills for good. The files are the boot's
    /// own plain forms: ProductConfig.ini, the empty bundle list "1", updatescheme.xml, and bundle
    /// "0" holding ABdata.asset and empty Prefab/Boot/_Manager and Prefab/OtherConfig/_OtherConfig.
    /// </summary>
    public class BootTests : IDisposable
    {
        private const string Ini = "[ProductIni]\nServerIP=127.0.0.1\nServerWebIP=http://127.0.0.1:8001\nCourseServerApi=http://127.0.0.1:8005\n"
            + "LoginServerApi=http://127.0.0.1:8007/token\nloadWebUrl=http://127.0.0.1:8004/\nClusterName=dev\nReleaseVer=7\nLanguage=2\n";

        // The empty _Manager and _OtherConfig prefabs of bundle "0".
        private static readonly string[][] Assets =
        {
            new[] { "Prefab/Boot/_Manager", "Prefab/Boot/_Manager.prefab", "{\"name\": \"_Manager\"}" },
            new[] { "Prefab/OtherConfig/_OtherConfig", "Prefab/OtherConfig/_OtherConfig.prefab", "{\"name\": \"_OtherConfig\"}" },
        };

        // The tables CSchemeCenter and the modules load before Login, here without records.
        private static readonly string[] Tables = { "Buff", "BuffEffect", "IntroConfig", "DefaultTransform", "Scene", "Model", "Language",
            "0/Tool", "0/UIText", "0/ProcessIntroduction", "0/TaskInfo", "0/Question", "0/Option", "0/AssistantNPC" };

        private readonly TempDir m_Dir = new TempDir();

        public void Dispose()
        {
            m_Dir.Dispose();
        }

        private string[] Boot(string job)
        {
            BootDomain.WriteFiles(m_Dir, Ini, Tables, Assets);
            return BootDomain.Run<BootRun>(m_Dir, job);
        }

        [Fact]
        public void TheBootReadsProductConfigIntoGHelp()
        {
            Assert.Equal(new[] { "127.0.0.1", "http://127.0.0.1:8001", "http://127.0.0.1:8005", "http://127.0.0.1:8007/token", "dev", "7", "English", "ART_TEST" },
                Boot("config"));
        }

        [Fact]
        public void GameClientWalksTheStatesAsTheLoaderFinishesEachStage()
        {
            // Login never finishes here (no server), so the walk ends in Login.
            Assert.Equal(new[] { "Init", "Create", "CreateClient", "Login" }, Boot("states"));
        }
    }

    /// <summary>
    /// One boot, then the job: "config" gives what GHelp read, "states" the game client's walk.
    /// </summary>
    public class BootRun : BootDomain
    {
        protected override string[] Job(string job)
        {
            Start(ArtsCrafts.ART_TEST);
            Frames.RunUntil(() => GHelp.GetReleaseVer() == 7);
            if (job == "config")
            {
                return new[] { GHelp.GetIP(), GHelp.GetDefaultWebUrl(), GHelp.GetWebApiUrl(WebURL.Courses), GHelp.GetLoginUrl(), GHelp.GetClusterName(),
                    GHelp.GetReleaseVer().ToString(), Singleton<LuaguegaDate>.Instance.GetLuaguegaState().ToString(), GHelp.GetTechnology().ToString() };
            }

            // What CBoot does once the loading window is up.
            CGame game = new GameObject("CGame").AddComponent<CGame>();
            List<string> states = new List<string> { game.GameClient.GetState().ToString() };
            Frames.RunUntil(() =>
            {
                string state = game.GameClient.GetState().ToString();
                if (state != states[states.Count - 1])
                    states.Add(state);
                return state == GameState.Login.ToString() || state == GameState.Error.ToString();
            });
            return states.ToArray();
        }
    }
}
