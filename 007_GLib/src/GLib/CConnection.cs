/*
 * Wraps one asynchronous TCP client socket and turns its completion callbacks into queued events.
 * Connect resolves the address and starts BeginConnect. OnConnectResult, OnSendData and OnRecvData
 * run on socket callback threads and only push entries into m_InfoList. The owner later calls
 * Dispatch on its own thread, which hands those entries to the event handler. Create must be
 * called before use so that the handler, the manager and the packing mode are set. Release closes
 * the socket and removes the object from its CConnectionManager slot.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.IO;

namespace GLib
{
    internal class CConnection : IConnection
    {
        //最大封包大小
        public const int MAX_NET_PACKAGE_SIZE = 1024 * 16; //16K

        /// <summary>
        /// A 64 KiB receive buffer. In packed mode, UnPack may leave bytes it did not consume at
        /// the front, m_nDataCurLen counts them, and the next BeginReceive writes after them.
        /// </summary>
        private byte[] m_RecvData;
        private int m_nDataCurLen;
        /// <summary>
        /// Written by socket callback threads and drained by Dispatch; the queues inside lock
        /// themselves, so no extra locking is done here.
        /// </summary>
        private CNetInfoList m_InfoList;
        private Socket m_Socket;
        /// <summary>
        /// True from just before BeginConnect until OnConnectResult runs; while it is set, Connect
        /// returns true without starting a second attempt.
        /// </summary>
        private bool m_bIsConnecting;
        /// <summary>
        /// Set only after EndConnect succeeds and receiving has started; Close and any socket error
        /// in a callback clear it.
        /// </summary>
        private bool m_bConnected;
        private IConnectionEventHandler m_pEventHandler;
        private CConnectionManager m_pManager;
        /// <summary>
        /// Slot index in m_pManager, -1 while unregistered; the manager rewrites it when it moves
        /// this connection to another slot.
        /// </summary>
        private sbyte m_nManagerID;
        private SimplePacker m_pPack;
        /// <summary>
        /// Chooses between m_pPack.UnPack and raw chunk copying for received bytes; PackData uses
        /// m_pPack regardless of this flag.
        /// </summary>
        private bool m_bPack;

        public CConnection()
        {
            m_bIsConnecting = false;
            m_pEventHandler = null;
            m_bConnected = false;

            m_nManagerID = -1;
            m_RecvData = new byte[64 * 1024];
            m_nDataCurLen = 0;
            m_pManager = null;
            m_InfoList = new CNetInfoList();
            
            m_pPack = new LZOExPacker();
        }

        public sbyte ManagerID
        {
            get { return m_nManagerID; }
            set { m_nManagerID = value; }
        }
        
        /// <summary>
        /// Only stores its arguments, does not touch the socket and always returns true.
        /// </summary>
        public bool Create(IConnectionEventHandler pEventHandler, CConnectionManager pManager, bool bPack = true)
        {
            m_pManager = pManager;
            m_bPack = bPack;
            m_pEventHandler = pEventHandler;
            
            return true;
        }

        /// <summary>
        /// A true result means an attempt is now pending or one already exists; success or failure
        /// arrives later as a queued event delivered by Dispatch.
        /// </summary>
        public bool Connect(string strIP, int nPort)
        {
            // 已经连接过直接返回true;
            if (m_bIsConnecting || m_bConnected)
                return true;

            // A socket left from an earlier connection is shut down before a new one is made.
            if (m_Socket != null)
                Close();

            IPEndPoint ipep = null;
            IPAddress outIP;
            if (IPAddress.TryParse(strIP, out outIP))
            {
                ipep = new IPEndPoint(outIP, nPort);
            }
            else
            {
                try
                {
                    IPAddress[] IPs = Dns.GetHostAddresses(strIP);
                    if (IPs.Length != 0)
                    {
                        // Only the first address the resolver returns is tried.
                        ipep = new IPEndPoint(IPs[0], nPort);
                    }
                    else
                    {
                        TRACE.ErrorLn("CConnection::Connect  解析域名失败，解析地址个数为0,strIP =" + strIP);
                    }
                }
                catch (System.Exception ex)
                {
                    TRACE.ErrorLn("CConnection::Connect  解析域名出异常 strIP =" + strIP + ", ex=" + ex.Message);
                }
                
            }

            if (ipep == null)
                return false;

            Socket ClientSocket = null;

            switch (ipep.AddressFamily)
            {
                case AddressFamily.InterNetworkV6:
                    TRACE.TraceLn("CConnection::Connect IPV6 Socket =" + ipep.ToString());
                    ClientSocket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
                    break;
                case AddressFamily.InterNetwork:
                    TRACE.TraceLn("CConnection::Connect IPV4 Socket =" + ipep.ToString());
                    ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    break;
                default:
                    TRACE.ErrorLn("CConnection::Connect 解析域名失败,不是IPv4,IPv6,strIP =" + strIP + ",IPEndPoint=" + ipep.ToString());
                    return false;
            }

            // This is set before BeginConnect because the callback can run on another thread
            // before BeginConnect returns, and the callback clears it.
            m_bIsConnecting = true;
            try
            {
                ClientSocket.BeginConnect(ipep, new AsyncCallback(OnConnectResult), ClientSocket);

            }
            catch (System.Exception ex)
            {
                TRACE.ErrorLn("CConnection::Connect catch a exception ex=" + ex.Message);
                m_bIsConnecting = false;
                // The new socket was never stored in m_Socket, so it is closed here or nothing
                // would close it.
                ClientSocket.Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// The ushort length limits one send to 65535 bytes. The call returns false when the
        /// connection is not up or BeginSend throws. Completion is reported later as OnSendFinish
        /// through Dispatch.
        /// </summary>
        public bool SendData(byte[] data, ushort length)
        {
            if (m_bConnected == false)
                return false;
            
            try
            {
                m_Socket.BeginSend(data, 0, length, System.Net.Sockets.SocketFlags.None, new AsyncCallback(OnSendData), m_Socket);
                
            }
            catch (System.Exception ex)
            {
                TRACE.ErrorLn("CConnection::SendData catch a exception ex=" + ex.Message);
                return false;
            }

            return true;
        }

        //打包
        public int PackData(ref List<CPacketSend> sendList, ref System.IO.MemoryStream sendStream, ref List<CPacketSend> sendingPacket)
        {
            // Returns 0 when there is no packer; otherwise the packer decides what moves from
            // sendList into sendStream and sendingPacket.
            if (m_pPack != null)
                return m_pPack.Pack(ref sendList, ref sendStream, ref sendingPacket);
            return 0;
        }

        /// <summary>
        /// Events are delivered first, then send completions, then received data. m_InfoList is
        /// checked again between steps because a handler callback may call Release, which sets it
        /// to null. The result is the connection state after delivery.
        /// </summary>
        public bool Dispatch()
        {
            if (m_InfoList == null)
                return false;

            m_InfoList.PopEvent(this, m_pEventHandler);
            if (m_InfoList != null)
            {
                m_InfoList.PopSend(this, m_pEventHandler);
            }

            if (m_InfoList != null)
            {
                m_InfoList.PopRecv(this, m_pEventHandler);
            }

            if (m_bConnected == false)
                return false;

            return true;
        }

        /// <summary>
        /// Requires that Create set m_pManager. After DelConnection, another connection may take
        /// over this slot. A second call passes ManagerID -1, which becomes byte 255 and is
        /// rejected by the manager's range check.
        /// </summary>
        public void Release()
        {
            Close();

            m_pManager.DelConnection((byte)m_nManagerID);

            m_pEventHandler = null;
            m_bIsConnecting = false;
            m_RecvData = null;
            m_pManager = null;
            m_InfoList = null;
            m_nDataCurLen = 0;
            m_nManagerID = -1;
        }

        /// <summary>
        /// The bare catch also absorbs the case where m_Socket is already null. No Close event is
        /// queued, and resetting the offset discards any partial packet bytes still in m_RecvData.
        /// </summary>
        public void Close()
        {
            try
            {
                m_Socket.Shutdown(SocketShutdown.Both);
                m_Socket.Close();
            }
            catch
            {
            }

            m_Socket = null;
            m_bConnected = false;
            ResetRecvBuff();
        }
        
        public bool IsConnected()
        { 
            return m_bConnected; 
        }

        public void SetEventHandler(IConnectionEventHandler pHandler)
        { 
            m_pEventHandler = pHandler; 
        }

        private void OnConnectResult(IAsyncResult iar)
        {
            m_bIsConnecting = false;

            // The socket comes from AsyncState because m_Socket is only assigned here, once the
            // attempt completes.
            m_Socket = (Socket)iar.AsyncState;
            if (m_Socket == null)
            {
                TRACE.ErrorLn("OnConnectResult m_Socket == null");
                return;
            }
            try
            {
                //结束异步连接

                m_Socket.EndConnect(iar);

                m_Socket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.Debug, true);
                
                //推入事件
                if (m_pEventHandler != null)
                {
                    // The Connected event is queued only when a handler exists, while the error
                    // paths below queue in both cases.
                    m_InfoList.Push(EMNetInfo_Type.EMNetInfo_Connected);
                }

                //设置异步接收数据
                m_Socket.BeginReceive(m_RecvData, m_nDataCurLen, m_RecvData.Length - m_nDataCurLen, System.Net.Sockets.SocketFlags.None, new AsyncCallback(OnRecvData), m_Socket);

                //连接建立
                m_bConnected = true;
            }
            catch (SocketException ex)
            {
                TRACE.ErrorLn("CConnection::OnConnectResult catch a exception " + ex.Message);

                if (m_pEventHandler != null)
                {
                    // The exception message goes with the error only when a handler exists;
                    // otherwise the bare error code is queued.
                    m_InfoList.Push(EMNetErrorCode.NetErrorCode_ConnectError, ex.Message);
                }
                else
                {
                    m_InfoList.Push(EMNetErrorCode.NetErrorCode_ConnectError);
                    TRACE.ErrorLn("CConnection::OnConnectResult 未处理的异常");
                }

                m_bConnected = false;
            }
        }

        /// <summary>
        /// EndSend reports how many bytes went out, and that count reaches OnSendFinish. An
        /// ObjectDisposedException means Close ran first, and a NullReferenceException means
        /// Release cleared m_InfoList; both are only logged.
        /// </summary>
        private void OnSendData(IAsyncResult iar)
        {
            try
            {
                Socket clientSocket = (Socket)iar.AsyncState;

                int nLen = clientSocket.EndSend(iar);

                m_InfoList.PushSendFinishData(nLen);
            }
            catch (SocketException ex)
            {
                TRACE.ErrorLn("CConnection::OnSendData catch a exception " + ex.Message);

                if (m_pEventHandler != null)
                {
                    m_InfoList.Push(EMNetErrorCode.NetErrorCode_Send, ex.Message);
                }

                m_bConnected = false;
            }
            catch (ObjectDisposedException ex)
            {
                TRACE.WarningLn("CConnection::OnSendData socket closed " + ex.Message);
            }
            catch (NullReferenceException ex)
            {
                TRACE.WarningLn("CConnection::OnSendData connection released " + ex.Message);
            }
        }

        private void OnRecvData(IAsyncResult iar)
        {
            try
            {
                // m_Socket is null after Close, so a receive finishing late stops here without
                // posting another.
                if (m_Socket == null)
                {
                    TRACE.ErrorLn("OnRecvData m_Socket == null");
                    return;
                }
                Socket clientSocket = (Socket)iar.AsyncState;

                // 关闭的时候返回0；
                int nLen = clientSocket.EndReceive(iar);
                // A count of 0 means the peer closed the stream. No new receive is posted, so the
                // receive loop ends here.
                if (nLen == 0)
                {
                    if (m_pEventHandler != null)
                    {
                        // 如果关闭 转发到正体去处理;
                        m_InfoList.Push(EMNetInfo_Type.EMNetInfo_Close);
                    }

                    return;
                }

                if (m_bPack)
                {
                    if (m_pEventHandler != null)
                    {
                        // 如果UnPack出错 会有一个推送给逻辑层;
                        m_nDataCurLen = m_pPack.UnPack(ref m_RecvData, nLen, m_InfoList);
                    }
                    else
                    {
                        m_nDataCurLen = m_pPack.UnPack(ref m_RecvData, nLen, null);
                    }
                }
                else
                {
                    // For example, a 40000-byte read is pushed as three arrays of 16384, 16384 and
                    // 7232 bytes.
                    for (int nOffset = 0; nOffset < nLen; nOffset += MAX_NET_PACKAGE_SIZE)
                    {
                        int nChunk = Math.Min(MAX_NET_PACKAGE_SIZE, nLen - nOffset);
                        byte[] data = new byte[nChunk];
                        // The data is copied because the next receive overwrites m_RecvData. Reads
                        // longer than MAX_NET_PACKAGE_SIZE are pushed in pieces of at most that size.
                        Array.Copy(m_RecvData, nOffset, data, 0, nChunk);
                        m_InfoList.PushRecvData(data);
                    }
                }

                // Each callback posts exactly one follow-up receive, so reads never overlap on
                // m_RecvData.
                m_Socket.BeginReceive(m_RecvData, m_nDataCurLen, m_RecvData.Length - m_nDataCurLen, System.Net.Sockets.SocketFlags.None, new AsyncCallback(OnRecvData), m_Socket);
            }
            catch (SocketException ex)
            {
                TRACE.WarningLn("CConnection::OnRecvData catch a exception " + ex.Message);

                if (m_pEventHandler != null)
                {
                    m_InfoList.Push(EMNetErrorCode.NetErrorCode_Recv, ex.Message);
                }

                m_bConnected = false;
            }
            catch (ObjectDisposedException ex)
            {
                TRACE.WarningLn("CConnection::OnRecvData socket closed " + ex.Message);
            }
            catch (NullReferenceException ex)
            {
                TRACE.WarningLn("CConnection::OnRecvData connection released " + ex.Message);
            }
        }

        private void ResetRecvBuff()
        {
            m_nDataCurLen = 0;
        }
    }



}
