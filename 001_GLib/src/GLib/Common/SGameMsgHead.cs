/*
 * Message header of five ints, laid out in declared order with no padding, so its marshalled size
 * is 5 × 4 = 20 bytes.
 */
using System.Runtime.InteropServices;
namespace GLib.Common
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SGameMsgHead
    {
        public int SerialNumber;// 消息序列号
        public int SrcEndPoint;// 源结点
        public int DestEndPoint;// 目标结点
        public int wKeyModule;// 功能号
        public int wKeyAction;// Action
    }
}
