/*
 * Keeps a list of timers, each tied to a handler and an ID, and fires them from Dispatch, which
 * the owner must call regularly after Create. Removal only flags an entry, and Dispatch deletes
 * flagged entries as it walks the list, so handlers can add or remove timers while being called. A
 * timer runs a fixed number of times, or until removed when created with a call count of -1.
 */
using System;
using System.Collections.Generic;

namespace GLib
{
    public class TimerInfo
    {
        public int timerId;
        public int interval;
        public int remainCount;
    }

    public class CTimerManager : GLib.ITimerManager
    {
        /// <summary>
        /// Adds bookkeeping to the public fields; the handler receives this object itself in
        /// OnTimer.
        /// </summary>
        class InterTimerInfo : TimerInfo
        {
            public ITimerHandler handler;
            public int lastCheckTick;
            public bool needRemove;
            public string desc;
        
        }

        private List<InterTimerInfo> mList = null;
        private int mLastUpdateTick = 0;
        /// <summary>
        /// Raised on each add and lowered when RemoveTimer flags an entry; PrintTimerInfo prints
        /// it.
        /// </summary>
        private UInt32 m_dwTimerCount = 0;
        public CTimerManager()
        {
            mList = new List<InterTimerInfo>(32);
        }

        public bool Create()
        {
            mLastUpdateTick = Api.GetTickCount();
            return true;
        }
        public void Release()
        {
            if (mList != null) mList.Clear();
        }
        public void AddTimer(ITimerHandler handler, int timerId, int interval, string desc)
        {
            // -1 makes the timer repeat until removed; the bool result is dropped.
            AddTimer(handler, timerId, interval, -1, desc);
        }

        public bool AddTimer(ITimerHandler handler, int timerId, int interval, int callCount, string desc)
        {
            // Rejects a missing handler, a non-positive interval, and any call count other than -1
            // or a positive number.
            if (handler == null || interval<=0 || callCount == 0 || callCount<-1)
            {
                return false;
            }

            for (int i = 0; i < mList.Count; ++i )
            {
                InterTimerInfo info = mList[i];
                // Flagged entries are ignored, so a timer removed earlier can be re-added with the
                // same handler and ID before Dispatch purges the old entry.
                if (info.needRemove == false && info.handler == handler && info.timerId == timerId)
                {
                    TRACE.WarningLn("重复添加相同的定时器 id=" + timerId + ",interval=" + interval + ",desc=" + desc);
                    return false;
                }
            }

            InterTimerInfo cell = new InterTimerInfo();

            cell.timerId = timerId;
            cell.handler = handler;
            cell.interval = interval;
            cell.remainCount = callCount;
            // The first firing is due one interval after adding.
            cell.lastCheckTick = Api.GetTickCount();
            cell.needRemove = false;
            cell.desc = desc;
            mList.Add(cell);
            ++m_dwTimerCount;
            return true;
        }

        public void RemoveTimer(ITimerHandler handler, int timerId)
        {
            if (handler == null)
            {
                return;
            }

            InterTimerInfo info = mList.Find(delegate(InterTimerInfo item) { return !item.needRemove && item.timerId == timerId && item.handler == handler; });

            if (info != null)
            {
                info.needRemove = true;
                m_dwTimerCount--;
            }
        }
        /// <summary>
        /// 删除所有对应handler的定时器
        /// </summary>
        /// <param name="handler"></param>
        public void RemoveTimer(ITimerHandler handler)
        {
            if (handler == null) return;
            for (int i = 0; i < mList.Count; ++i)
            {
                if (mList[i].handler == handler && !mList[i].needRemove)
                {
                    mList[i].needRemove = true;
                    m_dwTimerCount--;
                }
            }
        }
        public void PrintTimerInfo()
        {
            TRACE.ErrorLn("-------------------------------------- timerCount=" + m_dwTimerCount);
            int iCount = 1;
            for (int i = 0; i < mList.Count; ++i)
            {

                TRACE.ErrorLn(iCount + ":timerid=" + mList[i].timerId+",desc="+mList[i].desc + ",interval=" + mList[i].interval + ",deleteFlag=" + mList[i].needRemove);
                iCount++;
            }
            TRACE.ErrorLn("--------------------------------------");
        }
        public void Dispatch(UInt32 dwTimeOut = 0)
        {
            int curTick = Api.GetTickCount();
            // Dispatch does nothing until at least 10 ticks have passed since its last run.
            if (curTick < mLastUpdateTick + 10)
            {
                return;
            }

            mLastUpdateTick = curTick;
            //unity foreach 比较费 gc
            int i = 0, iCount = mList.Count;
            // RemoveAt leaves i unchanged, so the shifted next entry is still visited; iCount is
            // refreshed only on removal, so timers added by a handler during the pass usually wait
            // for the next Dispatch.
            while (i < iCount) 
            {
                InterTimerInfo info = mList[i];

                if (info.needRemove) 
                {
                    mList.RemoveAt(i);
                    iCount = mList.Count;
                }
                else 
                {
                    if (curTick >= info.lastCheckTick + info.interval)
                    {
                        //触发
                        info.handler.OnTimer(info);

                        // The next deadline counts from the current tick, not from the missed
                        // deadline: with interval 100, a timer due at 1100 but dispatched at 1107
                        // is next due at 1207.
                        info.lastCheckTick = curTick;

                        //需要删除这个定时器
                        if (info.remainCount != -1)
                        {
                            // A count of 3 fires three times; after the third firing the entry is
                            // flagged and removed on the next Dispatch.
                            info.remainCount -= 1;
                            if (info.remainCount <= 0)
                            {
                                info.needRemove = true;
                            }
                        }
                    }
                    ++i;
                }
            }
        }
    }
}
