/*
 * Calls a Lua function when the local date and time match a pattern. Setup starts a 30-second
 * repeating timer. Each tick converts the current UTC time to Unix seconds and tests it against
 * the stored year, month, day, weekday, hour and minute, where a negative field matches anything.
 * After a match the trigger stays quiet for 30 minutes, so a single minute, which spans about two
 * ticks, fires only once.
 */
using System;
using GLib;
using GLib.Common;
using UnityEngine;

namespace GLib.Lua
{
    //////////////////////////////////////////////////////////////////////

    // 日期触发器类
    public class DateTrigger : ITrigger, ITimerHandler
    {

        // 构造
        public DateTrigger(string szCallFunc, int year, int month, int day, int hour, int minute, int wday)
        {

            m_szCallFunc = szCallFunc;
            m_nYear = year;
            m_nMonth = month;
            m_nDay = day;
            m_nHour = hour;
            m_nMinute = minute;
            m_nWDay = wday;
            m_nTriggerID = (int)EM_Trigger_Def.INVALID_TRIGGER_ID;
            m_dwLastCheck = 0;
            m_nCheckTimer = 0;
        }


        // 设置触发器
        public Boolean Setup()
        {
            // Uses a 30,000 ms interval with a repeat count of -1.
            GLib.Common.GHelp.SetTimer(0, 30 * 1000, this, -1, m_szCallFunc);
            return true;
        }
        // 释放触发器
        public void Release()
        {
            GLib.Common.GHelp.KillTimer(0, this);
        }

        // 定时器
        public void OnTimer(TimerInfo ti)
        {
            //保证每半个小时只执行一次
            if (m_dwLastCheck != 0 && Api.GetTickCount() - (Int64)m_dwLastCheck < 30 * 60 * 1000)
            {
                return;
            }
            // Current time as whole seconds since the Unix epoch.
            uint now = (uint)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            // The subtraction is unsigned. On the first tick m_nCheckTimer is 0, so the gap is
            // huge and the normal branch is taken.
            uint deltime = now - m_nCheckTimer;
            // A gap of 61 to 599 seconds is scanned in 10-second steps from the last check up to
            // now, stopping at the first match. For example, last 1000 and now 1200 checks 1000,
            // 1010, … 1190. Any other gap checks only now.
            if (deltime > 60 && deltime < 10 * 60)
            {
                // 时间跳跃
                for (uint t = m_nCheckTimer; t < now; t += 10)
                {
                    if (CheckTime(t))
                    {
                        //如果检查到了跳变，表示时间调过了，else 没有跳变，表示是对时间进行了操作。
                        TRACE.WarningLn("可能改了时间，或者时间发生了跳跃");
                        break;
                    }
                }
            }
            else
            {
                // 其他正常检查
                CheckTime(now);
            }
            // Stored so the next tick can measure the gap since this one.
            m_nCheckTimer = now;
            return;
        }

        // 检查时间
        private Boolean CheckTime(uint t)
        {
            // 转换时间格式
            DateTime tm = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(t).ToLocalTime();
            // A value of -1 is a wildcard. For example, year, month and day -1, wday 1, hour 8 and
            // minute 0 fires on Mondays at 08:00 local time, since DayOfWeek counts Sunday as 0.
            if (m_nYear >= 0 && tm.Year != m_nYear) return false;
            if (m_nMonth >= 0 && tm.Month != m_nMonth) return false;
            if (m_nDay >= 0 && tm.Day != m_nDay) return false;
            if (m_nWDay >= 0 && (int)tm.DayOfWeek != m_nWDay) return false;
            if (m_nHour >= 0 && tm.Hour != m_nHour) return false;
            if (m_nMinute >= 0 && tm.Minute != m_nMinute) return false;

            // 通知脚本函数
            m_dwLastCheck = (uint)Api.GetTickCount();
            GLib.Common.GHelp.ToLuaDataByFunction(m_szCallFunc, m_nTriggerID);
            return true;
        }
        public void SetID(int id)
        {
            m_nTriggerID = id;
        }
        public int GetID()
        {
            return m_nTriggerID;
        }
        public int GetTriggerType() { return (int)TriggerTypeDef.GTrigger_Date; }

        private string m_szCallFunc;   // 调用的Lua方法
        private int m_nYear;            // 年月日时分周日
        private int m_nMonth;
        private int m_nDay;
        private int m_nHour;
        private int m_nMinute;
        private int m_nWDay;
        private int m_nTriggerID;       // 触发器ID
        // 时钟相关
        private uint m_dwLastCheck;     // 上次触发检查
        private uint m_nCheckTimer;     // 上次检查
    }
}
