// The host's part of a launch: what Unity does when it starts this program. It puts the boot scene's
// objects in place (a GSpawnPool and a GameObject with LoadBootManager) and runs the engine stand-in's
// player loop until Application.Quit or a limit given on the command line:
//   Example.exe [--frames N] [--seconds S]
// Run it from the checkout's root: the stand-in's Application paths are relative to the current folder
// (Data/StreamingAssets holds the files the boot reads; PersistentData is where it copies them).
using System;
using System.Globalization;
using GLib;
using GLib.Boot;
using UnityEngine;

namespace Example
{
    static class Program
    {
        static int Main(string[] args)
        {
            int maxFrames = 0;
            double maxSeconds = 0;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--frames")
                {
                    maxFrames = int.Parse(args[i + 1], CultureInfo.InvariantCulture);
                }
                else if (args[i] == "--seconds")
                {
                    maxSeconds = double.Parse(args[i + 1], CultureInfo.InvariantCulture);
                }
                else
                {
                    Console.Error.WriteLine("usage: Example.exe [--frames N] [--seconds S]");
                    return 2;
                }
            }

            // The boot scene: the pool first, since the boot's resource loader takes its objects
            // from GSpawnPool.Instance.
            new GameObject("GSpawnPool").AddComponent<GSpawnPool>();
            new GameObject("LoadBootManager").AddComponent<LoadBootManager>();

            EngineLoop.Run(maxFrames, maxSeconds);
            // At a limit the player closes as on Application.Quit: OnApplicationQuit goes to every
            // behaviour (CGame stops its network and trace threads there).
            Application.Quit();
            EngineLoop.RunFrame();
            return 0;
        }
    }
}
