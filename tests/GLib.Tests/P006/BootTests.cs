using System;
using System.Collections.Generic;
using System.IO;
using GLib.Boot;
using GLib.Common;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P006
{
    /// <summary>
    /// The boot as Unity starts it, on the shipped data: a GSpawnPool and a LoadBootManager (craft
    /// MakiE) in the scene, then the player loop. Each boot runs in a fresh AppDomain, because the
    /// program keeps its settings, resources and singletons in statics that one boot fills for good.
    /// </summary>
    public class BootTests : IDisposable
    {
        private readonly TempDir m_Dir = new TempDir();

        public void Dispose()
        {
            m_Dir.Dispose();
        }

        /// <summary>
        /// ProductConfig.ini's server address and release go into GHelp as the file has them, with
        /// its language (1, Chinese) and the boot scene's craft.
        /// </summary>
        [Fact]
        public void TheBootReadsProductConfigIntoGHelp()
        {
            string[] read = BootDomain.RunShipped<BootRun>(m_Dir, "config");

            Assert.Equal(read[0], read[1]);
            Assert.Equal(new[] { "Chinese", "1" }, new[] { read[2], read[3] });
        }

        /// <summary>
        /// A ProductConfig.ini without a Language line still has its server address and release
        /// go into GHelp, with no language chosen.
        /// </summary>
        [Fact]
        public void AProductConfigWithoutALanguageStillGoesIntoGHelp()
        {
            string data = BootDomain.ShippedData();
            foreach (string file in Directory.GetFiles(data, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(m_Dir.Dir, file.Substring(data.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            string ini = Path.Combine(m_Dir.Dir, "StreamingAssets/ProductConfig.ini");
            File.WriteAllLines(ini, Array.FindAll(File.ReadAllLines(ini), line => !line.StartsWith("Language=")));

            string[] read = BootDomain.Run<BootRun>(m_Dir, "config");

            Assert.Equal(read[0], read[1]);
            Assert.Equal("none", read[2]);
        }

        /// <summary>
        /// CBoot's CGame walks the states as the loader finishes each stage; login never finishes
        /// here (no server), so the walk ends in Login.
        /// </summary>
        [Fact]
        public void GameClientWalksTheStatesAsTheLoaderFinishesEachStage()
        {
            Assert.Equal(new[] { "Init", "Create", "CreateClient", "Login" }, BootDomain.RunShipped<BootRun>(m_Dir, "states"));
        }
    }

    /// <summary>
    /// One boot, then the job: "config" gives what GHelp read, "states" the game client's walk.
    /// </summary>
    public class BootRun : BootDomain
    {
        protected override string[] Job(string job)
        {
            Start(ArtsCrafts.MakiE);
            Frames.RunUntil(() => GlobalGame.Instance != null && GlobalGame.Instance.GameClient != null);
            if (job == "config")
            {
                Dictionary<string, string> ini = new Dictionary<string, string>();
                foreach (string line in System.IO.File.ReadAllLines(System.IO.Path.Combine(Application.streamingAssetsPath, "ProductConfig.ini")))
                    if (line.Contains("="))
                        ini[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                return new[] { ini["ServerIP"] + " " + ini["ReleaseVer"], GHelp.GetIP() + " " + GHelp.GetReleaseVer(),
                    Singleton<LanguageData>.Instance.GetLanguageState().ToString(), ((int)GHelp.GetTechnology()).ToString() };
            }

            IGameClient client = GlobalGame.Instance.GameClient;
            List<string> states = new List<string> { client.GetState().ToString() };
            Frames.RunUntil(() =>
            {
                string state = client.GetState().ToString();
                if (state != states[states.Count - 1])
                    states.Add(state);
                return state == GameState.Login.ToString() || state == GameState.Error.ToString();
            });
            return states.ToArray();
        }
    }
}
