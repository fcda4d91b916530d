using GLib.Common;
using System;
using UnityEngine;

namespace GLib.UI
{
    /// <summary>
    /// What a tip element is set up with; RecycleKeyID is the pool key the element goes back under.
    /// </summary>
    public class BaseElementDef
    {
        public string RecycleKeyID;
    }

    /// <summary>
    /// A sliding banner: it moves for duration, stays for displayTime, then fades over fadeoutTime.
    /// </summary>
    public class NotificationElementDef : BaseElementDef
    {
        public string ContentTxt;
        public Color TxtColor;
        public float duration;
        public float displayTime;
        public float fadeoutTime;
        public Action OverBack;
    }

    /// <summary>
    /// A pinned banner with an icon.
    /// </summary>
    public class NotificationStopTopElementDef : BaseElementDef
    {
        public string ContentTxt;
        public Color TxtColor;
        public EMFInfoIcon Icon;
        public Action OverBack;
    }

    /// <summary>
    /// The last tip shown: where, what and when.
    /// </summary>
    public class NowTipsInfo
    {
        public EMInfoPos eMInfoPos;
        public string tipsText;
        public DateTime tipDateTime;
    }
}
