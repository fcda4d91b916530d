/*
 * Declares plain data holders: a talk id with its state, an error id with its state and a
 * task-failure flag, and a date and time split into integer fields with a weekday string.
 */
using UnityEngine;

namespace GLib.Common
{
    //TalkState
    public class TalkInfo
    {
        public string TalkId;

        public TalkState talkState;
    }

    public class ErrActionInfo
    {
        public string ErrId;


        public ErrActionState ErrState;

        public bool TaskFail = false;
    }




    public class TimeIntData
    {
        public int year;
        public int month;
        public int day;
        public int hour;
        public int minute;
        public int second;
        public string weekStr;
    }
}
