/*
 * Mirrors trace messages to the Unity console. Messages below the listener's own threshold are
 * skipped, and each remaining one is prefixed with its time of day. Warning and Error use the
 * matching Unity calls; Info, Trace and Emphasis all use the plain log.
 */
using System;

namespace GLib
{
    public class ConsoleTraceListener : TraceListener
    {
        public ConsoleTraceListener()
        {
        }

        public bool Create(EMTraceLevel nLevel = EMTraceLevel.Trace)
        {
            m_nLevel = nLevel;
            return true;
        }

        public override void Close()
        {
        }

        public override void onTrace(DateTime time, string msg, EMTraceLevel level)
        {
            if ((int)level < (int)m_nLevel)
                return;

            // The format "HH:mm.ss" puts a dot before the seconds, so 14:05:09 prints as
            // "14:05.09".
            string log = time.ToString("HH:mm.ss") + "  " + msg;

            switch (level)
            {
                case EMTraceLevel.Info:
                    UnityEngine.Debug.Log(log);
                    break;
                case EMTraceLevel.Trace:
                    UnityEngine.Debug.Log(log);
                    break;
                case EMTraceLevel.Warning:
                    UnityEngine.Debug.LogWarning(log);
                    break;
                case EMTraceLevel.Error:
                    UnityEngine.Debug.LogError(log);
                    break;
                case EMTraceLevel.Emphasis:
                    UnityEngine.Debug.Log(log);
                    break;
            }
        }
    };
}
