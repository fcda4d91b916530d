/*
 * Runs one client connection to a gateway as two polled state machines: one for the connection
 * lifecycle and one for sending queued packets in batches. It also routes incoming messages by
 * module ID to registered handlers. FixedUpdate drives everything in a fixed order: the connection
 * state first, then the send state, then the heartbeat, and last the shared connection manager's
 * network dispatch. Connect only stores the target and raises a start flag; the socket is created
 * when a later update enters the Connect state. Errors and disconnects go through OnError or
 * OnConnectedErr into DelayReConnect, which arms a one-shot timer; OnTimer then calls Connect in
 * reconnect mode, and a retry counter limits how many times this repeats. The manager also
 * registers itself as the Gateway module handler and reacts to the handshake, auth,
 * session-property and server-close messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using GLib.Common;
using UnityEngine;
using Game.Messages;
using game.proto;


namespace GLib.Client
{
    /// <summary>
    /// One object plays every role here: module, connection callback sink, Gateway message handler,
    /// timer handler and event sink. Gateway messages reach OnMessage only after Create has
    /// registered this instance.
    /// </summary>
    public class CNetManager : INetManager, IModule, INetStatuCallBack, IMessageHandler, ITimerHandler, IEventExecuteSink, IEventSink
    {

        public string ModuleName { get; set; }
        public EMModuleLoadState ModuleLoadState { get; set; }
        public float Progress { get; set; }

        /// <summary>
        /// Max is not a real state. It sizes the per-state arrays m_nConnectStateEnterNum and
        /// m_fConnectStateTime, and each value is used as an index into them.
        /// </summary>
        private enum ConnectState
        {
            Idle = 0,
            Connect = 1,
            ConnectTimeOut = 2,
            Connected = 3,
            ConnectedErr = 4,
            Close = 5,
            End = 6,
            Max = 7
        }

        public EMNetErrorCode LastErrorCode { get { return  m_nLastErrorCode; } }
        public string LastErrorString { get { return  m_strLastError; } }


        /// <summary>
        /// All three conditions must hold. While the state is still Connect, this returns false
        /// even if the socket is already up.
        /// </summary>
        public bool Connected
        {
            get { return m_connectState == ConnectState.Connected && m_ServerConnection != null && m_ServerConnection.IsConnected(); }
        }
        public bool ConnectErr
        {
            get { return m_connectState == ConnectState.ConnectedErr; }
        }
        public bool Connecting
        {
            get { return m_Connecting; }
        }
        /// <summary>
        /// Reports m_bStartConnect. OnTimer sets it before a reconnect attempt, and the close-net
        /// event or a rejected Connect call clears it.
        /// </summary>
        public bool IsReConnect
        {
            get { return m_bStartConnect; }
        }
        private int m_nSwitchGatewayNum = 0;
        private const int MAX_RECONNECT_TIMES = 10;
        private bool m_bTimeOutReconnectFlag = false;
        private bool m_bAllowReconnect = true;
        private bool m_bReConnecting = false;
        private bool m_AllowHeartbeat = false;
        private float m_fReConnectTime = 0;
        private const int PING_TIMEOUT_SECONDS = 30;
        private uint m_dwLatency = 0;
        private int m_nLastCloseConReason = -1;
        private bool m_bResponsePing = true;
        private float m_fLastRecvPingTime = 0.0f;
        private bool m_bTryRePing = true;
        private const float RE_CONNECT_TIMEOUT_SEC = 60.0f;
        /// <summary>
        /// Seconds counted from the latest entry into Connect. If the connection has not been
        /// promoted to Connected by then, the state moves to ConnectTimeOut.
        /// </summary>
        private const float CONNECT_TIMEOUT_SEC = 16.0f;
        private bool m_bDisconnectNotifyed = false;
        private bool m_bStartConnect = false;   //开始去连接

        private CServerConnection m_ServerConnection = null;
        private ConnectState m_connectState = ConnectState.Idle;
        /// <summary>
        /// Counts entries into each state since the last entry into Idle. The Connect count is what
        /// limits timeout retries against m_dwReconnectTimes.
        /// </summary>
        private int[] m_nConnectStateEnterNum = new int[(int)ConnectState.Max];//进入该状态之后需清空为零
        /// <summary>
        /// Time of the most recent entry into each state, taken from Time.realtimeSinceStartup and
        /// used for the 3-second and 16-second checks in the Connect state.
        /// </summary>
        private float[] m_fConnectStateTime = new float[(int)ConnectState.Max];
        /// <summary>
        /// Delay given to the one-shot reconnect timer that DelayReConnect arms.
        /// </summary>
        private const int RE_CONNECT_INTERVAL = 3 * 1000;

        private float[] m_fSendStateTime = new float[(int)SendState.Max];
        private SendState m_sendState = SendState.Check;
        /// <summary>
        /// Packets queued by SendMessage. A packet leaves this list only after OnSendFinish
        /// confirms the batch that carried it, or when Close clears the whole list.
        /// </summary>
        private List<CPacketSend> m_SendList = new List<CPacketSend>();

        /// <summary>
        /// The send buffer is a fixed 25000-byte array wrapped by a MemoryStream. A stream built
        /// over an existing array cannot grow, so every packed batch must fit in this space.
        /// </summary>
        public CNetManager()
        {
            m_fLastSendDataTime = Time.realtimeSinceStartup;
            m_SendBuff = new byte[25000];
            m_sendStream = new MemoryStream(m_SendBuff);
        }

        /// <summary>
        /// One handler per module ID. RegisterMessageHandler refuses duplicates, and OnRecv looks
        /// up the handler here using the header's wKeyModule.
        /// </summary>
        private Dictionary<MSG_MODULEID, IMessageHandler> m_MessageHandlerDic = new Dictionary<MSG_MODULEID, IMessageHandler>();

        private bool m_disConnectSelf = false;
        
        private bool m_StartConnect = false;
        private bool m_Connecting = false;
        private string m_strIp = "";
        private int m_nPort = 0;
        private string m_MYAppName = "TalvoRa";
        private float m_fLastSendDataTime = 0.0f;

        /// <summary>
        /// Shared connection manager created once for the type. FixedUpdate calls DispatchNetwork
        /// on it every tick.
        /// </summary>
        public static IConnectionManager NET_MANAGER = CConnectionManager.Create();

        private bool m_bConnectOK = false;
        private bool m_bTryReConnectOK = false;
           
        private ushort m_nUDPPort = 0;              //udp先关 
        private uint m_dwUCode = 0;                  //用户验证码
        private uint m_dwNetType = 0;                // 客户端网络类型
        private bool m_bCanReconnect = false;       //能否断线重连 
        /// <summary>
        /// Retry budget. It is reset to MAX_RECONNECT_TIMES by each non-reconnect Connect, and it
        /// caps both timeout re-entries into Connect and timer-driven reconnects in DelayReConnect.
        /// </summary>
        private int m_dwReconnectTimes = MAX_RECONNECT_TIMES;
        /// <summary>
        /// Number of DelayReConnect attempts since the last OnConnected or ResetReconnectCount.
        /// </summary>
        private int m_curReconnectCount = 0;

        private byte[] m_SendBuff = null;
        private MemoryStream m_sendStream = null;
        /// <summary>
        /// Packets that PackData placed into the batch now being sent. They are removed from
        /// m_SendList once the send is confirmed.
        /// </summary>
        private List<CPacketSend> m_SendingPacket = new List<CPacketSend>();

        private bool m_bSwitchArea = false;
        private bool m_bNotifyErr = false;
        private bool m_bDelayReConnectTimerFlag = false;

        /// <summary>
        /// Time the socket was first seen connected during the current Connect state. Zero means
        /// not yet seen, and it is reset on each entry into Connect.
        /// </summary>
        private float m_bServerConnectOKTime = 0;   // 握手接受时间
        private EMNetErrorCode m_nLastErrorCode = 0;
        private string m_strLastError = "";

        private bool m_isShowReconnectWait = false;

        #region 生命周期函数
        /// <summary>
        /// Registers this instance as the Gateway handler and subscribes to two login events;
        /// Release undoes both. Create returns true even when the registration is refused as a
        /// duplicate.
        /// </summary>
        public bool Create()
        {
            RegisterMessageHandler(MSG_MODULEID.Gateway, this);
            //事件
            IEventEngine ee = GHelp.GetEventEngine();
            if (ee != null)
            {
                ee.Subscibe(this, (ushort)TE_LOGIN.TE_TLBB_NOT_APP_RETURN, (byte)TE_SRC_TYPE.TE_SRV_LOGIN_APP, 0, "NetManaer::Create");
                ee.Subscibe(this, (ushort)TE_PROCEDURE.TE_PROCEDURE_CLOSE_NET, (byte)TE_SRC_TYPE.TE_SRV_LOGIN_APP, 0, "NetManaer::Create");
            }
            return true;
        }

        /// <summary>
        /// Closes first, which also drops any packets still queued, then removes the registration
        /// and the event subscriptions.
        /// </summary>
        public void Release()
        {
            Close();
            UnRegisterMessageHandler(MSG_MODULEID.Gateway);
            IEventEngine ee = GHelp.GetEventEngine();
            if (ee != null)
            {
                ee.UnSubscibe(this, (ushort)TE_LOGIN.TE_TLBB_NOT_APP_RETURN, (byte)TE_SRC_TYPE.TE_SRV_LOGIN_APP, 0);
                ee.UnSubscibe(this, (ushort)TE_PROCEDURE.TE_PROCEDURE_CLOSE_NET, (byte)TE_SRC_TYPE.TE_SRV_LOGIN_APP, 0);
            }
        }

        #endregion

        #region New网络功能接口
        // ----------------------------------------------
        // Connect     : 连接一个服务器
        // Parameters  :
        // ----------------------------------------------
        public bool Connect(string ip, int port,bool reConnect = false)
        {
            // Opens no socket here. The method only validates the request, stores ip and port and
            // raises m_StartConnect; the Idle update on the next FixedUpdate starts the attempt.
            // It rejects an empty ip, an already live connection and an attempt still in progress.
            if (ip == null || ip == string.Empty)
            {
                TRACE.ErrorLn("NetManager::Connect 连接参数不合法 ip为空");
                m_bStartConnect = false;
                return false;
            }
            if (Connected)
            {
                GHelp.HideWait(); //连接失败之后需要关闭连接界面
                TRACE.ErrorLn("当前连接未断开，请求新连接失败");
                m_bStartConnect = false;
                return false;
            }
            if (m_Connecting)
            {
                TRACE.WarningLn("当前重连中");
                return false;
            }
            m_strIp = ip;
            m_nPort = port;
            m_StartConnect = true;
            // A fresh connection resets the retry budget and the user code. Automatic reconnection
            // stays off until the gateway's verify response switches it back on in OnMessage.
            if(!reConnect)
            {
                m_bReConnecting = false;
                m_bCanReconnect = false; //关闭掉线重连
                m_dwUCode = 0;
                
                m_dwReconnectTimes = MAX_RECONNECT_TIMES;
                TRACE.TraceLn("===连接服务器,非重连");
                m_bAllowReconnect = false;
            }
            else
            {
                // Reconnect mode leaves m_bReConnecting untouched, so the stricter handshake rules
                // in the Connect update keep applying while it is set.
                m_bAllowReconnect = true;
            }
            // Forcing Idle zeroes every entry counter, so the timeout retry budget starts fresh
            // for this request.
            SetConnectState(ConnectState.Idle);
            return true;
        }
        /// <summary>
        /// Sets the flag that the Idle update polls. Passing true starts a connection to the stored
        /// ip and port without the checks that Connect performs.
        /// </summary>
        public void SetRetryCon( bool bcon )
        {
            m_StartConnect = bcon;
        }

        public int GetCloseConReason()
        {
            return m_nLastCloseConReason;
        }

        public uint GetLatency()
        {
            return m_dwLatency;
        }
        #endregion
        #region ConnectState
        // ----------------------------------------------
        // SetConnectState   : 设置网络状态
        // Parameters  :
        // ----------------------------------------------
        private void SetConnectState(ConnectState newState)
        {
            ConnectState oldState = m_connectState;
            m_fConnectStateTime[(int)newState] = Time.realtimeSinceStartup;
            m_nConnectStateEnterNum[(int)newState]++;

            OnConnectStateExit(oldState, newState);
            m_connectState = newState;
            OnConnectStateEnter(newState, oldState);
        }

        // ----------------------------------------------
        // OnConnectStateEnter   : 进入网络状态
        // Parameters  :
        // ----------------------------------------------
        private void OnConnectStateEnter(ConnectState state, ConnectState oldState)
        {
            switch (state)
            {
                // Zeroes every counter, including the Idle count that SetConnectState has just
                // incremented.
                case ConnectState.Idle:
                    m_disConnectSelf = false;
                    for (int i = 0; i < m_nConnectStateEnterNum.Length; ++i)
                    {
                        m_nConnectStateEnterNum[i] = 0;
                    }
                    break;
                // Resets the per-attempt flags, tears down any previous connection and starts a
                // new CServerConnection with this instance as its callback sink.
                case ConnectState.Connect:
                    m_bDisconnectNotifyed = false;
                    m_bServerConnectOKTime = 0;
                    m_disConnectSelf = false;
                    m_bConnectOK = false;
                    m_bTryReConnectOK = false;
                    m_nLastCloseConReason = -1;
                    m_bTryRePing = true;        //ping 包再启动
                    if (m_ServerConnection != null)
                    {
                        // Close also empties the send queue, so packets queued before a reconnect
                        // are dropped.
                        Close();    //关闭当前网关
                    }
                    m_ServerConnection = new CServerConnection(this);
                    // If the connect call fails immediately, m_disConnectSelf makes the next
                    // Connect update move to Close and from there to Idle.
                    if (!m_ServerConnection.Connect(m_strIp, m_nPort))
                    {
                        TRACE.ErrorLn("NetManager::OnConnectStateEnter 连接服务器失败!!! IP=" + m_strIp + ",port=" + m_nPort.ToString());
                        m_disConnectSelf = true;
                        m_Connecting = false;
                    }
                    if(!m_bReConnecting)
                    TRACE.WarningLn("NetManager::开始连接网关 IP=" + m_strIp + ",port=" + m_nPort.ToString());
                    break;
                case ConnectState.ConnectTimeOut:
                    break;
                // Setting m_fLastRecvPingTime to zero keeps the ping-timeout check in the
                // Connected update inactive, because that check runs only while the value is above
                // 0.0001.
                case ConnectState.Connected:
                    m_Connecting = false;
                    m_disConnectSelf = false;
                    m_fLastRecvPingTime = 0.0f;
                    break;
                case ConnectState.ConnectedErr:
                    // Arms a single call to OnConnectedErr for this entry into ConnectedErr.
                    m_bNotifyErr = true;
                    break;
                case ConnectState.Close:
                    // Tears down the socket here; the Close update on the next tick moves the
                    // state to Idle.
                    Close();
                    break;
                case ConnectState.End:
                    break;
            }
        }

        // ----------------------------------------------
        // OnConnectStateUpdate   : 处理阶段性操作
        // Parameters  :
        // ----------------------------------------------
        private void OnConnectedStateUpdate()
        {
            switch (m_connectState)
            {
                case ConnectState.Idle:
                    // An already live connection is adopted directly. Otherwise a pending request
                    // starts one attempt, and the flag is cleared so that each request produces a
                    // single attempt.
                    if (Connected)
                    {
                        SetConnectState(ConnectState.Connected);
                    }
                    else if (m_StartConnect)
                    {
                        m_Connecting = true;
                        SetConnectState(ConnectState.Connect);
                        m_StartConnect = false;
                    }
                    break;
                case ConnectState.Connect:
                    // m_disConnectSelf is set either by a connect call that failed immediately or
                    // by the OnDisConnected callback.
                    if (m_disConnectSelf)
                    {
                        m_disConnectSelf = false;
                        m_Connecting = false;
                        TRACE.WarningLn("NetManager::OnConnectedStateUpdate 等待连接过程中，网络被中断");
                        SetConnectState(ConnectState.Close);
                    }
                    else
                    {
                        if(m_ServerConnection==null)
                        {
                            TRACE.WarningLn("NetManager::OnConnectedStateUpdate 等待连接过程中，网络被中断 m_ServerConnection == null");
                            m_Connecting = false;
                            SetConnectState(ConnectState.Close);
                            break;
                        }
                        if (m_ServerConnection.IsConnected())
                        {
                            //连接成功（第一次）
                            if (m_bServerConnectOKTime < 0.0001f)
                            {
                                m_bServerConnectOKTime = Time.realtimeSinceStartup;
                            }

                            //重连时握手超过10秒则断开连接
                            if (m_bReConnecting && Time.realtimeSinceStartup - m_bServerConnectOKTime > 10.0f)
                            {
                                m_bReConnecting = false;
                                m_bCanReconnect = false;
                                SetConnectState(ConnectState.Close);
                                break;
                            }
                            else
                            {
                                // m_bTryReConnectOK is reset to false on entry into Connect, so
                                // only a value set during this attempt can promote it.
                                if (m_bTryReConnectOK )
                                {

                                    m_bConnectOK = true;
                                    SetConnectState(ConnectState.Connected);
                                    break;
                                }
                                else if(!m_bReConnecting && ( m_bConnectOK || Time.realtimeSinceStartup - m_fConnectStateTime[(int)ConnectState.Connect] > 3.0f ))
                                {
                                    m_bConnectOK = true;
                                    SetConnectState(ConnectState.Connected);
                                    break;
                                }
                            }
                        }



                        //连接超时则设置为连接超时状态
                        if (Time.realtimeSinceStartup - m_fConnectStateTime[(int)ConnectState.Connect] > CONNECT_TIMEOUT_SEC )
                        {
                            SetConnectState(ConnectState.ConnectTimeOut);
                        }
                        else
                        {

                        }
                    }
                    break;
                case ConnectState.ConnectTimeOut:
                    // This re-enters Connect only while fewer Connect entries than
                    // m_dwReconnectTimes have happened since the last Idle. For example, with the
                    // default 10 and 10 entries, the attempt ends: the connecting flag is cleared
                    // and the state moves to Close and then back to Idle.
                    if (m_bTimeOutReconnectFlag && m_nConnectStateEnterNum[(int)ConnectState.Connect] < m_dwReconnectTimes)
                    {
                        SetConnectState(ConnectState.Connect);
                    }
                    else
                    {
                        m_Connecting = false;
                        SetConnectState(ConnectState.Close);
                    }
                    break;
                case ConnectState.Connected:
                    //ping超时判断 
                    if (m_fLastRecvPingTime > 0.0001f)
                    {
                        // While m_bResponsePing is false, the timestamp is refreshed on every
                        // tick, so the timeout below cannot fire.
                        if (!m_bResponsePing)
                        {
                            m_fLastRecvPingTime = Time.realtimeSinceStartup;//接受ping的响应时候应该重置时间
                        }

                        if (Time.realtimeSinceStartup - m_fLastRecvPingTime > PING_TIMEOUT_SECONDS)
                        {
                            if (m_bTryRePing)
                            {
                                TRACE.ErrorLn("NetManager::Ping超时,客户端补发一次ping包");
                                m_fLastRecvPingTime = Time.realtimeSinceStartup;
                                m_bTryRePing = false;
                            }
                            else
                            {
                                TRACE.ErrorLn("NetManager::Ping超时,主动断开本地连接!!!");
                                SetConnectState(ConnectState.Close);
                            }
                            // On a timeout tick the disconnect checks below are skipped.
                            break;
                        }
                    }
                    // A disconnect reported by the callback is closed locally. A socket that
                    // dropped without that callback, or a connection already released by Close,
                    // leads to ConnectedErr instead, and ConnectedErr starts the reconnect path.
                    if (m_disConnectSelf)
                    {
                        m_disConnectSelf = false;
                        SetConnectState(ConnectState.Close);
                    }
                    else if (m_ServerConnection == null || !m_ServerConnection.IsConnected())
                    {
                        SetConnectState(ConnectState.ConnectedErr);
                    }
                    else
                    {

                    }
                    break;
                case ConnectState.ConnectedErr:

                    // During an area switch the state stays in ConnectedErr and no notification is
                    // sent.
                    if (m_bSwitchArea)
                    {
                        break;
                    }
                    // The flag is cleared before the call, so the close-net event and the delayed
                    // reconnect happen only once per entry into ConnectedErr.
                    if (m_bNotifyErr)
                    {
                        m_bNotifyErr = false;
                        OnConnectedErr();
                    }
                    
                    break;
                // Close lasts one tick. Moving to Idle here zeroes the entry counters before the
                // next request.
                case ConnectState.Close:

                    SetConnectState(ConnectState.Idle);

                    break;
                case ConnectState.End:
                    break;
            }
        }


        /// <summary>
        /// Clears the pending-timer flag so that a DelayReConnect called right after can arm a new
        /// timer. The state is left as it is; with the connection now null, the next Connected
        /// update moves to ConnectedErr.
        /// </summary>
        private void NotifyDisconnected()
        {
            Close();
            m_Connecting = false;
            m_bDelayReConnectTimerFlag = false;
        }

        // ----------------------------------------------
        // OnConnectStateExit   : 离开网络状态
        // Parameters  :
        // ----------------------------------------------
        private void OnConnectStateExit(ConnectState oldState, ConnectState State)
        {

            switch (oldState)
            {
                case ConnectState.Idle:
                    break;
                case ConnectState.Connect:
                    break;
                case ConnectState.ConnectTimeOut:
                    break;
                case ConnectState.Connected:
                    m_bReConnecting = false;
                    break;
                case ConnectState.ConnectedErr:
                    break;
                case ConnectState.Close:
                    break;
                case ConnectState.End:
                    break;
            }
        }

        #endregion
        #region SendState
        // ----------------------------------------------
        // SetSendState   : 设置网络状态
        // Parameters  :
        // ----------------------------------------------
        private void SetSendState(SendState newState)
        {
            SendState oldState = m_sendState;
            m_fSendStateTime[(int)newState] = Time.realtimeSinceStartup;
            OnSendStateExit(oldState, newState);
            m_sendState = newState;
            OnSendStateEnter(newState, oldState);
        }

        /// <summary>
        /// Check waits for queued packets and a live socket. Send means one packed batch is waiting
        /// for OnSendFinish. Max sizes m_fSendStateTime.
        /// </summary>
        private enum SendState
        {
            Check = 0,
            Send = 1,
            SendTimeOut = 2,
            End = 3,
            Max = 4
        }

        // ----------------------------------------------
        // OnSendStateEnter   : 进入网络状态
        // Parameters  :
        // ----------------------------------------------
        private bool m_sendPackSucc = false;
        private void OnSendStateEnter(SendState state, SendState oldState)
        {
            switch (state)
            {
                case SendState.Check:
                    break;
                // The shared stream is rewound and the in-flight list cleared before packing.
                // Packed packets stay in m_SendList until the send is confirmed. If no bytes were
                // packed, nothing is sent.
                case SendState.Send:
                    m_sendPackSucc = false;
                    m_sendStream.Seek(0, SeekOrigin.Begin);
                    m_SendingPacket.Clear();
                    // PackData writes through m_sendStream, and m_SendBuff is that stream's
                    // backing array, so the returned count describes bytes already sitting in
                    // m_SendBuff.
                    int nSendBytes = m_ServerConnection.PackData(ref m_SendList, ref m_sendStream, ref m_SendingPacket);
                    if (nSendBytes > 0)
                    {
                        m_fLastSendDataTime = Time.realtimeSinceStartup;
                        if (!InterSendData(m_SendBuff, nSendBytes))
                        {
                            TRACE.WarningLn("NetManager::OnSendStateEnter SendData失败,请求关闭当前连接");
                            // A failed send closes the connection, which clears the queue. Both
                            // state machines then see a null connection on their next update.
                            Close();
                        }
                    }
                    break;
                case SendState.SendTimeOut:
                    break;
                case SendState.End:
                    break;
            }
        }

        // ----------------------------------------------
        // OnSendStateUpdate   : 检测发送动作
        // Parameters  :
        // ----------------------------------------------
        private void OnSendStateUpdate()
        {
            switch (m_sendState)
            {
                case SendState.Check:
                    if (m_SendList.Count > 0 && m_ServerConnection != null && m_ServerConnection.IsConnected())
                    {
                        SetSendState(SendState.Send);
                    }
                    else
                    {
                    }
                    break;
                case SendState.Send:
                    if (m_ServerConnection == null || !m_ServerConnection.IsConnected())
                    {
                        SetSendState(SendState.Check);
                        break;
                    }

                    if (m_sendPackSucc)
                    {
                        // Packets are removed by reference and null entries are skipped. Anything
                        // queued after packing stays in the list for the next batch.
                        for (int i = 0; i < m_SendingPacket.Count; ++i)
                        {
                            CPacketSend s = m_SendingPacket[i];
                            if (s == null)
                                continue;
                            m_SendList.Remove(s);
                        }
                        m_SendingPacket.Clear();
                        SetSendState(SendState.Check);
                    }
                    else
                    {
                    }
                    break;
                case SendState.SendTimeOut:
                    // Logs the timeout and goes back to Check; the packets stay queued.
                    TRACE.ErrorLn("NetMamager::发送包超时!!!!!");
                    SetSendState(SendState.Check);
                    break;
                case SendState.End:
                    break;
            }
        }

        // ----------------------------------------------
        // OnSendStateExit   : 离开网络状态
        // Parameters  :
        // ----------------------------------------------
        private void OnSendStateExit(SendState oldState, SendState State)
        {

            switch (oldState)
            {
                case SendState.Check:

                    break;
                case SendState.Send:

                    break;
                case SendState.SendTimeOut:

                    break;
                case SendState.End:
                    break;
            }
        }
        #endregion

        #region Send 和Recv

        // ----------------------------------------------
        // SendMessage   : 发送一个消息
        // Parameters  :
        // ----------------------------------------------
        public bool SendMessage(CPacketSend packet)
        {
            AnalysisSendMessage(packet.GetByte());
            if (m_ServerConnection == null || !m_ServerConnection.IsConnected())
            {
                TRACE.WarningLn("NetManager::SendMessage 检测到网络连接已断开，请求重新连接网络");
                return false;
            }
            m_SendList.Add(packet);

            return true;
        }


        /// <summary>
        /// Reads a header from the packet bytes and throws the result away. Any exception is only
        /// logged, including a null array, whose Length access throws inside the try block. An
        /// empty array returns early.
        /// </summary>
        private static void AnalysisSendMessage(byte[] b)
        {
            try
            {
                if (b.Length == 0) return;
                CPacketRecv packetRecvTemp = new CPacketRecv();
                packetRecvTemp.Init(b);
                SGameMsgHead temphead;
                temphead = default(SGameMsgHead);
                packetRecvTemp.Pop<SGameMsgHead>(out temphead);
            }
            catch (Exception EE)
            {
                TRACE.TraceLn (string.Format("Mess_解析出错：{0}", EE.Message));
            }
            
           
        }



        // ----------------------------------------------
        // InterSendData   :
        // Parameters  :
        // ----------------------------------------------
        private bool InterSendData(byte[] data, int nLen)
        {

            if (data == null || nLen == 0)
                return true;
            if (m_ServerConnection != null)
            {
                return m_ServerConnection.SendData(data, (ushort)nLen);
            }
            return false;
        }

        // ----------------------------------------------
        // Close   : 强制关闭网络连接
        // Parameters  :
        // ----------------------------------------------
        public void Close()
        {
            m_SendList.Clear();
            m_dwLatency = 0;
            if (m_ServerConnection != null)
            {
                if(!m_bReConnecting)
                TRACE.WarningLn("NetManager::Close 客户端强制关闭当前网络连接");
                m_ServerConnection.Close();
                m_ServerConnection = null;
            }
        }
        
        // ----------------------------------------------
        // OnConnected   : 网络连接已经被建立
        // Parameters  :
        // ----------------------------------------------
        public void OnConnected()
        {
          
            if (m_bSwitchArea)
            {
                m_dwUCode = 0;

                LoginToNewArea();
                m_bSwitchArea = false;
            }
            else
            {
            }
            m_curReconnectCount = 0;
            if (m_isShowReconnectWait)
            {
                m_isShowReconnectWait = false;
                GHelp.HideWait();

            }

            SetConnectState(ConnectState.Connected);
        }

   
        /// <summary>
        /// Does not close the connection. It stops the heartbeat and sets the flag that the Connect
        /// and Connected updates turn into Close. Outside an area switch it also clears
        /// m_bCanReconnect.
        /// </summary>
        public void OnDisConnected()
        {
            TRACE.WarningLn("NetManager::OnDisConnected 网络连接已断开");
            SetAllowHeartbeat(false);
            m_disConnectSelf = true;
            if (m_bSwitchArea)
            {
                m_dwUCode = 0;
            }
            else
            {
                m_bCanReconnect = false;
            }
        }

        // ----------------------------------------------
        // OnError   :  网络发生错误不通知
        // Parameters  :
        // ----------------------------------------------
        public void OnError(EMNetErrorCode nErrorCode, string strErr)
        {
            m_nLastErrorCode = nErrorCode;
            m_strLastError= strErr;
            switch (nErrorCode)
            {
                case EMNetErrorCode.NetErrorCode_None:

                    break;
                case EMNetErrorCode.NetErrorCode_ConnectError:
                    OnConnectedErr();
                    break;
                case EMNetErrorCode.NetErrorCode_Recv:
                    TRACE.WarningLn("NetManager::OnError 网络Recv错误 erroNO=" + nErrorCode.ToString());
                    NotifyDisconnected();
                    NotifyReconnection();
                    break;
                case EMNetErrorCode.NetErrorCode_Send:
                    TRACE.WarningLn("NetManager::OnError 网络Send错误 erroNO=" + nErrorCode.ToString());
                    NotifyDisconnected();
                    NotifyReconnection();
                    break;
                case EMNetErrorCode.NetErrorCode_UnKnown:
                    TRACE.WarningLn("NetManager::OnError 网络未知错误，描述=" + strErr);
                    break;
                default:
                    break;
            }
        }

        // ----------------------------------------------
        // OnConnectedErr   对方主动把连线关掉时触发
        // Parameters  :
        // ----------------------------------------------
        public void OnConnectedErr()
        {
            TRACE.WarningLn("NetManager::OnConnectedErr 网络连接错误 ，描述=" + this.LastErrorString);
            if (!m_bReConnecting)
                TRACE.WarningLn("NetManager::OnConnectedErr 网络连接错误 ，描述=" + this.LastErrorString);
            m_Connecting = false;
            GLib.Common.GlobalGame.Instance.EventEngine.FireExecute((ushort)TE_PROCEDURE.TE_PROCEDURE_CLOSE_NET, (byte)TE_SRC_TYPE.TE_SRV_LOGIN_APP, 0, false);

            DelayReConnect();

        }

        // ----------------------------------------------
        // NotifyReconnection   通知断线重连
        // Parameters  :
        // ----------------------------------------------
        public void NotifyReconnection()
        {
            DelayReConnect();
        }
        /// <summary>
        /// 在尝试重连时
        /// </summary>
        /// <param name="acitve"></param>
        public void SetAllowReconnectBool( bool acitve )
        {
            m_bAllowReconnect = acitve;
            
        }

        /// <summary>
        /// 断线重连
        /// </summary>
        private void DelayReConnect()
        {
            if (!m_bAllowReconnect)
            {
                TRACE.TraceLn("===不允许断线重连");
                return;
            }
            if (m_bDelayReConnectTimerFlag)
            {
                TRACE.TraceLn("===延时重连定时器");
                return;
            }
            if (Connected)
            {
                TRACE.TraceLn("===网络连接成功");
                return;
            }
            // The wait indicator is shown unless the product setting is one of the four models
            // listed.
            if (ProductGlobal.Instance.GetProductGlobal() != ProductModel.HeroWar && ProductGlobal.Instance.GetProductGlobal() != ProductModel.Tjjh && ProductGlobal.Instance.GetProductGlobal() != ProductModel.Jlsg && ProductGlobal.Instance.GetProductGlobal() != ProductModel.Tjqj)   //重连中 转菊花显示，断线重连不需要弹选项框确认
            {
                GHelp.addWait(Api.NTR("重连中"));
            }

            // Set even when no indicator is shown, so OnConnected calls HideWait in either case.
            m_isShowReconnectWait = true;
            m_curReconnectCount++;
            // The check comes after the increment: with a budget of 10, the tenth call still arms
            // a timer and the eleventh logs out.
            if (m_curReconnectCount > m_dwReconnectTimes)
            {
                TRACE.ErrorLn("超过断线重连次数");
                GHelp.HideWait();
                GHelp.SetAbnormalLoginOut("网络异常,请稍候重试!");
                return;
            }
            // One-shot timer with ID 0 and this instance as handler. The flag blocks further
            // arming until OnTimer clears it.
            GLib.Common.GlobalGame.Instance.TimerManager.AddTimer(this, 0, RE_CONNECT_INTERVAL, 1, "Reconnect");
            m_bDelayReConnectTimerFlag = true;
        }

        // ----------------------------------------------
        // OnTimer   : 延时重连定时器到期，重新连接网关
        // Parameters  :
        // ----------------------------------------------
        public void OnTimer(TimerInfo ti)
        {
            m_bDelayReConnectTimerFlag = false;
            if (!m_bAllowReconnect)
            {
                 TRACE.TraceLn("===不允许断线重连2");
                 return;
            }
            m_bStartConnect = true;
            Connect(m_strIp,m_nPort,true);
            TRACE.WarningLn("断线续玩::重连网关");
        }
        #endregion
        #region update
        //每次调用应该在 100毫秒左右 及采用主循环的方式
        public void FixedUpdate()
        { 
            OnConnectedStateUpdate();
            OnSendStateUpdate();

            if (NET_MANAGER != null)
            {
                HeartbeatMessage();
                NET_MANAGER.DispatchNetwork();
            }
        }

        public void Update()
        {

        }

        public void LateUpdate()
        {
        }
                #endregion
        #region 消息注册和分发

        /// <summary>
        /// The first registration for a module wins, and a duplicate is logged and refused. A null
        /// handler can be registered, but OnRecv treats its messages as undelivered.
        /// </summary>
        public bool RegisterMessageHandler(MSG_MODULEID moduleId, IMessageHandler handler)
        {
            if (m_MessageHandlerDic.ContainsKey(moduleId))
            {
                TRACE.ErrorLn("NetManager::RegisterMessageHandler 重复注册IMessageHandler，moduleId = " + moduleId.ToString());
                return false;
            }

            m_MessageHandlerDic.Add(moduleId, handler);

            return true;
        }

        /// <summary>
        /// Returns false when no handler was registered for the module.
        /// </summary>
        public bool UnRegisterMessageHandler(MSG_MODULEID moduleId)
        {
            return m_MessageHandlerDic.Remove(moduleId);
        }

        // ----------------------------------------------
        // IGameNetConnentSink   : 发包回调
        // Parameters  :
        // ----------------------------------------------

        public bool OnSendFinish(int nLen)
        {
            
            m_sendPackSucc = true;
            return true;
        }

        // ----------------------------------------------
        // IGameNetConnentSink   :RAC网络接收
        // Parameters  :
        // ----------------------------------------------
        public bool OnRecv(byte[] message)
        {
            if (message == null)
            {
                TRACE.ErrorLn("NetManager::DispatchMessage error message == null");
                return false;
            }
            if (message.Length < (int)Marshal.SizeOf(typeof(SGameMsgHead)))
            {
                TRACE.ErrorLn("NetManager::DispatchMessage 无效的message len=" + message.Length.ToString());
                return false;
            }
            CPacketRecv packetRecv = new CPacketRecv();
            packetRecv.Init(message);
            SGameMsgHead head = new SGameMsgHead();
            packetRecv.Pop<SGameMsgHead>(out head);

            MSG_MODULEID moduleId = (MSG_MODULEID)head.wKeyModule;
            IMessageHandler messageHandler = null;
            if (m_MessageHandlerDic.TryGetValue(moduleId, out messageHandler))
            {
                if (messageHandler != null)
                {
                    messageHandler.OnMessage(head, packetRecv);
                    return true;
                }
            }
            TRACE.TraceLn(string.Format("Mess_NetManager::DispatchMessage 消息没有被分发 nSrcEndPoint={0},nDestEndPoint={1},wKeyModule={2},wKeyAction={3}",head.SrcEndPoint, head.DestEndPoint, head.wKeyModule, head.wKeyAction));
            return false;
        }

        /// <summary>
        /// Same routing for an already built packet, but without the size check or the log line.
        /// </summary>
        public bool ClientMessageHandler(CPacketRecv packetRecv)
        {
            SGameMsgHead head;
            head = default(SGameMsgHead);
            packetRecv.Pop<SGameMsgHead>(out head);

            MSG_MODULEID moduleId = (MSG_MODULEID)head.wKeyModule;
            IMessageHandler messageHandler = null;
            if (m_MessageHandlerDic.TryGetValue(moduleId, out messageHandler))
            {
                if (messageHandler != null)
                {
                    messageHandler.OnMessage(head, packetRecv);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Handles Gateway actions. The verify response re-enables reconnection and fires the
        /// connected event, the auth response starts the heartbeat, and a server close message ends
        /// the session without reconnecting.
        /// </summary>
        public void OnMessage(SGameMsgHead head, CPacketRecv package)
        {
            switch (head.wKeyAction)
            {
                case (ushort)MSG_S2C_LOGIN.GameMsgS2CLogin_GatewayVerifyRes:
                    m_bAllowReconnect = true;
                    GLib.Common.GlobalGame.Instance.LoginModule.OnMessage(head, package);
                    TRACE.WarningLn("网关握手连接成功");
                    GlobalGame.Instance.EventEngine.FireExecute(GLib.Scripts.EVENTID.EventNetConnnected, (byte)ENTITY_TYPE.TYPE_PLAYER, 0, null);
                    break;
                case (ushort)MSG_S2C_LOGIN.GameMsgS2CLogin_AuthResponse:
                    SetAllowHeartbeat(true);
                    GLib.Common.GlobalGame.Instance.LoginModule.OnMessage(head, package);
                    TRACE.WarningLn("授权回应包返回成功!");
                    break;
                case (ushort)MSG_S2C_LOGIN.GameMsgS2CLogin_SetSessionPropsRes:
                    TRACE.WarningLn("设置会话特性回调包!");

                    // The payload is an int length followed by that many bytes, parsed as a
                    // protobuf SessionPropertiesResponse. A non-empty serverNodeName marks the
                    // scene server ready; an empty or absent one marks it not ready; null
                    // properties change nothing.
                    int nDataLen ;
                    package.Pop(out nDataLen);
                    byte[] bval;
                    package.ReadByteBuffer(out bval, nDataLen);
                    SessionPropertiesResponse view = SessionPropertiesResponse.Parser.ParseFrom(bval);
                  
                    if (view.Properties != null)
                    {
                        if (view.Properties.ContainsKey("serverNodeName"))
                        {
                            string serverName = view.Properties["serverNodeName"];
                            if (!string.IsNullOrEmpty(serverName))
                            {
                                TRACE.TraceLn("===存在场景服：" + serverName);
                                GlobalGame.Instance.SceneClient.OpenSceneServerReady();
                            }
                            else
                            {
                                TRACE.TraceLn("===不存在场景服");
                                GlobalGame.Instance.SceneClient.CloseSceneServerReady();
                            }
                        }
                        else
                        {
                            TRACE.TraceLn("===并不存在场景服");
                            GlobalGame.Instance.SceneClient.CloseSceneServerReady();
                        }
                    }
                    break;
                case (ushort)MSG_S2C_LOGIN.GameMsgP_S2CLoginClose:
                    TRACE.TraceLn("===取消重联逻辑");
                    // Reconnection is disabled before closing, so any error path triggered by the
                    // close returns early in DelayReConnect instead of scheduling another attempt.
                    m_bAllowReconnect = false;
                    if(!m_bSwitchArea)
                    {
                        TRACE.ErrorLn("服务器通知停机维护,不要断线续完。");
                    }
                    GHelp.SetAbnormalLoginOut();
                    m_bCanReconnect = false;
                    SetConnectState(ConnectState.Close);
                    break;
                case (ushort)MSG_S2C_LOGIN.GameMsgS2CLogin_HandShakeSucceed:
                    break;
                case (ushort)MSG_S2C_LOGIN.GameMsgP_RccLogin3ReconnectFailure:
                    ShowMessageBoxData boxData = new ShowMessageBoxData();
                    boxData.messageBoxID = MessageBoxID.COMMON;
                    boxData.msgBoxModule = MsgBoxModule.MSGBOX_LOGIN;
                    boxData.msgBoxAction = MsgBoxAction.ANOMALYLOGINOUT;
                    boxData.title = Api.TR("退出提醒");
                    boxData.content = Api.TR("网络波动异常，请重新登录!");
                    boxData.dicTemp = new Dictionary<int, string>();
                    boxData.dicTemp.Add(0, Api.TR("确定"));
                    GHelp.InformShowMessageBox(boxData, true, false);
                    break;
                default:
                    TRACE.WarningLn("未处理的网关消息 actionID=" + head.wKeyAction.ToString());
                    break;
            }
        }

        /// <summary>
        /// Only the close-net event has an effect: it clears m_bStartConnect, which makes
        /// IsReConnect report false.
        /// </summary>
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch(wEventID)
            {
                case (ushort)TE_LOGIN.TE_TLBB_NOT_APP_RETURN:
                    
                    break;
                case (ushort)TE_PROCEDURE.TE_PROCEDURE_CLOSE_NET:
                    m_bStartConnect = false;
                    break;
            }
        }
        #endregion


        /// <summary>
        /// Restores the full reconnect budget used by DelayReConnect without waiting for
        /// OnConnected.
        /// </summary>
        public void ResetReconnectCount()
        {
            m_curReconnectCount = 0;
        }

        private void LoginToNewArea()
        {
        }

        /// <summary>
        /// 绑定场景服类型1：用于进入场景获取相关信息
        /// </summary>
        private void SendSceneNodeName()
        {
            SGameMsgHead head;
            head.SerialNumber = GHelp.GenSerialNumber();
            head.SrcEndPoint = (byte)ClientOrServerEndPoint.CLIENT;
            head.DestEndPoint = (byte)ClientOrServerEndPoint.SERVER;
            head.wKeyModule = (ushort)MSG_MODULEID.Gateway;
            head.wKeyAction = (ushort)MSG_C2S_LOGIN.Msg_SetSessionPropsReq;
            CPacketSend packetSend = new CPacketSend();
            packetSend.Push<SGameMsgHead>(head);
            Game.Messages.SetSessionPropertiesRequest req = new Game.Messages.SetSessionPropertiesRequest();
            if (!string.IsNullOrEmpty(GHelp.GetServerSceneNode()))
            {
                req.Properties["serverNodeName"] = GHelp.GetServerSceneNode();
            }
            if (!string.IsNullOrEmpty(GHelp.GetVMServerSceneNode()))
            {
                req.Properties["vmServerNodeName"] = GHelp.GetVMServerSceneNode();//走的虚拟机的场景消息
            }
            packetSend.PushPB(req);
            GlobalGame.Instance.NetManager.SendMessage(packetSend);
        }

        /// <summary>
        /// 是否允许发送心跳包
        /// </summary>
        /// <param name="_AllowHeartbeat"></param>
        public void SetAllowHeartbeat(bool _AllowHeartbeat)
        {
            m_AllowHeartbeat = _AllowHeartbeat;
        }

        /// <summary>
        /// 每1秒发送一次空消息
        /// </summary>
        private float m_oldTick = 0;
        /// <summary>
        /// Sends a header-only Ping at most once a second while allowed and connected. Example:
        /// last ping at t=10.0, so a tick at t=10.9 skips and one at t=11.05 sends. The ping is
        /// queued through SendMessage and goes out in a later send cycle.
        /// </summary>
        private void HeartbeatMessage()
        {
            if (!m_AllowHeartbeat) return;
            if (m_ServerConnection == null || !m_ServerConnection.IsConnected()) return;

            float numTicks = Time.realtimeSinceStartup;
            if (numTicks - m_oldTick > 1)
            {
                m_oldTick = numTicks;
                SGameMsgHead head;
                head.SerialNumber = GHelp.GenSerialNumber();
                head.SrcEndPoint = (byte)ClientOrServerEndPoint.CLIENT;
                head.DestEndPoint = (byte)ClientOrServerEndPoint.SERVER;
                head.wKeyModule = (ushort)MSG_MODULEID.Gateway;
                head.wKeyAction = (ushort)MSG_C2S_LOGIN.GameMsgC2SLogin_Ping;
                CPacketSend packetSend = new CPacketSend();
                packetSend.Push<SGameMsgHead>(head);
                SendMessage(packetSend);
            }
        }
    }
}
