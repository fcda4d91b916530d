/*
 * Splits a received byte stream into length-prefixed messages and builds outgoing stream data with
 * optional MiniLZO compression, using its own UnPack and Pack in place of SimplePacker's 2-byte
 * framing. UnPack expects recvData to hold all bytes buffered so far, starting at index 0. It
 * hands each complete payload to the inherited PushRecvData, then moves any leftover bytes to the
 * start of recvData and returns their count so the caller can append the next read after them.
 * Pack walks the send list in order and records each packet it writes in sendingPacket.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GLib
{
    public class LZOPacker : SimplePacker
    {
        public const int MAX_DECOMPRESS_BUFFER = 32 * 1024;

        private byte[] m_DecompressData;

        public LZOPacker()
        {
            m_DecompressData = new byte[MAX_DECOMPRESS_BUFFER];
        }

        /// <summary>
        /// 从封包中解析出消息数据放到消息队列里
        /// 
        /// 解包的时候先检查接收到的封包长度，若nLen小于0跳出解包。
        /// b.接收缓冲有消息包且长度不够则跳出解包。
        /// 若接收缓冲的数据量正好为一个消息包，则可以直接解包。
        /// 否则 接收缓冲中的数据量大于1个消息包，则循环解析多个消息包放入消息队列m_recvBufList中，最后剩余数据量留在接收缓冲中
        /// 返回剩余的接收缓冲中还有的数据量
        /// </summary>
        /// <param name="recvData">接收消息数据</param>
        /// <param name="recvLen"></param>
        /// <param name="infoList">消息队列</param>
        /// <returns></returns>
        public override int UnPack(ref byte[] recvData, int recvLen, CNetInfoList infoList)
        {
            // Total bytes now held: those kept from earlier calls plus this read.
            int nRecvLen = m_nDataCurLen + recvLen;
            // Four bytes or fewer cannot hold a header plus any payload yet, so the bytes are only
            // counted and kept for the next call.
            if (nRecvLen <= 4)
            {
                m_nDataCurLen += recvLen;
                return m_nDataCurLen;
            }

            // More than MAX_NET_BUFFER (65536) buffered bytes would not fit m_CopyData, so
            // everything is dropped and 0 is returned.
            if (nRecvLen > MAX_NET_BUFFER)
            {
                m_nDataCurLen = 0;
                return m_nDataCurLen;
            }

            // The first four bytes form the length header; BitConverter reads them in the
            // machine's byte order.
            m_LengthData[3] = recvData[3];
            m_LengthData[2] = recvData[2];
            m_LengthData[1] = recvData[1];
            m_LengthData[0] = recvData[0];
            int nLen = BitConverter.ToInt32(m_LengthData, 0);

            // A negative length, or one whose framed size would exceed MAX_NET_BUFFER, drops the
            // whole buffer.
            if (nLen < 0 || nLen > MAX_NET_BUFFER - 4)
            {
                m_nDataCurLen = 0;
                return m_nDataCurLen;
            }

            // The header asks for more bytes than are held, so the code keeps waiting; for
            // example, a header of 100 with 60 bytes held keeps the 60 bytes and returns 60.
            if (nRecvLen < nLen + 4)
            {
                //包数据可能分几次传送
                m_nDataCurLen += recvLen;
                return m_nDataCurLen;
            }
            // Exactly one framed message: a header of 6 with 10 bytes held copies the 6 payload
            // bytes from offset 4 and empties the buffer.
            if (nRecvLen == nLen + 4)
            {
                if (infoList != null)
                {
                    byte[] data = new byte[nLen];
                    Array.Copy(recvData, 4, data, 0, nLen);
                    PushRecvData(data, infoList);
                }
                m_nDataCurLen = 0;
                return m_nDataCurLen;
            }

            // More than one message is buffered; each payload and the final leftover are read from
            // this copy in m_CopyData.
            Array.Copy(recvData, m_CopyData, nRecvLen);
            int nPos = 0;
            while (true)
            {
                // 把msg发送给消息队列，让他得到解析处理
                if (infoList != null)
                {
                    byte[] data = new byte[nLen];
                    Array.Copy(m_CopyData, nPos + 4, data, 0, nLen);
                    PushRecvData(data, infoList);
                }

                // nPos moves past the header and payload just handed on, and m_nDataCurLen becomes
                // the unparsed remainder.
                nPos += nLen + 4;
                m_nDataCurLen = nRecvLen - nPos;

                // Four bytes or fewer left cannot start another message here, so they are moved to
                // the front of recvData for the next call.
                if (m_nDataCurLen <= 4)
                {
                    // 存留数据
                    Array.Copy(m_CopyData, nPos, recvData, 0, m_nDataCurLen);
                    break;
                }

                m_LengthData[0] = recvData[nPos];
                m_LengthData[1] = recvData[nPos + 1];
                nLen = BitConverter.ToUInt16(m_LengthData, 0);

                // A complete next message loops again; otherwise the partial one is kept at the
                // front of recvData.
                if (m_nDataCurLen >= nLen + 4)
                {
                    continue;
                }
                // 存留数据
                Array.Copy(m_CopyData, nPos, recvData, 0, m_nDataCurLen);
                break;
            }
            return m_nDataCurLen;
        }

        public override int Pack(ref List<CPacketSend> sendList, ref MemoryStream sendStream, ref List<CPacketSend> sendingPacket)
        {
            int nCurLength = 0;
            for (int i = 0; i < sendList.Count; i++)
            {
                // Null entries and packets with no bytes are skipped and never added to
                // sendingPacket.
                if (sendList[i] == null) continue;
                byte[] pPacket = sendList[i].GetByte();
                if (pPacket == null) continue;
                // The budget check uses the uncompressed size. The first packet that would push
                // the total past SEND_BUFF_MAX_SIZE (25000) ends the loop, so it and every later
                // packet stay unsent.
                if ((nCurLength + 4 + pPacket.Length) > (SEND_BUFF_MAX_SIZE))
                {
                    // 容量不足
                    // 但还未填充数据，表示单个封包已经超过发送队列大小
                    if (0 == nCurLength)
                    {
                        // This is logged only when the very first packet is too large, since then
                        // nothing from this list is written.
                        TRACE.ErrorLn("NetManager::Send 网络包太大，不能拷贝入发送队列 发送队列大小="
                            + SEND_BUFF_MAX_SIZE + ",当前包大小=" + pPacket.Length);
                    }
                    break;
                }
                byte[] compressData;
                MiniLZO.Compress(pPacket, out compressData);
                ulong nOrigin = (ulong)pPacket.Length;
                ulong nSource = (ulong)compressData.Length;
                
                // Compressed output is used only when it is non-empty and no larger than the
                // original; for example, 100 bytes that compress to 120 are written raw with a
                // header of 100.
                if (nSource==0 || nSource > nOrigin)
                {
                    byte[] bData = BitConverter.GetBytes((Int16)nOrigin);
                    sendStream.Write(bData, 0, bData.Length);
                    nCurLength += 4;
                    sendStream.Write(pPacket, 0, pPacket.Length);
                    nCurLength += pPacket.Length;
                }
                else
                {
                    // 压缩包数据
                    nSource |= (UInt32)0x4000;
                    // The compressed branch ORs 0x4000 into the length before writing it; for
                    // example, 60 compressed bytes give a header of 0x403C.
                    byte[] bData = BitConverter.GetBytes((Int16)nSource);
                    sendStream.Write(bData, 0, bData.Length);
                    nCurLength += 4;
                    sendStream.Write(compressData, 0, compressData.Length);
                    nCurLength += compressData.Length;
                }
                // 放入已经发送的消息队列
                sendingPacket.Add(sendList[i]);
            }
            return nCurLength;
        }
    }
}
