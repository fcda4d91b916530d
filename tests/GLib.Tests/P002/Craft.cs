using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using GLib.Common;
using GLib.Render;
using GLib.UI;
using UnityEngine;

namespace GLib.Tests.P002
{
    /// <summary>
    /// One boot of the program on the shipped data, craft MakiE, run until the first scene is in
    /// (the tool wall holds its tools), then the job a test asks for; the user's clicks and
    /// presses go in through the host. Jobs add lines to the log they return.
    /// </summary>
    public abstract class CraftRun : BootDomain, IEventExecuteSink
    {
        protected readonly List<string> Log = new List<string>();

        protected override string[] Job(string job)
        {
            Start(ArtsCrafts.MakiE);
            Frames.RunUntil(() => GlobalGame.Instance != null);
            Subscribe(GlobalGame.Instance.EventEngine);
            Frames.RunUntil(() => UnityEngine.Object.FindObjectsOfType<ToolBase>().Length == 2 && MonoBehaviourEX<UICommandHandlerAsync>.Instance != null);
            Run(job);
            return Log.ToArray();
        }

        /// <summary>
        /// Subscribes the run to the events it logs, before the scene loads.
        /// </summary>
        protected virtual void Subscribe(IEventEngine events)
        {
        }

        protected abstract void Run(string job);

        public virtual void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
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
        /// The host's press on a part or tool, and the time PC_Input takes before it casts its
        /// ray again.
        /// </summary>
        protected static void Hit(string path)
        {
            Host.Hit(path);
            Frames.RunUntil(() => !Host.InputPending);
            Wait(0.4);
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

        protected static T Until<T>(WindowModel model) where T : UIWindow
        {
            T window = null;
            Frames.RunUntil(() => (window = UIManager.Instance.GetWindow<T>(model)) != null && window.gameObject.activeSelf);
            return window;
        }

        protected void Screen()
        {
            StringWriter screen = new StringWriter();
            Host.Screen(screen);
            Log.Add(screen.ToString());
        }

        protected static string V(Vector3 v)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:0.##} {1:0.##} {2:0.##}", v.x, v.y, v.z);
        }

        protected static T Part<T>(string name) where T : Component
        {
            return GameObject.Find(name).GetComponent<T>();
        }
    }
}
