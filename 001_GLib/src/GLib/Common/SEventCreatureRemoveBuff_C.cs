/*
 * Event payload holding the uint index of a removed buff.
 */
namespace GLib.Common
{
    public struct SEventCreatureRemoveBuff_C
    {
        public uint dwIndex;             //buff的索引
    }
}
