/*
 * Keeps the most recent trace messages in memory as text lines. Messages are stored only while the
 * application is playing, and the level is not filtered.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GLib
{
    public class ScreenTraceListener : TraceListener
    {
        public bool Create(EMTraceLevel nLevel = EMTraceLevel.Trace)
        {
            m_nLevel = nLevel;
            return true;
        }

        public override void onTrace(DateTime time, string msg, EMTraceLevel level)
        {
            string temp = msg;
            PushMsg(temp);
        }

        List<string> mLines = new List<string>();

        public Vector2 scrollPosition = Vector2.zero;
        public Vector2 pos = new Vector2(30, 30);

        public bool bShow = false;

        /// <summary>
        /// Joins the arguments with ", ", so PushMsg("a", 3) stores "a, 3". A single message from
        /// onTrace is stored as it is.
        /// </summary>
        public void PushMsg(params object[] objs)
        {
            string temp = "";
            for (int i = 0; i < objs.Length; i++)
            {
                if (i == 0)
                {
                    temp += objs[i].ToString();
                }
                else
                {
                    temp += ", " + objs[i].ToString();
                }
            }
            if (Application.isPlaying)
            {
                // The oldest line is removed only when more than 1000 are held before adding, so
                // the list tops out at 1001 lines.
                if (mLines.Count > 1000)
                {
                    mLines.RemoveAt(0);
                }
                mLines.Add(temp);
            }
        }
    };
}
