/*
 * Dispatches messages by ID to subscribed sinks: a table maps each message ID to a slot index, and
 * each slot holds a list of vote sinks and at most one execute sink. Fire calls the vote sinks in
 * subscription order, where any false vote vetoes, and then calls the execute sink. A slot's
 * nEndFlag marks it as mid-fire: a second Fire of that ID is refused, and a vote unsubscribe
 * during firing only nulls the entry and sets bRemoveFlag, so Fire reclaims it after its loop. A
 * message ID's mapping goes back to -1 only when both its vote list and its execute sink are gone,
 * and slot indexes come from a counter that only Close resets.
 */
namespace GLib.Client
{
    public class CMessageSlot
    {
        #region member variable
        /// <summary>
        /// Its pSink is set to null, instead of the entry being removed, when it unsubscribes
        /// during a Fire.
        /// </summary>
        public class SVoteSinkInfo
        {
            public GLib.Common.IMessageVoteSink pSink;
            public string szDesc;

            public SVoteSinkInfo(GLib.Common.IMessageVoteSink pVoteSink, string pszDesc)
            {
                pSink = pVoteSink;
                szDesc = pszDesc;
            }
        }

        public class SVoteSinkList
        {
            public System.Collections.Generic.List<SVoteSinkInfo> listVoteSink;
            /// <summary>
            /// Set by UnSubscibe during a Fire; Fire clears it at the start of each vote pass and
            /// again after reclaiming nulled entries.
            /// </summary>
            public bool bRemoveFlag;

            public int ByteSize()
            {
                // Two references a sink: the sink and its description.
                return listVoteSink.Count * 2 * System.IntPtr.Size + 1;
            }
        }

        public class SExecuteSinkInfo
        {
            public SExecuteSinkInfo(GLib.Common.IMessageExecuteSink pExecuteSink, string pszDesc)
            {
                pSink = pExecuteSink;
                szDescs = pszDesc;
                nEndFlag = 0;
            }

            public void Clean()
            {
                pSink = null;
                szDescs = "";
                nEndFlag = 0;
            }

            public GLib.Common.IMessageExecuteSink pSink;
            public string szDescs;
            /// <summary>
            /// 1 while Fire is running for this slot, otherwise 0; every exit path of Fire after it
            /// is set resets it to 0.
            /// </summary>
            public int nEndFlag;
        }

        // MsgID -> ISink
        private int[] m_nMsgIDSinkTable;
        private System.Collections.Generic.Dictionary<int, SVoteSinkList> m_vectorVoteSink;
        private System.Collections.Generic.Dictionary<int, SExecuteSinkInfo> m_vectorExecuteSink;
        private int m_nMaxMsgID = 0;
        /// <summary>
        /// Only compared and grown by ResizeVector; the dictionaries hold the sinks and grow on
        /// their own.
        /// </summary>
        private int m_nVectorOpenSize;
        private int m_nVectorCurAllot;
        #endregion

        #region function declare
        public CMessageSlot(int nMaxMsgID)
        {
            m_nMaxMsgID = nMaxMsgID;
            m_nVectorOpenSize = 0;
            m_nVectorCurAllot = 0;

            // Valid message IDs are 0 to nMaxMsgID-1.
            m_nMsgIDSinkTable = new int[m_nMaxMsgID];
            for (int i = 0; i < m_nMsgIDSinkTable.Length; i++)
            {
                m_nMsgIDSinkTable[i] = -1;
            }

            m_vectorVoteSink = new System.Collections.Generic.Dictionary<int, SVoteSinkList>();
            m_vectorExecuteSink = new System.Collections.Generic.Dictionary<int, SExecuteSinkInfo>();
        }

        public void Close()
        {
            // The table keeps its length; clearing and resetting the counter makes slot numbering
            // restart at 1.
            for (int i = 0; i < m_nMsgIDSinkTable.Length; i++)
            {
                m_nMsgIDSinkTable[i] = -1;
            }
            m_vectorVoteSink.Clear();
            m_vectorExecuteSink.Clear();

            m_nVectorOpenSize = 0;
            m_nVectorCurAllot = 0;
        }

        public void Init(int dwInitOpenSize)
        {
            // With an open size of 0, the first allocated slot already triggers a ResizeVector.
            m_nVectorOpenSize = dwInitOpenSize;
        }

        public bool Subscibe(uint dwMsgID, GLib.Common.IMessageVoteSink pVoteSink, string pszDesc)
        {
            // 参数检查
            if (dwMsgID < 0 || dwMsgID >= m_nMaxMsgID || pVoteSink == null || pszDesc == null)
            {
                return false;
            }

            // 检查内存
            int nMsgTableIndex = m_nMsgIDSinkTable[dwMsgID];

            // 确实没有分配索引
            if (nMsgTableIndex == -1)
            {
                // Example: counter 0 and open size 0 give slot 1, and since 1 >= 0 the open size
                // grows to 20 or to the max ID; freed slots are never reused, so each newly mapped
                // ID takes the next number.
                m_nVectorCurAllot++;
                if (m_nVectorCurAllot >= m_nVectorOpenSize)
                {
                    ResizeVector();
                }
                m_nMsgIDSinkTable[dwMsgID] = m_nVectorCurAllot;
                nMsgTableIndex = m_nVectorCurAllot;
            }

            bool bNeedAlloc = false;
            // The first vote sink for a slot creates its list with that sink in it.
            if (!m_vectorVoteSink.ContainsKey(nMsgTableIndex))
            {
                SVoteSinkInfo info = new SVoteSinkInfo(pVoteSink, pszDesc);
                SVoteSinkList sinkList = new SVoteSinkList();
                sinkList.listVoteSink = new System.Collections.Generic.List<SVoteSinkInfo>();
                sinkList.listVoteSink.Add(info);
                m_vectorVoteSink.Add(nMsgTableIndex, sinkList);
                bNeedAlloc = true;
            }

            // 已有投票缓冲
            if (!bNeedAlloc)
            {
                SVoteSinkList sinkList = m_vectorVoteSink[nMsgTableIndex];
                System.Collections.Generic.List<SVoteSinkInfo> voteList = sinkList.listVoteSink;

                if (voteList != null)
                {
                    for (int i = 0; i < voteList.Count; i++)
                    {
                        SVoteSinkInfo info = voteList[i];
                        // Compared by reference; subscribing the same sink twice returns false and
                        // adds nothing.
                        if (info.pSink == pVoteSink)
                        {
                            // 重复，退出
                            return false;
                        }
                    }

                    SVoteSinkInfo item = new SVoteSinkInfo(pVoteSink, pszDesc);
                    voteList.Add(item);
                }
            }
            return true;
        }

        public bool UnSubscibe(uint dwMsgID, GLib.Common.IMessageVoteSink pVoteSink)
        {
            // 参数检查
            if (dwMsgID < 0 || dwMsgID >= m_nMaxMsgID || pVoteSink == null)
            {
                return false;
            }
            int nMapIndex = m_nMsgIDSinkTable[dwMsgID];
            if (nMapIndex == -1)
            {
                // An ID with no slot has nothing to remove and counts as success.
                return true;
            }
            if (!m_vectorVoteSink.ContainsKey(nMapIndex))
            {
                return false;
            }

            // 删除列表中的对象
            SVoteSinkList list = m_vectorVoteSink[nMapIndex];
            System.Collections.Generic.List<SVoteSinkInfo> pVoteList = list.listVoteSink;
            if (pVoteList != null)
            {
                for (int i = 0; i < pVoteList.Count; i++)
                {
                    SVoteSinkInfo info = pVoteList[i];
                    if (info.pSink == pVoteSink)
                    {
                        SExecuteSinkInfo pFiringInfo = null;
                        // While this slot is firing, the entry is nulled instead of removed so
                        // Fire's index-based loop stays valid; Fire reclaims it later.
                        if (m_vectorExecuteSink.TryGetValue(nMapIndex, out pFiringInfo) && pFiringInfo != null && pFiringInfo.nEndFlag == 1)
                        {
                            info.pSink = null;
                            list.bRemoveFlag = true;
                            break;
                        }
                        // 设置订阅表中的值为-1
                        pVoteList.RemoveAt(i);

                        if (pVoteList.Count == 0)
                        {
                            // An empty vote list is dropped, and the ID's mapping is freed only if
                            // no execute sink still uses the slot.
                            m_vectorVoteSink.Remove(nMapIndex);
                            if (!m_vectorExecuteSink.ContainsKey(nMapIndex)) { m_nMsgIDSinkTable[dwMsgID] = -1; }
                        }
                        break;
                    }
                }
            }
            return true;
        }

        public bool Subscibe(uint dwMsgID, GLib.Common.IMessageExecuteSink pExecuteSink, string pszDesc)
        {
            // 参数检查
            if (dwMsgID < 0 || dwMsgID >= m_nMaxMsgID || pExecuteSink == null || pszDesc == null)
            {
                return false;
            }

            // 检查内存
            int nMsgTableIndex = m_nMsgIDSinkTable[dwMsgID];

            // 确实没有分配索引
            if (nMsgTableIndex == -1)
            {
                // Allocates a slot the same way as the vote Subscibe and puts this sink in it as
                // the slot's single execute sink.
                m_nVectorCurAllot++;
                if (m_nVectorCurAllot >= m_nVectorOpenSize)
                {
                    ResizeVector();
                }
                m_nMsgIDSinkTable[dwMsgID] = m_nVectorCurAllot;
                nMsgTableIndex = m_nVectorCurAllot;
                SExecuteSinkInfo info = new SExecuteSinkInfo(pExecuteSink, pszDesc);
                m_vectorExecuteSink.Add(nMsgTableIndex, info);
            }
            else
            {
                if (!m_vectorExecuteSink.ContainsKey(nMsgTableIndex))
                {
                    m_vectorExecuteSink.Add(nMsgTableIndex, new SExecuteSinkInfo(pExecuteSink, pszDesc));
                }
                else
                {
                    SExecuteSinkInfo value = m_vectorExecuteSink[nMsgTableIndex];
                    // A second execute sink for the same ID is refused, and the warning names both
                    // descriptions.
                    TRACE.WarningLn("CMessageSlot::Subscibe 重复订阅执行消息，消息码 = " + dwMsgID + ", 描述 = " + pszDesc + ",原始描述=" + value.szDescs);
                    return false;
                }
            }
            return true;
        }

        public bool UnSubscibe(uint dwMsgID, GLib.Common.IMessageExecuteSink pExecuteSink)
        {
            // 参数检查
            if (dwMsgID < 0 || dwMsgID >= m_nMaxMsgID || pExecuteSink == null)
            {
                return false;
            }
            int nMapIndex = m_nMsgIDSinkTable[dwMsgID];
            if (nMapIndex == -1)
            {
                return true;
            }

            SExecuteSinkInfo pSinkInfo = null;
            if (!m_vectorExecuteSink.TryGetValue(nMapIndex, out pSinkInfo))
            {
                return true;
            }

            // 删除记录
            if (pSinkInfo.pSink != null && pSinkInfo.pSink == pExecuteSink)
            {
                // 设置订阅表中的值为-1
                m_vectorExecuteSink.Remove(nMapIndex);

                // The mapping is freed only if no vote sinks remain on the slot.
                if (!m_vectorVoteSink.ContainsKey(nMapIndex)) { m_nMsgIDSinkTable[dwMsgID] = -1; }
            }
            else
            {
                TRACE.ErrorLn(string.Format("MessageSlot:UnSubscibe_{0}", nMapIndex));
            }
            return true;
        }

        public bool Fire(uint dwMsgID, GLib.Common.SGameMsgHead pGameMsgHead, GLib.CPacketRecv pszMsg)
        {
            // 检查下内部
            if (dwMsgID < 0 || dwMsgID >= m_nMaxMsgID)
            {
                return false;
            }
            int nMapIndex = m_nMsgIDSinkTable[dwMsgID];
            if (nMapIndex == -1)
            {
                // An ID with no slot is not dispatched but still returns true.
                return true;
            }
            SExecuteSinkInfo pExecuteSinkInfo = null;

            // Fire needs an execute sink: a slot that has only vote sinks returns false without
            // calling any of them.
            if (m_vectorExecuteSink.ContainsKey(nMapIndex))
            {
                pExecuteSinkInfo = m_vectorExecuteSink[nMapIndex];
                // Refuses a Fire for an ID that is already being fired, for example from inside
                // one of its own callbacks.
                if (pExecuteSinkInfo == null || pExecuteSinkInfo.nEndFlag == 1)
                {
                    if (pExecuteSinkInfo == null)
                    { TRACE.ErrorLn("CMessageSlot::Fire 本次消息尚未轮询完毕，不能再发同样消息，pExecuteSinkInfo == null 消息码 = " + dwMsgID, null); }
                    else
                    { TRACE.ErrorLn("CMessageSlot::Fire 本次消息尚未轮询完毕，不能再发同样消息，pExecuteSinkInfo.nEndFlag == 1 消息码 = " + dwMsgID, null); }
                    return false;
                }
                // Set before the votes so unsubscribes made inside the callbacks are deferred.
                pExecuteSinkInfo.nEndFlag = 1;
            }
            else
            {
                return false;
            }

            SVoteSinkList sinkList = null;
            if (m_vectorVoteSink.TryGetValue(nMapIndex, out sinkList))
            {
                sinkList.bRemoveFlag = false;
                // 真处理
                bool bFireExecute = true;
                bool bNeedReclaim = false;
                for (int i = 0; i < sinkList.listVoteSink.Count; i++)
                {
                    if (sinkList.listVoteSink[i].pSink != null)
                    {
                        try
                        {
                            // Each vote sink reads from the same packet position; it is restored
                            // after every passing vote but not after a veto.
                            long position = pszMsg.GetPosition();
                            if (!sinkList.listVoteSink[i].pSink.OnVote(dwMsgID, pGameMsgHead, pszMsg))
                            {
                                bFireExecute = false;
                                break;
                            }
                            pszMsg.SetPosition(position);
                        }
                        catch (System.Exception exp)
                        {
                            // A throwing vote sink resets the flag and returns false; nulled
                            // entries are not reclaimed on this call.
                            pExecuteSinkInfo.nEndFlag = 0;
                            TRACE.ErrorLn("发送投票消息非法，消息码 = " + dwMsgID + ", 描述 = " + sinkList.listVoteSink[i].szDesc + ",ex=" + exp.Message);
                            return false;
                        }
                    }
                    else
                    {
                        // A null entry left by an unsubscribe made during a Fire.
                        bNeedReclaim = true;
                    }
                }

                if (sinkList.bRemoveFlag || bNeedReclaim)
                {
                    // Entries are collected first and removed afterwards, so the list is not
                    // changed while it is being scanned.
                    System.Collections.Generic.List<SVoteSinkInfo> tempList = new System.Collections.Generic.List<SVoteSinkInfo>();
                    for (int i = 0; i < sinkList.listVoteSink.Count; i++)
                    {
                        if (sinkList.listVoteSink[i].pSink == null)
                        {
                            tempList.Add(sinkList.listVoteSink[i]);
                        }
                    }
                    sinkList.bRemoveFlag = false;

                    for (int i = 0; i < tempList.Count; i++)
                    {
                        sinkList.listVoteSink.Remove(tempList[i]);
                    }
                }

                // 中断处理
                if (!bFireExecute)
                {
                    // On a veto the execute sink is skipped, the flag is cleared and Fire returns
                    // false.
                    pExecuteSinkInfo.nEndFlag = 0;
                    return false;
                }
            }

            if (pExecuteSinkInfo.pSink != null)
            {
                try
                {
                    // The execute sink reads the packet from the position left after the last
                    // vote.
                    pExecuteSinkInfo.pSink.OnExecute(dwMsgID, pGameMsgHead, pszMsg);
                }
                catch (System.Exception exp)
                {
                    pExecuteSinkInfo.nEndFlag = 0;
                    TRACE.ErrorLn("发送执行消息非法，消息码 = " + dwMsgID + ", 描述 = " + pExecuteSinkInfo.szDescs);
                    TRACE.ErrorLn("异常信息:" + exp.ToString());
                    // Unlike a throwing vote sink, a throwing execute sink still makes Fire return
                    // true, after the flag is reset.
                    return true;
                }
            }

            pExecuteSinkInfo.nEndFlag = 0;
            return true;
        }

        public void ResizeVector()
        {
            // Example: open size 20 with max ID 30 grows to 40 and is capped at 30.
            m_nVectorOpenSize += 20;
            if (m_nVectorOpenSize >= m_nMaxMsgID)
            {
                m_nVectorOpenSize = m_nMaxMsgID;
            }
        }

        /// <summary>
        /// Approximate memory estimate. It uses the first vote list as a sample for all of them.
        /// </summary>
        public int ByteSize()
        {
            // Example on a 64-bit runtime: 100 IDs give 400, two vote lists whose first has 3
            // sinks give 49 * 2 = 98, one execute sink adds 2 * 8 + 4 = 20, and 8 more bytes make
            // 526.
            int nSize = m_nMsgIDSinkTable.Length * sizeof(int);
            foreach (SVoteSinkList sample in m_vectorVoteSink.Values) { nSize += sample.ByteSize() * m_vectorVoteSink.Count; break; }
            nSize += m_vectorExecuteSink.Count * (2 * System.IntPtr.Size + sizeof(int));
            nSize += 8;
            return nSize;
        }
        #endregion
    }
}
