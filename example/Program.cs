// The host's part of a launch: what Unity does when it starts this program. It puts the boot scene's
// objects in place (a GSpawnPool and a GameObject with LoadBootManager, whose inspector fields the boot
// scene sets: the craft and the PC platform), runs the engine stand-in's player loop, and hands the
// user's input to the engine from a file of host events, one a line (see the README):
//   Example.exe [--craft MakiE|Ornaments] [--seconds S] [--frames N] [--input FILE]
// After the last line the loop goes on until --seconds, --frames or Application.Quit; with an input file
// and neither limit, the run ends after the last line.
// Run it from the checkout's root: the stand-in's Application paths are relative to the current folder
// (Data/StreamingAssets holds the files the boot reads; PersistentData is where it copies them).
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using GLib;
using GLib.Boot;
using GLib.Common;
using UnityEngine;

namespace Example
{
    static class Program
    {
        static int Main(string[] args)
        {
            int maxFrames = 0;
            double maxSeconds = 0;
            string input = null;
            ArtsCrafts craft = ArtsCrafts.MakiE;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--frames")
                    maxFrames = int.Parse(args[i + 1], CultureInfo.InvariantCulture);
                else if (args[i] == "--seconds")
                    maxSeconds = double.Parse(args[i + 1], CultureInfo.InvariantCulture);
                else if (args[i] == "--input")
                    input = args[i + 1];
                else if (args[i] == "--craft" && (args[i + 1] == "MakiE" || args[i + 1] == "Ornaments"))
                    craft = (ArtsCrafts)Enum.Parse(typeof(ArtsCrafts), args[i + 1]);
                else
                {
                    Console.Error.WriteLine("usage: Example.exe [--craft MakiE|Ornaments] [--seconds S] [--frames N] [--input FILE]");
                    return 2;
                }
            }
            if (args.Length % 2 != 0)
            {
                Console.Error.WriteLine("usage: Example.exe [--craft MakiE|Ornaments] [--seconds S] [--frames N] [--input FILE]");
                return 2;
            }

            // The boot scene: the pool first, since the boot's resource loader takes its objects
            // from GSpawnPool.Instance; the boot object's fields are set before it wakes.
            new GameObject("GSpawnPool").AddComponent<GSpawnPool>();
            GameObject boot = new GameObject("LoadBootManager");
            boot.SetActive(false);
            LoadBootManager manager = boot.AddComponent<LoadBootManager>();
            manager.G_ArtsCrafts = craft;
            manager.m_platform = SystemPlatform.PC;
            boot.SetActive(true);

            Stopwatch clock = Stopwatch.StartNew();
            if (input != null)
            {
                foreach (string raw in File.ReadLines(input))
                {
                    string line = raw.Trim();
                    if (line.Length == 0 || line.StartsWith("#"))
                        continue;
                    if (EngineLoop.HasQuit || (maxSeconds > 0 && clock.Elapsed.TotalSeconds >= maxSeconds))
                        break;
                    Console.WriteLine("> " + line);
                    Event(line, maxSeconds > 0 ? maxSeconds - clock.Elapsed.TotalSeconds : 0);
                }
            }
            if (input == null || maxSeconds > 0 || maxFrames > 0)
                EngineLoop.Run(maxFrames, maxSeconds > 0 ? Math.Max(0.001, maxSeconds - clock.Elapsed.TotalSeconds) : 0);
            // At the end the player closes as on Application.Quit: OnApplicationQuit goes to every
            // behaviour (CGame stops its network and trace threads there).
            Application.Quit();
            EngineLoop.RunFrame();
            return 0;
        }

        // One host event: `verb rest`.
        static void Event(string line, double secondsLeft)
        {
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            int last = rest.LastIndexOf(' ');
            switch (verb)
            {
                case "wait":
                    double s = double.Parse(rest, CultureInfo.InvariantCulture);
                    EngineLoop.Run(0, secondsLeft > 0 ? Math.Min(s, secondsLeft) : s);
                    break;
                case "click":
                    Host.Click(rest);
                    break;
                case "type":
                    int split = rest.IndexOf(' ');
                    Host.Type(split < 0 ? rest : rest.Substring(0, split), split < 0 ? "" : rest.Substring(split + 1));
                    break;
                case "set":
                    Host.Set(last < 0 ? rest : rest.Substring(0, last), last < 0 ? "" : rest.Substring(last + 1));
                    break;
                case "hit":
                    Host.Hit(rest);
                    break;
                case "key":
                    Host.Key(rest);
                    break;
                case "focus":
                    Host.Focus(rest == "true");
                    break;
                case "screen":
                    Host.Screen(Console.Out);
                    break;
                default:
                    Console.WriteLine("host: unknown event '" + verb + "'");
                    break;
            }
            // A press and its release come in the frames that follow.
            while (Host.InputPending && !EngineLoop.HasQuit)
                EngineLoop.Run(1, 0);
        }
    }
}
