/*
 * Wraps one System.Action named as a stop-run callback, null until set.
 */
using System;

namespace GLib.Common
{
    public class OtherInformStopRun
    {
        public Action m_StopRunAction;
    }
}
