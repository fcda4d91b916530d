/*
 * Checks the script command path: names registered through RegisterLuaCmd, ClientRunScript
 * splitting a script on semicolons into calls, and each call reaching its handler with the command
 * name and a CLuaParam of arguments read by position.
 */
using System.Collections.Generic;
using GLib.Lua;
using Xunit;

namespace GLib.Tests.P001
{
    /// <summary>
    /// Script commands: CLuaCmdParser splits the text into calls and LuaManager hands each to the
    /// handler registered under its name.
    /// </summary>
    public class LuaCmdTests
    {
        [Fact]
        public void EachCallReachesItsHandlerWithItsArguments()
        {
            LuaManager lua = new LuaManager();
            List<string> calls = new List<string>();
            // The handler reads argument 0 as an int and argument 1 as a string, so moveto(3,
            // "a,b") logs moveto:3|a,b and the comma inside the quotes stays in the string.
            lua.RegisterLuaCmd("moveto", (key, p) => calls.Add(key + ":" + p.GetInt(0) + "|" + p.GetString(1)), "move");
            lua.RegisterLuaCmd("say", (key, p) => calls.Add(key + ":" + p.GetString(0)), "say");

            Assert.True(lua.ClientRunScript("moveto(3, \"a,b\");say('hi')"));

            Assert.Equal(new[] { "moveto:3|a,b", "say:hi" }, calls);
        }

        [Fact]
        public void ASpaceBeforeTheClosingParenthesisStillEndsTheCall()
        {
            LuaManager lua = new LuaManager();
            List<string> calls = new List<string>();
            lua.RegisterLuaCmd("say", (key, p) => calls.Add(key + ":" + p.GetString(0)), "say");
            lua.RegisterLuaCmd("moveto", (key, p) => calls.Add(key + ":" + p.GetInt(0)), "move");

            // The space between "hi" and the closing parenthesis does not reach the argument, and
            // the moveto call after it still runs.
            Assert.True(lua.ClientRunScript("say(\"hi\" );moveto(3)"));

            Assert.Equal(new[] { "say:hi", "moveto:3" }, calls);
        }

        [Fact]
        public void ASecondHandlerForTheSameCommandIsRefused()
        {
            LuaManager lua = new LuaManager();
            List<string> calls = new List<string>();
            Assert.True(lua.RegisterLuaCmd("say", (key, p) => calls.Add("first"), "say"));
            Assert.False(lua.RegisterLuaCmd("say", (key, p) => calls.Add("second"), "say"));

            // Dispatching directly with an empty CLuaParam shows that the refused registration
            // left the first handler in place.
            lua.DispatchLuaCmd("say", new GLib.Common.CLuaParam());

            Assert.Equal(new[] { "first" }, calls);
        }
    }
}
