/*
 * Timed message command with text, a duration in seconds, button and loop flags, and a callback.
 */
using System;

namespace GLib.Common
{
    public class CountTimeMessageInfo : cmd_AsyncBase
    {
        public string text;
        public float time;//秒
        public bool showBtn;
        public bool isLoop = false;

        public Action callBack;
    }
}
