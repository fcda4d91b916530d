using System;
using System.IO;
using System.Text;
using Google.Protobuf;

namespace GLib
{
    /// <summary>
    /// Builds one outgoing packet body, little-endian. A struct is written as its marshalled bytes
    /// (SGameMsgHead is 20), a protobuf message as an int32 length then its bytes. GetByte returns
    /// the body without any frame length; the packer adds that.
    /// </summary>
    public class CPacketSend
    {
        private MemoryStream m_Stream = new MemoryStream();

        public void Push<T>(T value) where T : struct
        {
            byte[] data = StructToBytes(value);
            m_Stream.Write(data, 0, data.Length);
        }

        public void PushPB<T>(T message) where T : IMessage
        {
            byte[] data = message.ToByteArray();
            Push(data.Length);
            m_Stream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// A byte length, then the UTF-8 bytes; bEndZero adds a terminating 0 that the length counts.
        /// </summary>
        public void WriteU8String(string value, bool bEndZero)
        {
            byte[] data = GetStringBytes(value, bEndZero);
            Push((byte)data.Length);
            m_Stream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// A ushort length, then the UTF-8 bytes; bEndZero adds a terminating 0 that the length counts.
        /// </summary>
        public void WriteU16String(string value, bool bEndZero)
        {
            byte[] data = GetStringBytes(value, bEndZero);
            Push((ushort)data.Length);
            m_Stream.Write(data, 0, data.Length);
        }

        public byte[] GetByte()
        {
            return m_Stream.ToArray();
        }

        private static byte[] GetStringBytes(string value, bool bEndZero)
        {
            byte[] text = Encoding.UTF8.GetBytes(value ?? string.Empty);
            if (!bEndZero)
                return text;
            byte[] data = new byte[text.Length + 1];
            Array.Copy(text, data, text.Length);
            return data;
        }

        internal static byte[] StructToBytes<T>(T value) where T : struct
        {
            if (!typeof(T).IsPrimitive)
                return Api.StructToBytes(value);
            T[] one = new T[] { value };
            byte[] data = new byte[Buffer.ByteLength(one)];
            Buffer.BlockCopy(one, 0, data, 0, data.Length);
            return data;
        }
    }
}
