/*
 * A singleton registry that maps integer ids to active triggers. Each Create method builds a
 * trigger and calls Setup. On failure it calls Release and returns INVALID_TRIGGER_ID; on success
 * AddTrigger stores the trigger, assigns the next free id and pushes that id into the trigger with
 * SetID. DeleteTrigger releases the trigger and removes it, and TimerTrigger calls it on itself
 * when its count runs out.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using GLib.Common;

namespace GLib.Lua
{
    public class TriggerManager
    {
        public const int INVALID_TRIGGER_ID = 0;
        public static readonly TriggerManager Instance = new TriggerManager();
        public TriggerManager() { }
        /// <summary>
        /// The counter is static and pre-incremented, so the first id handed out is 1. It is never
        /// reset and wraps on int overflow.
        /// </summary>
        static int s_nTriggerID = 0;
        /// <summary>
        /// Indexed by trigger type value; entry 0 is unused, and the statistics loop starts at 1.
        /// </summary>
        static readonly string[] szTriggerTypeName = new string[]
        {
    "",
    "日期触发器:DateTrigger",
    "定时触发器:TimerTrigger",
    "通用事件触发器:CommonEventTrigger",
        };
        protected Dictionary<int, ITrigger> m_triggerTable = new Dictionary<int, ITrigger>();

        public static TriggerManager getInstance()
        {
            return Instance;
        }
        // 创建定时触发器
        public int CreateTimerTrigger(string szCallFunc, int nInterval, int nTimes)
        {


            ITrigger pTrigger = new TimerTrigger(szCallFunc, nInterval, nTimes);
            if (!pTrigger.Setup())
            {
                pTrigger.Release();
                return (int)EM_Trigger_Def.INVALID_TRIGGER_ID;
            }
            return AddTrigger(pTrigger);
        }

        // 创建日期触发器
        public int CreateDateTrigger(string szCallFunc, int year, int month, int day, int hour, int minute, int wday)
        {
            ITrigger pTrigger = new DateTrigger(szCallFunc, year, month, day, hour, minute, wday);
            if (!pTrigger.Setup())
            {
                pTrigger.Release();
                return (int)EM_Trigger_Def.INVALID_TRIGGER_ID;
            }
            return AddTrigger(pTrigger);
        }

        // 创建事件触发器 
        public int CreateCommonEventTrigger(string szCallFunc, ushort wEventID, byte byType, string strEventMsg, UInt64 uid)
        {
            ITrigger pTrigger = new CommonEventTrigger(wEventID, byType, szCallFunc, strEventMsg, uid);
            if (!pTrigger.Setup())
            {
                pTrigger.Release();
                return (int)EM_Trigger_Def.INVALID_TRIGGER_ID;
            }
            return AddTrigger(pTrigger);
        }

        // 创建事件触发器 
        public int CreateCommonEventTrigger(string szCallFunc, ushort wEventID, byte byType, string strEventMsg, UInt32 id)
        {

            ITrigger pTrigger = new CommonEventTrigger(wEventID, byType, szCallFunc, strEventMsg, id);
            if (!pTrigger.Setup())
            {
                pTrigger.Release();
                return (int)EM_Trigger_Def.INVALID_TRIGGER_ID;
            }
            return AddTrigger(pTrigger);
        }

        // 加入触发器(加入到触发器表)
        public int AddTrigger(ITrigger pTrigger)
        {
            int tid = 0;
            // Advances the counter past ids already in use; after more than 1,000,000 collisions
            // it gives up and returns -1.
            while (m_triggerTable.ContainsKey(++s_nTriggerID))
            {
                if (++tid > 1000000)
                {
                    TRACE.ErrorLn("触发器ID竟然全部被占用????");
                    return -1;
                }
            }

            // error 数量太多的报警
            if (m_triggerTable.Count > 10000)
            {
                uint _Ticks = (uint)Api.GetTickCount();
                if (_Ticks > dwLastAlertTimes + 60 * 1000)
                {
                    dwLastAlertTimes = _Ticks;
                    TRACE.ErrorLn("触发器数目过多,请检查原因" + m_triggerTable.Count.ToString());
                }
            }

            m_triggerTable[s_nTriggerID] = pTrigger;

            // SetID comes after insertion, so the trigger knows the key it must use to delete
            // itself.
            pTrigger.SetID(s_nTriggerID);
            return s_nTriggerID;
        }

        // 将指定ID的触发器换出触发器表
        public Boolean DeleteTrigger(int id)
        {
            ITrigger pTrigger = null;
            // An unknown id returns false. A null entry is removed without a Release call.
            if (!m_triggerTable.TryGetValue(id, out pTrigger))
            {
                return false;
            }
            else
            {
                if (pTrigger != null)
                {
                    pTrigger.Release();
                }
                m_triggerTable.Remove(id);
                return true;
            }
        }
        static uint dwLastAlertTimes = 0;
        // 统计触发器信息
        public void OutputStatTriggerInfo()
        {

            // Counts triggers per type. Any type outside 1 to GTrigger_Count - 1 is tallied as
            // unknown.
            int[] nType = new int[(int)TriggerTypeDef.GTrigger_Count];
            int nOtherCount = 0;
            Dictionary<int, ITrigger>.Enumerator iter_trigger = m_triggerTable.GetEnumerator();

            while (iter_trigger.MoveNext())
            {
                int nTriggerType = iter_trigger.Current.Value.GetTriggerType();
                if (nTriggerType <= 0 || nTriggerType >= (int)TriggerTypeDef.GTrigger_Count)
                {
                    nOtherCount++;
                }
                else
                {
                    nType[nTriggerType]++;
                }
            }
            iter_trigger.Dispose();
            TRACE.TraceLn("-------------------- 开始输出触发器统计信息 ----------------------");
            for (int i = 1; i < (int)TriggerTypeDef.GTrigger_Count; i++)
            {
                if (nType[i] > 0)
                    TRACE.TraceLn("个数=" + nType[i].ToString() + " 触发器名：" + szTriggerTypeName[i]);
            }
            if (nOtherCount > 0)
            {
                TRACE.TraceLn("个数=" + nOtherCount.ToString() + " 倒，怎么还有未知的触发器，应该是版本问题.");
            }
            TRACE.TraceLn("*******总触发器个数：" + m_triggerTable.Count.ToString());
            TRACE.TraceLn("-------------------- 完成输出触发器统计信息 ----------------------");
        }
        // 根据ID找触发器Data
        public ITrigger FindTrigger(int id)
        {
            // Returns null when the id is not registered.
            ITrigger trigger = null;
            if (m_triggerTable.TryGetValue(id, out trigger))
            {
                return trigger;
            }
            else return null;
        }
    }
}
