/*
 * Queues network events produced on socket threads so that a polling thread can consume them, and
 * keeps a small fixed table of connections. CNetInfoList holds three queues, for events, send
 * completions and received data, each guarded by its own lock. Push methods enqueue, and the Pop
 * methods dequeue and call the IConnectionEventHandler while still holding that queue's lock.
 * CConnectionManager.DispatchNetwork walks the registered connections and calls Dispatch on each,
 * which drains that connection's queues.
 */
using System;
using System.Collections.Generic;

namespace GLib
{
    /// <summary>
    /// nRecvTick is stamped when the entry is created on the pushing thread, so PopRecv reports
    /// arrival time and not delivery time.
    /// </summary>
    internal class CNetInfo
    {
        public EMNetInfo_Type type;
        public byte[] data;
        public int nLen;
        public EMNetErrorCode error;
        public string strErr;
        public int nRecvTick;

        public CNetInfo() 
        {
            nRecvTick = Api.GetTickCount();
        }
    };

    /////////////////////////////////////////////////////////////////////////////
    public class CNetInfoList
    {
        // 每帧最大取多少数据
        private const byte MAX_POP_COUNT = 128;

        public CNetInfoList()
        {
            m_eventQueue = new Queue<CNetInfo>();
            m_sendQueue = new Queue<CNetInfo>();
            m_recvQueue = new Queue<CNetInfo>();

            m_eventLock = new object();
            m_sendLock = new object();
            m_recvLock = new object();
        }

        /// <summary>
        /// Send completions go to their own queue so that PopSend can report byte counts apart from
        /// other events.
        /// </summary>
        public void PushSendFinishData(int nLen)
        {
            CNetInfo pInfo = new CNetInfo();
            pInfo.type = EMNetInfo_Type.EMNetInfo_SendData;
            pInfo.nLen = nLen;
            pInfo.error = EMNetErrorCode.NetErrorCode_None;

            lock (m_sendLock)
            {
                m_sendQueue.Enqueue(pInfo);
            }
        }

        public void PushRecvData(byte[] data)
        {
            CNetInfo pInfo = new CNetInfo();
            pInfo.type = EMNetInfo_Type.EMNetInfo_RecvData;
            pInfo.data = data;
            pInfo.error = EMNetErrorCode.NetErrorCode_None;

            lock (m_recvLock)
            {
                m_recvQueue.Enqueue(pInfo);
            }
        }

        /// <summary>
        /// Errors always go to the event queue; strErr may stay null.
        /// </summary>
        public void Push(EMNetErrorCode error, string strErr = null)
        {
            CNetInfo pInfo = new CNetInfo();
            pInfo.type = EMNetInfo_Type.EMNetInfo_Error;
            pInfo.data = null;
            pInfo.error = error;
            pInfo.strErr = strErr;

            lock (m_eventLock)
            {
                m_eventQueue.Enqueue(pInfo);
            }
        }

        /// <summary>
        /// Routed by type: RecvData entries pushed this way carry null data, and every type other
        /// than RecvData and SendData goes to the event queue.
        /// </summary>
        public void Push(EMNetInfo_Type type)
        {
            CNetInfo pInfo = new CNetInfo();
            pInfo.type = type;
            pInfo.data = null;
            pInfo.error = EMNetErrorCode.NetErrorCode_None;

            switch (type)
            {
                case EMNetInfo_Type.EMNetInfo_RecvData:

                    lock (m_recvLock)
                    {
                        m_recvQueue.Enqueue(pInfo);
                    }

                    break;

                case EMNetInfo_Type.EMNetInfo_SendData:

                    lock (m_sendLock)
                    {
                        m_sendQueue.Enqueue(pInfo);
                    }

                    break;

                default:

                    lock (m_eventLock)
                    {
                        m_eventQueue.Enqueue(pInfo);
                    }
                    break;


            }
            
        }
        
        //推送发送的信息
        public void PopSend(IConnection conn, IConnectionEventHandler eventHandler)
        {
            lock (m_sendLock)
            {
                // The count is fixed before the loop, and the handler is called while the lock is
                // held, so a pushing thread waits until the handler returns.
                int nCount = m_sendQueue.Count;

                for (int i = 0; i < nCount; i++)
                {
                    CNetInfo pInfo = m_sendQueue.Dequeue();
                    eventHandler.OnSendFinish(conn, pInfo.nLen);
                }
            }
        }

        //推送消息
        public void PopEvent(IConnection conn, IConnectionEventHandler eventHandler)
        {
            lock (m_eventLock)
            {
                int nCount = m_eventQueue.Count;

                for (int i = 0; i < nCount; i++)
                {
                    CNetInfo pInfo = m_eventQueue.Dequeue();

                    // Any event-queue type other than Error, Close and Connected is dequeued
                    // without a callback.
                    switch (pInfo.type)
                    {
                        case EMNetInfo_Type.EMNetInfo_Error:
                            eventHandler.OnError(conn, pInfo.error, pInfo.strErr);

                            break;

                        case EMNetInfo_Type.EMNetInfo_Close:
                            eventHandler.OnClose(conn);
                            break;

                        case EMNetInfo_Type.EMNetInfo_Connected:
                            eventHandler.OnConnected(conn);
                            break;
                    }
                }
            }
        }

        //推送接收到数据
        public void PopRecv(IConnection conn, IConnectionEventHandler eventHandler)
        {
            lock (m_recvLock)
            {
                int nCount = m_recvQueue.Count;

                // If nothing is queued, the method returns before reading the clock.
                if (nCount <= 0)
                    return;

                // 最大值取为128,没啥道理 加以限制是为了使一帧处理的时间可控
                if (nCount > MAX_POP_COUNT)
                    nCount = MAX_POP_COUNT;

                //获取Net包
                int nFrameStart = System.Environment.TickCount;

                for (int i = 0; i < nCount; i++)
                {
                    CNetInfo pInfo = m_recvQueue.Dequeue();
                    eventHandler.OnRecv(conn, pInfo.data);
                    eventHandler.SetLastRecvTime(pInfo.nRecvTick);

                    int nFrameEnd = System.Environment.TickCount;
                    // TickCount is in milliseconds. The check runs after each entry, so at least
                    // one entry is handled per call. For example, with 300 queued, at most 128 are
                    // delivered now and the rest wait for later calls.
                    if ((nFrameEnd - nFrameStart) > 20)
                    {
                        return;
                    }
                }
            }
        }

        private Queue<CNetInfo> m_recvQueue;		///< 网络接收数据队列
        private Queue<CNetInfo> m_eventQueue;		///< 网络事件队列
        private Queue<CNetInfo> m_sendQueue;		///< 网络发送队列

        object m_recvLock;						///< 接收线程锁
        object m_eventLock;						///< 事件锁
        object m_sendLock;						///< 发送锁
    };

    /////////////////////////////////////////////////////////////////////////////
    
    //连接管理器
    public class CConnectionManager : IConnectionManager
    {

        /// <summary>
        /// Returns null when both slots are in use or eventHandler is null; otherwise the
        /// connection is appended at m_nCurPos and its ManagerID records that slot.
        /// </summary>
        public IConnection NewConnection(IConnectionEventHandler eventHandler, bool bPack = true)
        {
            //检查是否已经超过最大值
            if (m_nCurPos >= MAX_COUNT)
            {
                TRACE.ErrorLn("NewConnection failed! m_nCurPos >= MAX_COUNT. m_nCurPos=" + m_nCurPos + " MAX_COUNT=" + MAX_COUNT);
                return null ;
            }
            if (eventHandler == null)
            {
                TRACE.ErrorLn("NewConnection failed! eventHandler == null");
                return  null;
            }

            CConnection conn = new CConnection();
            if (conn.Create(eventHandler, this, bPack) == false)
                return null;

            //登记ID
            conn.ManagerID = (sbyte)m_nCurPos;
            m_Connections[m_nCurPos++] = conn;
            return conn;
        }


        /// <summary>
        /// Removes by swapping with the last used slot. For example, with two connections, deleting
        /// ID 0 moves the connection in slot 1 to slot 0, sets its ManagerID to 0 and clears slot
        /// 1.
        /// </summary>
        public void DelConnection(byte nID)
        {
            if (nID >= MAX_COUNT)
            {
                TRACE.ErrorLn("CConnectionManager::DelConnection Invalid nID=" + nID + ",MAX_COUNT=" + MAX_COUNT);
                return;
            }

            if (m_Connections[nID] == null)
            {
                TRACE.WarningLn("CConnectionManager::DelConnection m_Connections[nID] == null nID=" + nID);
                return;
            }

            // 如果是最后数据
            if (nID == (m_nCurPos - 1))
            {
                m_Connections[nID] = null;
            }
            else
            {
                //把数组内最后的数据放到要删除的ID中
                m_Connections[nID] = m_Connections[m_nCurPos - 1];
                m_Connections[nID].ManagerID = (sbyte)nID;
                m_Connections[m_nCurPos - 1] = null;
            }

            --m_nCurPos;
        }

        //消息轮询
        public void DispatchNetwork()
        {
            // Dispatches in slot order; the return value of Dispatch is ignored.
            for (byte i = 0; i < m_nCurPos; ++i)
            {
                if (m_Connections[i] != null)
                {
                    m_Connections[i].Dispatch();
                }
            }
        }

        public static IConnectionManager Create()
        {
            return new CConnectionManager();
        }

        /// <summary>
        /// Also the limit that makes the byte and sbyte slot casts lossless.
        /// </summary>
        private const byte MAX_COUNT = 2;	///< 最大数量

        private CConnection[] m_Connections;	///< 连接数组

        /// <summary>
        /// Counts the used slots; the swap removal keeps slots below this index filled.
        /// </summary>
        private byte m_nCurPos;					///< 当前最大的位置

        /// <summary>
        /// Private, so instances come only from Create.
        /// </summary>
        private CConnectionManager()
        {
            m_Connections = new CConnection[MAX_COUNT];

            m_nCurPos = 0;
        }

    }
}
