/*
 * Event payload holding the uint index of an added buff.
 */
namespace GLib.Common
{
    public struct SEventCreatureAddBuff_C
    {
        public uint dwIndex;           //buff的索引
    }
}
