/*
 * Runs a publish-subscribe event bus in two independent halves: a vote center, whose subscribers
 * can veto an event by returning false, and an execute center, whose subscribers are simply
 * notified. CEventEngine forwards each call to the matching TEventEngine, which keys subscriptions
 * by event ID, source type and source ID through SEventKey. A fire reaches sinks subscribed to the
 * given source ID first, then those subscribed with source ID 0, and stops at the first false
 * result. Nesting counters on the engine and on each subscription stop runaway re-entrant fires,
 * and unsubscribing during a fire only flags the entry, which the firing loop deletes later.
 */
using System;
using System.Collections.Generic;

namespace GLib
{

    //////////////////////////////////////////////////////////////////////////
    public class CEventEngine : IEventEngine
    {
        /// <summary>
        /// Each center keeps its own subscription map and nesting counter, so vote and execute
        /// subscriptions never share state.
        /// </summary>
        private TEventEngine m_executeCenter = null;
        private TEventEngine m_voteCenter = null;
        public CEventEngine()
        {
            m_executeCenter = new TEventEngine(new OnExecuteObject());
            m_voteCenter = new TEventEngine(new OnVoteObject());
        }
        /// <summary>
        /// Create always succeeds and Release does nothing; all setup happens in the constructor.
        /// </summary>
        public bool Create()
        {
            return true;
        }
        public void Release()
        {
        }
        //--------------------------------------------------------------
        public bool FireVote(UInt16 wEventID, byte bSrcType, UInt32 dwSrcID, object pContext)
        {
            // Returns false if any vote sink vetoed, a sink threw, or a nesting limit was hit;
            // returns true when nobody is subscribed.
            return m_voteCenter.Fire(wEventID, bSrcType, dwSrcID, pContext);
        }
        /// <summary>
        /// The result is discarded, so callers cannot tell whether the execute chain stopped early.
        /// </summary>
        public void FireExecute(UInt16 wEventID, byte bSrcType, UInt32 dwSrcID, object pContext)
        {
            m_executeCenter.Fire(wEventID, bSrcType, dwSrcID, pContext);
        }
        //--------------------------------------------------------------
        public bool Subscibe(IEventVoteSink pSink, UInt16 wEventID, byte bSrcType, UInt32 dwSrcID, string pszDesc)
        {
            // Overload resolution on the sink's interface type selects the vote or the execute
            // center.
            return m_voteCenter.Subscibe(pSink, wEventID, bSrcType, dwSrcID, pszDesc);
        }

        public bool Subscibe(IEventExecuteSink pSink, UInt16 wEventID, byte bSrcType, UInt32 dwSrcID, string pszDesc)
        {
            return m_executeCenter.Subscibe(pSink, wEventID, bSrcType, dwSrcID, pszDesc);
        }

        //--------------------------------------------------------------
        public bool UnSubscibe(IEventVoteSink pSink, UInt16 wEventID, byte bSrcType, UInt32 dwSrcID)
        {
            return m_voteCenter.UnSubscibe(pSink, wEventID, bSrcType, dwSrcID);
        }

        public bool UnSubscibe(IEventExecuteSink pSink, UInt16 wEventID, byte bSrcType, UInt32 dwSrcID)
        {
            return m_executeCenter.UnSubscibe(pSink, wEventID, bSrcType, dwSrcID);
        }

        //--------------------------------------------------------------
        public void OutputSubscibeEventStatInfo()
        {
            // Only the number of keys per center is printed, vote center first, then execute
            // center.
            TRACE.TraceLn("-------------- Begin stat subscribe information ----------------");
            m_voteCenter.OutputSubscibeEventStatInfo(false);
            TRACE.TraceLn("       -------------------------------------------           ");
            m_executeCenter.OutputSubscibeEventStatInfo(true);
            TRACE.TraceLn("-------------- End stat subscribe information ----------------");
        }

        public void OutputAnalyseInfo()
        {
            m_voteCenter.OutputAnalyseInfo();
            m_executeCenter.OutputAnalyseInfo();
        }

    }

    //////////////////////////////////////////////////////////////////////////

    internal abstract class OnEventObject
    {
        /// <summary>
        /// Lets the shared TEventEngine call either OnVote or OnExecute; the returned bool decides
        /// whether the firing loop goes on.
        /// </summary>
        public abstract bool Start(IEventSink pSink, UInt16 wEventID, byte bSrcType, UInt32 srcID, object pContext);
    }

    internal class OnVoteObject : OnEventObject
    {
        public override bool Start(IEventSink pSink, UInt16 wEventID, byte bSrcType, UInt32 dwSrcID, object pContext)
        {
            if (pSink == null)
            {
                return false;
            }
            // The vote answer is passed straight back, so false stops the remaining sinks; a
            // failed cast throws and is caught and logged by the firing loop.
            return ((IEventVoteSink)pSink).OnVote(wEventID, bSrcType, dwSrcID, pContext);
        }
    }


    internal class OnExecuteObject : OnEventObject
    {
        public override bool Start(IEventSink pSink, UInt16 wEventID, byte bSrcType, UInt32 srcID, object pContext)
        {
            if (pSink == null)
            {
                return false;
            }
            ((IEventExecuteSink)pSink).OnExecute(wEventID, bSrcType, srcID, pContext);
            // Execute sinks let the chain continue unless they throw.
            return true;
        }
    }

    //////////////////////////////////////////////////////////////////////////
    public struct SEventKey
    {
        /// <summary>
        /// _key must be filled before Init, and GetEventKeyValue returns the value from the last
        /// Init, so changing _key without calling Init again leaves a stale key.
        /// </summary>
        public __EventKey _key;
        UInt64 _value;
        public void Init()
        {
            hash_value();
        }

        void hash_value()
        {
            // Packs the parts into non-overlapping bits: source ID in bits 32-63, event ID in bits
            // 16-31, and source type (set from a byte) in bits 0-7; source 4, event 10, type 2
            // gives 0x00000004000A0002.
            UInt64 a = (_key.m_dwSrcID & 0xFFFFFFFFUL) << 32;
            UInt64 b = (UInt32)((_key.m_wEventID & 0xFFFF) << 16);
            UInt64 c = _key.m_srcType;
            _value = a + b + c;
        }

        public UInt64 GetEventKeyValue()
        {
            return _value;
        }

    }

    //////////////////////////////////////////////////////////////////////////
    public class SAnalyseEvent
    {
        public float fCount = 0;
        public float fMaxTime = 0;
        public float fAvgTime = 0;
    }


    /// <summary>
    /// One subscription: the sink, its description, how many calls into it are currently on the
    /// stack, and a flag for deferred removal.
    /// </summary>
    public class SSubscibeInfo<T>
    {
        public T pSink;
        public string m_desc;
        public int m_nCallCount;
        public bool m_bRemoveFlag;
        public SSubscibeInfo(T pPrameSink, string pDesc)
        {
            pSink = pPrameSink;
            m_nCallCount = 0;
            m_bRemoveFlag = false;
            m_desc = pDesc;
        }
        public void Add()
        {
            // The count is capped at 255 here and floored at 0 in Sub, so unmatched calls cannot
            // overflow or go negative.
            if (m_nCallCount < 255)
            {
                m_nCallCount++;
            }
        }
        public void Sub()
        {
            if (m_nCallCount > 0)
            {
                m_nCallCount--;
            }
        }
    } 

    //////////////////////////////////////////////////////////////////////////

    internal class TEventEngine
    {
        //处理事件表
        private Dictionary<UInt64, List<SSubscibeInfo<IEventSink>>>m_mapSafeSink;
        /// <summary>
        /// Counts private Fire calls currently on the stack for this center across all events; the
        /// limits below bound total nesting (20) and re-entry into one sink (5).
        /// </summary>
        private int m_nFireLayerNum;
        private int m_ref_max_layerNum = 5;
        private int m_fire_max_layerNum = 20;
        private OnEventObject m_fireEventObject = null;
        public TEventEngine(OnEventObject fireEventObject)
        {
            m_nFireLayerNum = 0;
            m_fireEventObject = fireEventObject;
            m_mapSafeSink = new Dictionary<ulong, List<SSubscibeInfo<IEventSink>>>();
        }

        public bool Subscibe(IEventSink pSink, UInt16 wEventID, byte bSrcType, UInt32 dwSrcID, string pszDesc)
        {
            if (pSink == null)
            {
                return false;
            }
            // Source types below EM_SRCTYPE_SCRIPT are refused with a warning and nothing is
            // stored.
            if (bSrcType < (byte)EventSrcType.EM_SRCTYPE_SCRIPT)
            {
                if (pszDesc == null)
                {
                    TRACE.WarningLn("SrcType == 0, invalid parameter, event=" + wEventID);
                }
                else
                {
                    TRACE.WarningLn("SrcType == 0, invalid parameter, event=" + wEventID + " desc=" + pszDesc);
                }
                return false;
            }
            SEventKey key = new SEventKey();
            key._key.m_wEventID = wEventID;
            key._key.m_srcType = bSrcType;
            key._key.m_dwSrcID = dwSrcID;
            //生成事件ID鍵值
            key.Init();

            //构造订阅信息对象
            SSubscibeInfo<IEventSink> info = new SSubscibeInfo<IEventSink>(pSink, pszDesc);

            //判断事件是否已经存在
            UInt64 eventkeyvalue = key.GetEventKeyValue();

            // A new key gets its own list holding this one subscription; the description is used
            // only in warnings.
            if (m_mapSafeSink.ContainsKey(eventkeyvalue) == false)
            {
                //如果事件不存在,那么做一个新的池子
                List<SSubscibeInfo<IEventSink>> listSink = new List<SSubscibeInfo<IEventSink>>();

                //加入列表
                listSink.Add(info);

                //加入事件池
                m_mapSafeSink.Add(eventkeyvalue, listSink);

                return true;
            }

            //事件已经存在，那么直接取得池子
            List<SSubscibeInfo<IEventSink>> poolList = m_mapSafeSink[eventkeyvalue];
            //先检测是否已经订阅过了，确保同一个事件，设置只被订阅一次
            for (int i = 0; i < poolList.Count; ++i)
            {
                SSubscibeInfo<IEventSink> tempinfo = poolList[i];
                // Only live entries count as duplicates, so a sink flagged for removal can
                // subscribe again, leaving both the old flagged entry and a new live one in the
                // list.
                if (tempinfo.pSink == pSink && tempinfo.m_bRemoveFlag == false)
                {
                    if (pszDesc == null)
                    {
                        TRACE.WarningLn("Repeat Subscribe, EventID=" + wEventID + " SrcType=" + bSrcType);
                    }
                    else
                    {
                        TRACE.WarningLn("Repeat Subscribe, EventID=" + wEventID + " Desc=" + pszDesc + " m_dwSrcID=" + dwSrcID);
                    }
                    // A repeat subscription still reports success, so callers cannot tell it from
                    // a new one.
                    return true;
                }
            }
            //加入池子
            poolList.Add(info);

            return true;
        }
        public bool UnSubscibe(IEventSink pSink, UInt16 wEventID, byte bSrcType, UInt32 dwSrcID)
        {
            if (pSink == null)
            {
                return false;
            }
            //生成事件ID鍵值
            SEventKey key = new SEventKey();
            key._key.m_wEventID = wEventID;
            key._key.m_srcType = bSrcType;
            key._key.m_dwSrcID = dwSrcID;
            key.Init();

            UInt64 eventkeyvalue = key.GetEventKeyValue();

            List<SSubscibeInfo<IEventSink>> unsubscibelist = null;

            //判断事件是否已经存在
            if (m_mapSafeSink.ContainsKey(eventkeyvalue))
            {
                //事件已经存在，那么直接取得池子
                unsubscibelist = m_mapSafeSink[eventkeyvalue];

                // Scanning from the end finds the most recent entry for the sink first, which is
                // the live one when an older flagged entry still exists; only that one entry is
                // handled.
                for (int i = unsubscibelist.Count - 1; i >= 0; --i)
                {
                    //找到删除对象的处理单元
                    if (unsubscibelist[i].pSink == pSink)
                    {
                        // While any Fire is in progress the sink is only flagged; the private
                        // Fire removes it once its call count drops to zero.
                        if (unsubscibelist[i].m_nCallCount == 0 && m_nFireLayerNum == 0)
                        {
                            //可以直接删除
                            unsubscibelist.RemoveAt(i);
                            //清空事件池
                            if (unsubscibelist.Count == 0)
                            {
                                // Empty lists are removed so the map holds only keys that have
                                // subscribers.
                                m_mapSafeSink.Remove(eventkeyvalue);
                            }
                        }
                        else
                        {
                            //不能直接删除，加上删除标记
                            unsubscibelist[i].m_bRemoveFlag = true;
                        }
                        break;
                    }
                }
            }

            // Returns true even when the sink or key was never subscribed.
            return true;
        }
        public bool Fire(UInt16 wEventID, byte bSrcType, UInt32 dwSrcID, object pContext)
        {
            //生成事件ID鍵值
            SEventKey key = new SEventKey();
            key._key.m_wEventID = wEventID;
            key._key.m_srcType = bSrcType;
            key._key.m_dwSrcID = dwSrcID;
            key.Init();
            bool isFireSuccess = false;
            //如果这个事件是发给某个ID的，那么要先发给ID 订阅的处理单元
            //比如共有事件用 wEvenID+255+0 ，某个订阅的处理单元订了ID=4，此请求是发送给ID=4 的，那么wEventID+255+4先调用，wEventID+255+0再调用
            if (key._key.m_dwSrcID != 0)
            {
                //先处理外部订阅的处理单元
                isFireSuccess = Fire(ref key, wEventID, bSrcType, dwSrcID, pContext);
                // A veto or failure from an ID-specific sink also skips the sinks subscribed with
                // source ID 0.
                if (!isFireSuccess)
                {
                    return false;
                }
            }

            //处理公共的处理单元
            key._key.m_dwSrcID = 0;
            // Init must run again after clearing the source ID, or the cached value would still
            // point at the ID-specific key; the sinks still receive the caller's original dwSrcID.
            key.Init();

            isFireSuccess = Fire(ref key, wEventID, bSrcType, dwSrcID, pContext);
            if (!isFireSuccess)
            {
                return false;
            }
            return true;
        }
        public void OutputAnalyseInfo()
        {

        }
        public void OutputSubscibeEventStatInfo(bool bExecuteCenter)
        {
            Dictionary<int, int> keyDicts = new Dictionary<int, int>();
            if (bExecuteCenter)
            {
                TRACE.WarningLn("Execute-Event pool, nodes:" + m_mapSafeSink.Count);
            }
            else
            {
                TRACE.WarningLn("Vote-Event pool, nodes:" + m_mapSafeSink.Count);
            }
            foreach (var item in keyDicts.Keys)
            {
                if (bExecuteCenter)
                {
                    TRACE.TraceLn("Execute-Event, EventID:" + item + ", Size:" + keyDicts[item]);
                }
                else
                {
                    TRACE.TraceLn("Vote-Event, EventID:" + item + ", Size:" + keyDicts[item]);
                }
            }
        }

        //返回值表示事件是否成功Fire
        bool Fire(ref SEventKey eventkey, UInt16 wEventID, byte bSrcType, UInt32 dwSrcID, object pContext)
        {
            // The counter is raised before the check, so the 20th nested call is the first refused
            // and at most 19 can be active at once; every exit path below lowers it again.
            m_nFireLayerNum++;
            if (m_nFireLayerNum >= m_fire_max_layerNum)
            {
                if (m_nFireLayerNum >= m_fire_max_layerNum)
                {
                    TRACE.ErrorLn("Event engine error, endless loop, EventID:" + wEventID + " SrcType:" + bSrcType);
                }
                m_nFireLayerNum--;
                return false;
            }

            // The key value was computed by the caller's Init, so this private Fire needs an
            // already initialised key.
            UInt64 eventkeyvalue = eventkey.GetEventKeyValue();

            //判断池子是否存在
            if (m_mapSafeSink.ContainsKey(eventkeyvalue))
            {
                //池子存在，c直接取得池子
                List<SSubscibeInfo<IEventSink>> list = m_mapSafeSink[eventkeyvalue];
                // Count is re-read on each pass because entries are removed inside the loop, and
                // sinks subscribed during a call are appended and reached in the same fire.
                for (int i = 0; i < list.Count; ++i)
                {
                    // A sink already entered five times on the stack aborts the whole fire,
                    // including later sinks, and reports failure.
                    SSubscibeInfo<IEventSink> pinfo = list[i];
                    //取得订阅者,根据递归层次，递归超过5层，那么进行递归循环异常警告
                    //不可能允许一个事件被调用头5层还没有返回，有问题
                    if (pinfo.m_nCallCount >= m_ref_max_layerNum)
                    {
                        if (pinfo.m_nCallCount >= m_ref_max_layerNum)
                        {
                            TRACE.ErrorLn("Fatal error, a event is endless loop, EventID:" + wEventID);
                        }
                        m_nFireLayerNum--;
                        return false;
                    }

                    //不删除的进行处理
                    if (pinfo.m_bRemoveFlag == false)
                    {
                        //调用处理单元
                        bool resultFlag = false;
                        int sincetick = Environment.TickCount;
                        // Add and Sub bracket the call, so an UnSubscibe made from inside the
                        // handler, or from a deeper fire, only flags the entry.
                        pinfo.Add();
                        try
                        {
                            resultFlag = m_fireEventObject.Start(pinfo.pSink, wEventID, bSrcType, dwSrcID, pContext);
                        }
                        catch(Exception e)
                        {
                            // An exception is logged and leaves resultFlag false, so the fire
                            // stops just as it does on a veto.
                            TRACE.ErrorLn(e.Message);
                            TRACE.ErrorLn(e.StackTrace);
                        }
                        pinfo.Sub();
                        // Environment.TickCount is in milliseconds: 300 ms or more logs a warning,
                        // and 30 s or more also logs an error.
                        int costtick = Environment.TickCount - sincetick;

                        if (costtick >= 300)
                        {
                            TRACE.WarningLn("Low performance event call, Cost:" + costtick + " EventID:" + wEventID);
                            if (costtick >= 30000)
                            {
                                TRACE.ErrorLn("Low performance event call, Cost:" + costtick + " EventID:" + wEventID);
                            }
                        }

                        //判断外友处理过程中是否把自己删除了，包括外部处理完成后，是否把自己删除了
                        if (pinfo.m_bRemoveFlag && pinfo.m_nCallCount == 0)
                        {
                            //已经被删除了
                            list.Remove(pinfo);
                            // The entry was flagged during its own call and no call into it
                            // remains active, so it is deleted now; if that empties the list, the
                            // key goes too and the call's result is returned directly.
                            if (list.Count == 0)
                            {
                                //事件池已经是空
                                //修正事件池
                                m_mapSafeSink.Remove(eventkeyvalue);
                                m_nFireLayerNum--;
                                return resultFlag;
                            }
                            // Steps back so the entry shifted into slot i is not skipped.
                            --i;
                        }
                        //返回后就不继续处理了，例如投票返回false
                        if (resultFlag == false)
                        {
                            // The first false result (veto, exception or null sink) ends the loop,
                            // and the remaining sinks are not called.
                            m_nFireLayerNum--;
                            //发现有返回错误的，那么立刻返回
                            return false;
                        }

                    }
                    else
                    {
                        //需要删除，并且没有处理计数了,直接删除
                        if (pinfo.m_nCallCount == 0)
                        {
                            // Flagged entries that are idle are purged when the loop meets them,
                            // so deferred unsubscriptions take effect on the next fire of that
                            // key.
                            list.Remove(pinfo);
                            if (list.Count == 0)
                            {
                                m_mapSafeSink.Remove(eventkeyvalue);
                                // After the break, control falls through to the shared exit, which
                                // returns true.
                                break;
                            }
                            --i;
                        }
                    }
                }
            }

            m_nFireLayerNum--;
            return true;
        }
    }
}
