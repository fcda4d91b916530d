using System;
using System.Collections.Generic;
using System.IO;
using GLib.Common;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P004
{
    /// <summary>
    /// Lua scripts: once the UI manager is up, CToLua (on the _Manager prefab) loads the main
    /// script Common.MainLua from its search path; LeftShift+Return opens the open-file dialog and
    /// runs the script chosen there in the same Lua state.
    /// </summary>
    public class LuaScriptJobTests : IDisposable
    {
        private readonly TempDir m_Dir = new TempDir();

        public void Dispose()
        {
            m_Dir.Dispose();
        }

        [Fact]
        public void TheBootLoadsTheMainScriptAndLeftShiftReturnRunsTheChosenOne()
        {
            m_Dir.Write("Scripts/pick.lua", "print('pick.lua sees LuaUIManager: ' .. tostring(LuaUIManager ~= nil))\n");

            string[] log = BootDomain.RunShipped<LuaRun>(m_Dir, Path.Combine(m_Dir.Dir, "Scripts/pick.lua"));

            Assert.Equal(new[] { "MainLua: main script loaded", "pick.lua sees LuaUIManager: true" }, log);
        }
    }

    /// <summary>
    /// One boot; the dialog's stand-in answers with the given file; what the scripts print is logged.
    /// </summary>
    public class LuaRun : BootDomain
    {
        protected override string[] Job(string file)
        {
            List<string> log = new List<string>();
            Application.logMessageReceived += (text, stack, type) =>
            {
                if (text.Contains("MainLua") || text.Contains("pick.lua"))
                    log.Add(text);
            };
            Start(ArtsCrafts.MakiE);
            Frames.RunUntil(() => log.Count == 1);
            Environment.SetEnvironmentVariable("UNITY_OPEN_FILE", file);
            try
            {
                Host.Key("LeftShift+Return");
                Frames.RunUntil(() => log.Count == 2);
            }
            finally
            {
                Environment.SetEnvironmentVariable("UNITY_OPEN_FILE", null);
            }
            return log.ToArray();
        }
    }
}
