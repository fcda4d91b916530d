using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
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

        // The asset ids are StringHashPool's hashes of the two load paths.
        private const string Bundle0 = "#asset ABdata.asset\n"
            + "{\"type\": \"ABData\", \"fields\": {\"pathHashData\": [], \"dpRecords\": [], \"assetDatas\": [\n"
            + "  {\"asset\": 805092161, \"assetBundle\": 0, \"assetName\": \"Assets/Prefab/Boot/_Manager.prefab\"},\n"
            + "  {\"asset\": -1203733726, \"assetBundle\": 0, \"assetName\": \"Assets/Prefab/OtherConfig/_OtherConfig.prefab\"}]}}\n"
            + "#asset Assets/Prefab/Boot/_Manager.prefab\n{\"name\": \"_Manager\"}\n"
            + "#asset Assets/Prefab/OtherConfig/_OtherConfig.prefab\n{\"name\": \"_OtherConfig\"}\n";

        // The tables CSchemeCenter and the modules load before Login, here without records.
        private static readonly string[] Tables = { "Buff", "BuffEffect", "IntroConfig", "DefaultTransform", "Scene", "Model", "Language",
            "0/Tool", "0/UIText", "0/ProcessIntroduction", "0/TaskInfo", "0/Question", "0/Option", "0/AssistantNPC" };

        private readonly TempDir m_Dir = new TempDir();

        public void Dispose()
        {
            m_Dir.Dispose();
        }

        private string[] Boot(bool addGame)
        {
            m_Dir.Write("StreamingAssets/ProductConfig.ini", Ini);
            m_Dir.Write("StreamingAssets/0", Bundle0);
            m_Dir.Write("StreamingAssets/1", "");
            m_Dir.Write("StreamingAssets/updatescheme.xml", "<updatescheme />\n");
            foreach (string table in Tables)
                m_Dir.Write("Persistent/Scp/" + table + ".csv", "Id\n");

            AppDomain domain = AppDomain.CreateDomain("boot", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                BootRun run = (BootRun)domain.CreateInstanceAndUnwrap(typeof(BootRun).Assembly.FullName, typeof(BootRun).FullName);
                return run.Run(m_Dir.Dir, addGame);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void TheBootReadsProductConfigIntoGHelp()
        {
            Assert.Equal(new[] { "127.0.0.1", "http://127.0.0.1:8001", "http://127.0.0.1:8005", "http://127.0.0.1:8007/token", "dev", "7", "English", "ART_TEST" },
                Boot(false));
        }

        [Fact]
        public void GameClientWalksTheStatesAsTheLoaderFinishesEachStage()
        {
            // Login never finishes here (no server), so the walk ends in Login.
            Assert.Equal(new[] { "Init", "Create", "CreateClient", "Login" }, Boot(true));
        }
    }

    /// <summary>
    /// One boot inside its AppDomain, with the stand-in's data, streaming-assets and
    /// persistent-data folders under dir.
    /// </summary>
    public class BootRun : MarshalByRefObject
    {
        public string[] Run(string dir, bool addGame)
        {
            string[] names = { "UNITY_DATA_PATH", "UNITY_STREAMING_ASSETS", "UNITY_PERSISTENT_DATA" };
            string[] roots = { dir, Path.Combine(dir, "StreamingAssets"), Path.Combine(dir, "Persistent") };
            string[] old = Array.ConvertAll(names, Environment.GetEnvironmentVariable);
            for (int i = 0; i < names.Length; i++)
                Environment.SetEnvironmentVariable(names[i], roots[i]);
            try
            {
                new GameObject("GSpawnPool").AddComponent<GSpawnPool>();
                new GameObject("LoadBootManager").AddComponent<LoadBootManager>();
                Frames(() => GHelp.GetReleaseVer() == 7);
                if (!addGame)
                {
                    return new[] { GHelp.GetIP(), GHelp.GetDefaultWebUrl(), GHelp.GetWebApiUrl(WebURL.Courses), GHelp.GetLoginUrl(), GHelp.GetClusterName(),
                        GHelp.GetReleaseVer().ToString(), Singleton<LuaguegaDate>.Instance.GetLuaguegaState().ToString(), GHelp.GetTechnology().ToString() };
                }

                // What CBoot does once the loading window is up.
                CGame game = new GameObject("CGame").AddComponent<CGame>();
                List<string> states = new List<string> { game.GameClient.GetState().ToString() };
                Frames(() =>
                {
                    string state = game.GameClient.GetState().ToString();
                    if (state != states[states.Count - 1])
                        states.Add(state);
                    return state == GameState.Login.ToString() || state == GameState.Error.ToString();
                });
                return states.ToArray();
            }
            finally
            {
                for (int i = 0; i < names.Length; i++)
                    Environment.SetEnvironmentVariable(names[i], old[i]);
            }
        }

        // Runs frames, at most 20 seconds' worth, until done() holds.
        private static void Frames(Func<bool> done)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed.TotalSeconds < 20)
            {
                EngineLoop.RunFrame();
                System.Threading.Thread.Sleep(5);
            }
        }
    }
}
