using System;
using System.Collections.Generic;
using System.Globalization;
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
        /// The host's press on a part or tool, and the time PC_Input takes before it casts its
        /// ray again.
        /// </summary>
        protected static void Hit(string path)
        {
            Host.Hit(path);
            Frames.RunUntil(() => !Host.InputPending);
            Wait(0.4);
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
