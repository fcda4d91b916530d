/*
 * Streams trace messages to a TCP log server. create connects synchronously and swallows any
 * failure, and onTrace then drops messages while the socket is not connected. Accepted messages
 * are queued, and StartSend sends one at a time. It takes the next entry only when the sending
 * flag is clear, raises the flag and starts an asynchronous send. The completion callback clears
 * the flag and calls StartSend again, so the queue drains as a chain of sends. A lock on the queue
 * guards the queue, and a Mutex guards the flag.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

namespace GLib
{
    public class SocketTraceListener : TraceListener
    {
        private string m_strIp = "203.0.113.17";              // trace日志server地址
        private ushort m_nPort = 9012;                      // 端口
        private Socket m_clientSocket = null;               // socket
        public struct LogInfo
        {
            public EMTraceLevel level;
            public string text;
        };

        private Queue<LogInfo> m_sendQuene = null;          // 日志缓存
        private bool m_bIsSending = false;                  // 是否正在发送日志
        private Mutex m_sendFlagLock = null;             // 是否正在发送日志Mutex，多线程时访问m_isSending的锁

        public SocketTraceListener(string IP, ushort port)
        {
            m_strIp = IP;
            m_nPort = port;

            m_sendQuene = new Queue<LogInfo>();

            // 进行线程访问监控的初始化工作
            m_sendFlagLock = new Mutex();
        }

        /// <summary>
        /// Returns true even when parsing the address or connecting throws, so callers attach the
        /// listener regardless, and whether it sends depends on Connected later.
        /// </summary>
        public bool create(EMTraceLevel nLevel)
        {
            m_nLevel = nLevel;

            m_clientSocket = new Socket(
                AddressFamily.InterNetwork,
                SocketType.Stream,
                ProtocolType.Tcp);

            try
            {
                IPAddress tempIpAddress = IPAddress.Parse(m_strIp);
                m_clientSocket.Connect(new IPEndPoint(tempIpAddress, m_nPort));
            }
            catch (Exception)
            {
            }



            return true;
        }

        public override void Close()
        {
            if (m_clientSocket != null)
            {
                m_clientSocket.Close();
                m_clientSocket = null;
            }
        }

        public override void onTrace(DateTime time, string msg, EMTraceLevel level)
        {
            if ((int)level < (int)m_nLevel)
                return;

            // Messages that arrive while disconnected are discarded rather than held in the queue.
            if (!m_clientSocket.Connected)
                return;

            string log = time.ToString("HH:mm.ss") + " " + msg;

            LogInfo logInfo;
            logInfo.level = level;
            logInfo.text = log;

            MsgEnqueue(logInfo);

            StartSend();
        }

        private void StartSend()
        {
            if (!m_clientSocket.Connected)
                return;

            LogInfo logInfo;
            // The sending check, the dequeue and raising the flag all happen under one queue lock,
            // so two threads calling StartSend together cannot both start a send. The Mutex is
            // taken inside this lock, which fixes the lock order as queue first, then flag.
            lock (m_sendQuene)
            {
                if (IsSendingMsg())
                    return;

                if (GetMsgEnqueueCount() == 0)
                    return;

                logInfo = MsgDequene();
                SetSendFlag(true);
            }

            byte[] data = System.Text.Encoding.UTF8.GetBytes(logInfo.text);

            SendLogMsg(data, data.Length, logInfo.level);
        }

        private void SendLogMsg(byte[] data, int length, EMTraceLevel level)
        {
            if (!m_clientSocket.Connected)
                return;

            MemoryStream memoryStream = new MemoryStream();

            // A frame is a 2-byte length, one level byte, then the UTF-8 text, and the length
            // counts the level byte too. For an 11-byte text the header holds 12 and the frame is
            // 14 bytes. BitConverter writes the header in the machine's byte order, and the 16-bit
            // field only describes payloads up to 65534 bytes.
            ushort msgLength = (ushort)length;
            msgLength += 1; // 包长数据改成包括session type

            byte[] headerBytes = BitConverter.GetBytes(msgLength);

            memoryStream.SetLength(0);
            memoryStream.Seek(0, SeekOrigin.Begin);
            memoryStream.Write(headerBytes, 0, headerBytes.Length);

            byte uchar = (byte)level;
            memoryStream.WriteByte(uchar);

            memoryStream.Write(data, 0, length);

            SetSendFlag(true);

            try
            {
                byte[] buffer = memoryStream.ToArray();
                // The socket itself is passed as the state object so the callback can finish the
                // send on it.
                m_clientSocket.BeginSend(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(OnSendDataFinish), m_clientSocket);
            }
            catch (Exception)
            {

            }
        }

        private void OnSendDataFinish(IAsyncResult iar)
        {
            try
            {
                Socket workSocket = (Socket)iar.AsyncState;
                int bytesSent = workSocket.EndSend(iar);

                // Clearing the flag before StartSend lets the next queued message go out. This
                // callback-to-StartSend loop is what empties the queue after onTrace starts the
                // first send.
                SetSendFlag(false);

                StartSend();
            }
            catch (SocketException)
            {

            }
            catch (ObjectDisposedException)
            {

            }
        }

        private void MsgEnqueue(LogInfo logInfo)
        {
            lock (m_sendQuene)
            {
                m_sendQuene.Enqueue(logInfo);
            }

        }

        /// <summary>
        /// Returns an Info entry with null text when the queue is empty; StartSend checks the count
        /// first, so it does not reach that case.
        /// </summary>
        private LogInfo MsgDequene()
        {
            LogInfo retLogInfo;
            retLogInfo.level = EMTraceLevel.Info;
            retLogInfo.text = null;

            lock (m_sendQuene)
            {
                if (m_sendQuene.Count > 0)
                    retLogInfo = m_sendQuene.Dequeue();
            }

            return retLogInfo;
        }

        private int GetMsgEnqueueCount()
        {
            int nRet = 0;

            lock (m_sendQuene)
            {
                nRet = m_sendQuene.Count;
            }

            return nRet;
        }

        /// <summary>
        /// The flag is touched both by onTrace callers and by send-completion callbacks, so each
        /// access holds the Mutex.
        /// </summary>
        private void SetSendFlag(bool flag)
        {
            m_sendFlagLock.WaitOne();

            m_bIsSending = flag;

            m_sendFlagLock.ReleaseMutex();
        }

        private bool IsSendingMsg()
        {
            bool bRes = false;

            m_sendFlagLock.WaitOne();

            bRes = m_bIsSending;

            m_sendFlagLock.ReleaseMutex();

            return bRes;
        }
    };
}
