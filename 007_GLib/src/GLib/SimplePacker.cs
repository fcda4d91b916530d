/*
 * Frames messages with a 2-byte length header. Pack writes queued packets into a send stream, and
 * UnPack splits received bytes back into payloads. PushRecvData rejoins payloads that were split
 * across frames before handing them to CNetInfoList. UnPack keeps its unparsed byte count in
 * m_nDataCurLen between calls and expects recvData to begin with those kept bytes followed by the
 * new read. The count it returns is where the next read should be appended.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GLib
{
    /// <summary>
    /// 封包解包
    /// </summary>
    /// 
    public class SimplePacker
    {
        //网络包
        public const int MAX_NET_BUFFER = 64 * 1024;//声明消息包的大小
        /// <summary>
        /// This is Pack's per-call limit; because a header plus its packet must fit in 25000 bytes,
        /// every length written fits the Int16 header.
        /// </summary>
        public const int SEND_BUFF_MAX_SIZE = 25000;

        protected byte[] m_LengthData;                          // 长度
        protected int m_nDataCurLen = 0;                     // 缓冲区有效数据长度
        /// <summary>
        /// The buffer is static, so all packers share one; each constructor allocates a new one of
        /// MAX_NET_BUFFER bytes.
        /// </summary>
        protected static byte[] m_CopyData;                     // 拷贝缓冲
        /// <summary>
        /// 合包
        /// </summary>
        private byte[] m_pCombinData = null;
        /// <summary>
        /// Counts the bytes collected so far in m_pCombinData while a split message is being
        /// rejoined.
        /// </summary>
        private uint m_nCommbinLen = 0;
        /// <summary>
        /// 合包包尾
        /// </summary>
        private const uint COMBIN_SEND_PADDING = 0xBADDBADD;    // 合包包尾
        public SimplePacker()
        {
            m_CopyData = new byte[MAX_NET_BUFFER];
            m_nDataCurLen = 0;
            m_LengthData = new byte[4];
        }

        public virtual int UnPack(ref byte[] recvData, int recvLen, CNetInfoList infoList)
        {
            int nRecvLen = m_nDataCurLen + recvLen;
            // Two bytes or fewer cannot yet show a header and a payload, so they are kept and
            // counted.
            if (nRecvLen <= 2)
            {
                m_nDataCurLen += recvLen;
                return m_nDataCurLen;
            }

            if (nRecvLen > MAX_NET_BUFFER)
            {
                m_nDataCurLen = 0;
                return m_nDataCurLen;
            }

            m_LengthData[0] = recvData[0];
            m_LengthData[1] = recvData[1];
            // Example: the bytes 05 00 give a length of 5 on a little-endian machine, so 7
            // buffered bytes make one whole message.
            UInt16 nLen = BitConverter.ToUInt16(m_LengthData, 0);
            if (nRecvLen < nLen + 2)
            {
                //包数据可能分几次传送
                m_nDataCurLen += recvLen;
                return m_nDataCurLen;
            }
            if (nRecvLen == nLen + 2)
            {
                if (infoList != null)
                {
                    byte[] data = new byte[nLen];
                    Array.Copy(recvData, 2, data, 0, nLen);
                    PushRecvData(data, infoList);
                }
                m_nDataCurLen = 0;
                return m_nDataCurLen;
            }

            // Several messages are buffered. For example, 12 bytes holding frames of 5 and 3
            // payload bytes push both, leave nPos at 12 and return 0; with one more byte, that
            // byte is moved to recvData[0] and 1 is returned.
            Array.Copy(recvData, m_CopyData, nRecvLen);
            int nPos = 0;
            while (true)
            {
                // 把msg发送给消息队列，让他得到解析处理
                if (infoList != null)
                {
                    byte[] data = new byte[nLen];
                    Array.Copy(m_CopyData, nPos + 2, data, 0, nLen);
                    PushRecvData(data, infoList);
                }

                nPos += nLen + 2;
                m_nDataCurLen = nRecvLen - nPos;

                if (m_nDataCurLen <= 2)
                {
                    // 存留数据
                    Array.Copy(m_CopyData, nPos, recvData, 0, m_nDataCurLen);
                    break;
                }

                // The next header is read from recvData, which is not changed until the loop's
                // final copy.
                m_LengthData[0] = recvData[nPos];
                m_LengthData[1] = recvData[nPos + 1];
                nLen = BitConverter.ToUInt16(m_LengthData, 0);

                if (m_nDataCurLen >= nLen + 2)
                {
                    continue;
                }
                // 存留数据
                Array.Copy(m_CopyData, nPos, recvData, 0, m_nDataCurLen);
                break;
            }
            return m_nDataCurLen;
        }
        
        public virtual int Pack(ref List<CPacketSend> sendList, ref MemoryStream sendStream, ref List<CPacketSend> sendingPacket)
        {
            int nCurLength = 0;
            for (int i = 0; i < sendList.Count; i++)
            {
                if (sendList[i] == null) continue;
                byte[] pPacket = sendList[i].GetByte();
                if (pPacket == null) continue;
                // The first packet that would overflow ends the batch, so it and all later packets
                // stay out of sendingPacket.
                if ((nCurLength + 2 + pPacket.Length) > (SEND_BUFF_MAX_SIZE))
                {
                    // 容量不足
                    // 但还未填充数据，表示单个封包已经超过发送队列大小
                    if (0 == nCurLength)
                    {
                        // This is logged only when even the first packet cannot fit, since then no
                        // packet from this list is written.
                        TRACE.ErrorLn("NetManager::Send 网络包太大，不能拷贝入发送队列 发送队列大小="
                            + SEND_BUFF_MAX_SIZE + ",当前包大小=" + pPacket.Length);
                    }
                    break;
                }
                Int16 nLen = (Int16)(pPacket.Length);
                byte[] bData = BitConverter.GetBytes(nLen);
                sendStream.Write(bData, 0, bData.Length);
                nCurLength += 2;
                sendStream.Write(pPacket, 0, pPacket.Length);
                nCurLength += pPacket.Length;
                // 放入已经发送的消息队列
                sendingPacket.Add(sendList[i]);
            }
            return nCurLength;
        }

        protected void PushRecvData(byte[] data, CNetInfoList infoList)
        {
            if (data == null || infoList == null)
                return;
            uint len = (uint)data.Length;
            // A payload of exactly 0x3fff (16383) bytes marks an unfinished message and starts or
            // extends m_pCombinData. Any other length appended while combining completes the
            // message; for example, pieces of 16383, 16383 and then 100 bytes deliver one
            // 32866-byte message.
            if (m_pCombinData != null)
            {
                // A 4-byte 0xBADDBADD payload seen while combining delivers the collected bytes
                // and is not itself appended; outside combining, it is pushed like any other
                // payload.
                if (len == 4 && COMBIN_SEND_PADDING == BitConverter.ToUInt32(data, 0))
                {
                    infoList.PushRecvData(m_pCombinData);
                    m_pCombinData = null;
                    m_nCommbinLen = 0;
                }
                else
                {
                    byte[] pSave = new byte[m_nCommbinLen + len];
                    Array.Copy(m_pCombinData, 0, pSave, 0, m_nCommbinLen);
                    Array.Copy(data, 0, pSave, m_nCommbinLen, len);
                    m_pCombinData = pSave;
                    m_nCommbinLen += len;
                    if (len != 0x3fff)
                    {
                        infoList.PushRecvData(m_pCombinData);
                        m_pCombinData = null;
                        m_nCommbinLen = 0;
                    }
                }
            }
            else if (len == 0x3fff)
            {
                m_pCombinData = data;
                m_nCommbinLen = len;
            }
            else
                infoList.PushRecvData(data);
        }
    }
}
