using System;
using System.Collections.Generic;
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
        /// ProductConfig.ini's server address, language and release go into GHelp, with the
        /// boot scene's craft.
        /// </summary>
        [Fact]
        public void TheBootReadsProductConfigIntoGHelp()
        {
            Assert.Equal(new[] { "127.0.0.1", "1", "Chinese", "1" }, BootDomain.RunShipped<BootRun>(m_Dir, "config"));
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
                return new[] { GHelp.GetIP(), GHelp.GetReleaseVer().ToString(), Singleton<LuaguegaDate>.Instance.GetLuaguegaState().ToString(), ((int)GHelp.GetTechnology()).ToString() };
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
