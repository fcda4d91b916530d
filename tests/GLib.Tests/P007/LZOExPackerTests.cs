/*
 * Framing written by LZOExPacker.Pack is read back by UnPack. Pack builds the stream from packets
 * made with Packets.Make. Receive feeds it in chosen read sizes and collects the payloads that
 * UnPack queues in a CNetInfoList. AssertPacket then parses each payload's head and StringValue
 * body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GLib;
using GLib.Common;
using Google.Protobuf.WellKnownTypes;
using Xunit;

namespace GLib.Tests.P007
{
    /// <summary>
    /// The connection's framing: LZOExPacker writes each CPacketSend as an int32 length and its
    /// bytes, and UnPack hands every complete payload to the receive queue, however the reads
    /// split the stream.
    /// </summary>
    public class LZOExPackerTests
    {
        /// <summary>
        /// Collects each payload PopRecv hands over, in order, and ignores every other event.
        /// </summary>
        class Receiver : IConnectionEventHandler
        {
            public List<byte[]> Packets = new List<byte[]>();
            public void OnRecv(IConnection conn, byte[] data) { Packets.Add(data); }
            public void OnConnected(IConnection conn) { }
            public void OnSendFinish(IConnection conn, int nLen) { }
            public void OnError(IConnection conn, EMNetErrorCode nErrorCode, string strErr) { }
            public void OnClose(IConnection conn) { }
            public void SetLastRecvTime(int nTime) { }
            public int GetLastRecvTime() { return 0; }
        }

        static CPacketSend Packet(int action, string text)
        {
            // Module 3 with a StringValue body, so AssertPacket can check module, action and text.
            return Packets.Make(3, action, new StringValue { Value = text });
        }

        static byte[] Pack(params CPacketSend[] packets)
        {
            List<CPacketSend> sendList = new List<CPacketSend>(packets);
            MemoryStream stream = new MemoryStream();
            List<CPacketSend> sending = new List<CPacketSend>();
            // The asserts require that every given packet was written and that the returned count
            // equals the stream's length.
            int length = new LZOExPacker().Pack(ref sendList, ref stream, ref sending);
            Assert.Equal(packets.Length, sending.Count);
            Assert.Equal(stream.Length, length);
            return stream.ToArray();
        }

        // Feeds the stream in reads of the given sizes, the way CConnection appends each read
        // behind the bytes UnPack kept.
        static List<byte[]> Receive(byte[] stream, params int[] reads)
        {
            LZOExPacker packer = new LZOExPacker();
            CNetInfoList infoList = new CNetInfoList();
            // 64 KiB is enough for every stream these tests build.
            byte[] buffer = new byte[64 * 1024];
            int kept = 0, pos = 0;
            foreach (int read in reads)
            {
                // Each read lands right after the kept bytes at the buffer's start, and UnPack's
                // return value becomes the kept count for the next read.
                Array.Copy(stream, pos, buffer, kept, read);
                pos += read;
                kept = packer.UnPack(ref buffer, read, infoList);
            }
            // A wrong set of read sizes fails here instead of showing up as a missing packet.
            Assert.Equal(stream.Length, pos);
            Receiver receiver = new Receiver();
            // The connection is null; Receiver never uses it.
            infoList.PopRecv(null, receiver);
            return receiver.Packets;
        }

        static void AssertPacket(byte[] data, int action, string text)
        {
            CPacketRecv rest;
            // Pops the 20-byte head and leaves rest at the length-prefixed body.
            SGameMsgHead head = Packets.Head(data, out rest);
            Assert.Equal(3, head.wKeyModule);
            Assert.Equal(action, head.wKeyAction);
            Assert.Equal(text, StringValue.Parser.ParseFrom(Packets.Body(rest)).Value);
        }

        [Fact]
        public void OnePacketIsFramedWithItsLittleEndianLength()
        {
            byte[] stream = Pack(Packet(3001, "enter"));

            // 20 bytes of head, then the message's int32 length and its 7 bytes.
            Assert.Equal(20 + 4 + 7, BitConverter.ToInt32(stream, 0));
            // The outer 4-byte length plus the 31 it counts gives 35; "enter" as a StringValue is
            // tag, length and 5 bytes, which makes 7.
            Assert.Equal(4 + 20 + 4 + 7, stream.Length);
            List<byte[]> packets = Receive(stream, stream.Length);
            Assert.Single(packets);
            AssertPacket(packets[0], 3001, "enter");
        }

        [Fact]
        public void TwoPacketsInOneReadBothArrive()
        {
            // "create scene" encodes to 14 bytes, so the second frame is 4 + 20 + 4 + 14 = 42 and
            // the stream is 35 + 42 = 77.
            byte[] stream = Pack(Packet(3001, "enter"), Packet(3003, "create scene"));

            List<byte[]> packets = Receive(stream, stream.Length);

            Assert.Equal(2, packets.Count);
            AssertPacket(packets[0], 3001, "enter");
            AssertPacket(packets[1], 3003, "create scene");
        }

        [Fact]
        public void PacketsSplitAcrossReadsArriveWhenComplete()
        {
            byte[] first = Pack(Packet(3001, "enter"));
            byte[] stream = Pack(Packet(3001, "enter"), Packet(3003, "create scene"));

            // A head cut in two, then the rest of the first packet with half the second, then the
            // rest.
            int half = (stream.Length - first.Length) / 2;
            // With first = 35 and stream = 77, half is 21, so the reads are 10, 46 and 21. The 10
            // bytes hold the length and 6 head bytes, and 10 + 46 = 56 ends 21 bytes into the
            // second frame.
            List<byte[]> packets = Receive(stream, 10, first.Length - 10 + half, stream.Length - first.Length - half);

            // The second payload is queued only once the last read completes it.
            Assert.Equal(2, packets.Count);
            AssertPacket(packets[0], 3001, "enter");
            AssertPacket(packets[1], 3003, "create scene");
        }
    }
}
