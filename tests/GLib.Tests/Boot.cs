using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using GLib.Boot;
using GLib.Common;
using GLib.UI;
using UnityEngine;

namespace GLib.Tests
{
    public static class Frames
    {
        /// <summary>
        /// Runs frames, a few milliseconds apart so that FixedUpdate steps come, until done()
        /// holds: at most the given number of frames, or 20 seconds.
        /// </summary>
        public static void RunUntil(Func<bool> done, int frames = int.MaxValue)
        {
            Stopwatch clock = Stopwatch.StartNew();
            for (int i = 0; i < frames && !done() && clock.Elapsed.TotalSeconds < 20; i++)
            {
                EngineLoop.RunFrame();
                Thread.Sleep(5);
            }
        }
    }

    /// <summary>
    /// One boot of the program as Unity starts it, in a fresh AppDomain (the program keeps its
    /// settings, resources and singletons in statics that one boot fills for good), with the
    /// engine stand-in's data, streaming-assets and persistent-data folders under a test's folder.
    /// </summary>
    public abstract class BootDomain : MarshalByRefObject
    {
        /// <summary>
        /// Runs the job of a new T in a fresh AppDomain, on the files the test wrote.
        /// </summary>
        public static string[] Run<T>(TempDir dir, string job) where T : BootDomain
        {
            return InDomain<T>(dir, job, null);
        }

        /// <summary>
        /// Runs the job of a new T in a fresh AppDomain on the data the program ships (the
        /// checkout's Data folder), with the persistent data in the test's folder.
        /// </summary>
        public static string[] RunShipped<T>(TempDir dir, string job) where T : BootDomain
        {
            return InDomain<T>(dir, job, ShippedData());
        }

        static string[] InDomain<T>(TempDir dir, string job, string data) where T : BootDomain
        {
            AppDomain domain = AppDomain.CreateDomain("boot", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                T run = (T)domain.CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName);
                return run.InRoots(dir.Dir, job, data);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// The checkout's Data folder, found upwards from the test assembly.
        /// </summary>
        public static string ShippedData()
        {
            for (string d = AppDomain.CurrentDomain.BaseDirectory; d != null; d = Path.GetDirectoryName(d))
                if (File.Exists(Path.Combine(d, "Data/StreamingAssets/ProductConfig.ini")))
                    return Path.Combine(d, "Data");
            throw new DirectoryNotFoundException("no Data/StreamingAssets above " + AppDomain.CurrentDomain.BaseDirectory);
        }

        public string[] InRoots(string dir, string job, string data = null)
        {
            string[] names = { "UNITY_DATA_PATH", "UNITY_STREAMING_ASSETS", "UNITY_PERSISTENT_DATA" };
            data = data ?? dir;
            string[] roots = { data, Path.Combine(data, "StreamingAssets"), Path.Combine(dir, "Persistent") };
            string[] old = Array.ConvertAll(names, Environment.GetEnvironmentVariable);
            for (int i = 0; i < names.Length; i++)
                Environment.SetEnvironmentVariable(names[i], roots[i]);
            try
            {
                return Job(job);
            }
            finally
            {
                for (int i = 0; i < names.Length; i++)
                    Environment.SetEnvironmentVariable(names[i], old[i]);
            }
        }

        protected abstract string[] Job(string job);

        /// <summary>
        /// A GSpawnPool and a LoadBootManager for the craft in the scene.
        /// </summary>
        protected static void Start(ArtsCrafts craft)
        {
            new GameObject("GSpawnPool").AddComponent<GSpawnPool>();
            GameObject boot = new GameObject("LoadBootManager");
            boot.SetActive(false);
            boot.AddComponent<LoadBootManager>().G_ArtsCrafts = craft;
            boot.SetActive(true);
        }

        /// <summary>
        /// Runs the player loop for the given seconds of real time.
        /// </summary>
        protected static void Wait(double seconds)
        {
            Stopwatch clock = Stopwatch.StartNew();
            Frames.RunUntil(() => clock.Elapsed.TotalSeconds >= seconds);
        }

        /// <summary>
        /// Runs the player loop until the window is open and shown.
        /// </summary>
        protected static T Until<T>(WindowModel model) where T : UIWindow
        {
            T window = null;
            Frames.RunUntil(() => (window = UIManager.Instance.GetWindow<T>(model)) != null && window.gameObject.activeSelf);
            return window;
        }

        /// <summary>
        /// The main menu, with its buttons' listeners added (in Start, the frame after it opens).
        /// </summary>
        protected static void Menu()
        {
            GHelp.MainWindow();
            Until<MainWindow>(WindowModel.MainWindow);
            Frames.RunUntil(() => false, 2);
        }

        /// <summary>
        /// What the screen shows now, as the host prints it.
        /// </summary>
        protected static string Screen()
        {
            StringWriter screen = new StringWriter();
            Host.Screen(screen);
            return screen.ToString();
        }

        /// <summary>
        /// The boot's files in their plain forms: ProductConfig.ini, bundle "0" (its ABdata.asset
        /// maps the hash of each asset's load path to it; an asset is {load path or "", file,
        /// text}), the empty bundle list "1", updatescheme.xml, and the tables without records.
        /// </summary>
        public static void WriteFiles(TempDir dir, string ini, string[] tables, string[][] assets)
        {
            dir.Write("StreamingAssets/ProductConfig.ini", ini);
            dir.Write("StreamingAssets/1", "");
            dir.Write("StreamingAssets/updatescheme.xml", "<updatescheme />\n");
            StringHashPool hashes = new StringHashPool();
            hashes.InitPool(new List<int>());
            StringBuilder map = new StringBuilder();
            StringBuilder bundle = new StringBuilder();
            foreach (string[] asset in assets)
            {
                if (asset[0] != "")
                    map.Append(map.Length == 0 ? "" : ",\n").Append("{\"asset\": " + hashes.GetHash(asset[0]) + ", \"assetBundle\": 0, \"assetName\": \"Assets/GResources/" + asset[1] + "\"}");
                bundle.Append("#asset Assets/GResources/" + asset[1] + "\n" + asset[2] + "\n");
            }
            dir.Write("StreamingAssets/0", "#asset ABdata.asset\n{\"type\": \"ABData\", \"fields\": {\"pathHashData\": [], \"dpRecords\": [], \"assetDatas\": [\n"
                + map + "]}}\n" + bundle);
            foreach (string table in tables)
                dir.Write("Persistent/Scp/" + table + ".csv", "Id\n");
        }
    }
}
