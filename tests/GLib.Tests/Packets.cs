using GLib.Common;
using Google.Protobuf;

namespace GLib.Tests
{
    public static class Packets
    {
        /// <summary>
        /// A packet as the gateway sends it: the 20-byte head, then a length-prefixed protobuf body
        /// when there is one.
        /// </summary>
        public static CPacketSend Make(int module, int action, IMessage body)
        {
            SGameMsgHead head = new SGameMsgHead();
            head.SrcEndPoint = 5;
            head.DestEndPoint = 1;
            head.wKeyModule = module;
            head.wKeyAction = action;
            CPacketSend packet = new CPacketSend();
            packet.Push(head);
            if (body != null)
            {
                packet.PushPB(body);
            }
            return packet;
        }

        /// <summary>
        /// The head of a received packet; rest is left at the body.
        /// </summary>
        public static SGameMsgHead Head(byte[] data, out CPacketRecv rest)
        {
            rest = new CPacketRecv();
            rest.Init(data);
            SGameMsgHead head;
            rest.Pop(out head);
            return head;
        }

        /// <summary>
        /// The length-prefixed protobuf body that follows the head.
        /// </summary>
        public static byte[] Body(CPacketRecv rest)
        {
            int len;
            rest.Pop(out len);
            byte[] body;
            rest.ReadByteBuffer(out body, len);
            return body;
        }
    }
}
