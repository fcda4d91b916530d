/*
 * Calls a Lua function every m_nInterval milliseconds, either a set number of times or without
 * limit. A fire count of 0 is turned into -1, which means unlimited. Each tick counts down a
 * positive count, and when it reaches zero the trigger removes itself through TriggerManager,
 * which releases the timer.
 */
using System;
using GLib;
using GLib.Common;
using UnityEngine;

namespace GLib.Lua
{
    public class TimerTrigger : ITrigger, ITimerHandler
    {
        public TimerTrigger()
        {
        }
        public TimerTrigger(string szCallFunc, int nInterval, int nFireTimes)
        {
            m_szCallFunc = szCallFunc;
            m_nInterval = nInterval;
            m_nFireTimes = nFireTimes;
            m_nTriggerID = (int)EM_Trigger_Def.INVALID_TRIGGER_ID;
        }
        public Boolean Setup()
        {
            if (m_nFireTimes == 0)
            {
                // Zero is turned into -1, the same repeat count DateTrigger uses for its endless
                // timer.
                m_nFireTimes = -1;
            }
            GLib.Common.GHelp.SetTimer(0, m_nInterval, this, m_nFireTimes, m_szCallFunc);
            return true;
        }
        public void Release()
        {
            GLib.Common.GHelp.KillTimer(0, this);
        }
        public void OnTimer(TimerInfo ti)
        {
            // With no function name the tick does nothing, and the count is not decremented.
            if (String.IsNullOrEmpty(m_szCallFunc))
            {
            }
            else
            {
                // The value is computed as unsigned. For -1 it becomes 4294967294, which is never
                // 0, so an unlimited trigger is never deleted. For a count of 3 the values are 2,
                // 1 and 0, and the trigger is deleted after the third call.
                uint remaintimes = (uint)m_nFireTimes - 1;
                if (m_nFireTimes > 0)
                {
                    m_nFireTimes = (int)remaintimes;
                }
                GLib.Common.GHelp.ToLuaDataByFunction(m_szCallFunc, m_nTriggerID);
                if (remaintimes == 0)
                {
                    // The Lua function has already run at this point. DeleteTrigger calls Release,
                    // which kills this timer.
                    TriggerManager.getInstance().DeleteTrigger(m_nTriggerID);
                }
            }
        }
        public void SetID(int id)
        {
            m_nTriggerID = id;
        }
        public int GetID()
        {
            return m_nTriggerID;
        }
        public int GetTriggerType() { return (int)TriggerTypeDef.GTrigger_Timer; }

        protected string m_szCallFunc;   // 调用的Lua方法
        protected int m_nInterval;     // 触发间隔
        protected int m_nFireTimes;    // 总共触发次数
        protected int m_nTriggerID;    // 触发器ID
    }
}
