using System;
using System.Runtime.InteropServices;

namespace GLib
{
    /// <summary>
    /// Reads one received packet body in the order CPacketSend wrote it, little-endian. Reading
    /// past the end throws IndexOutOfRangeException.
    /// </summary>
    public class CPacketRecv
    {
        private byte[] m_Data = new byte[0];
        private int m_Pos = 0;

        public void Init(byte[] data)
        {
            m_Data = data ?? new byte[0];
            m_Pos = 0;
        }

        public void Pop(out int value)
        {
            value = 0;
            Pop<int>(ref value);
        }

        public void Pop<T>(ref T value) where T : struct
        {
            value = BytesToStruct<T>(Read(SizeOf<T>()));
        }

        /// <summary>
        /// The read position, for SetPosition to go back to.
        /// </summary>
        public long GetPosition()
        {
            return m_Pos;
        }

        public void SetPosition(long position)
        {
            m_Pos = (int)position;
        }

        public void ReadByteBuffer(out byte[] buffer, int nLen)
        {
            buffer = Read(nLen);
        }

        private byte[] Read(int nLen)
        {
            if (nLen < 0 || nLen > m_Data.Length - m_Pos)
                throw new IndexOutOfRangeException("CPacketRecv: read of " + nLen + " bytes at " + m_Pos + " passes the end " + m_Data.Length);
            byte[] data = new byte[nLen];
            Array.Copy(m_Data, m_Pos, data, 0, nLen);
            m_Pos += nLen;
            return data;
        }

        private static int SizeOf<T>() where T : struct
        {
            if (typeof(T).IsPrimitive)
                return Buffer.ByteLength(new T[1]);
            return Marshal.SizeOf(typeof(T));
        }

        private static T BytesToStruct<T>(byte[] data) where T : struct
        {
            if (!typeof(T).IsPrimitive)
                return (T)Api.BytesToStruct(data, typeof(T));
            T[] one = new T[1];
            Buffer.BlockCopy(data, 0, one, 0, data.Length);
            return one[0];
        }
    }

    public static class CPacketRecvExtensions
    {
        /// <summary>
        /// The out form of Pop, e.g. Pop&lt;SGameMsgHead&gt;(out head). It lives here because an
        /// instance method cannot differ from Pop&lt;T&gt;(ref T) by out alone.
        /// </summary>
        public static void Pop<T>(this CPacketRecv packet, out T value) where T : struct
        {
            value = default(T);
            packet.Pop<T>(ref value);
        }
    }
}
