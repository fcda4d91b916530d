/*
 * Add-buff message with index, buff id, level, time, a byte bRandEffect and dwNerveFlashID.
 */
namespace GLib.Common
{
    public struct SMsgActionAddBuff_SC
    {
        public uint dwIndex;           //buff的索引
        public uint dwBuffID;
        public uint dwLevel;
        public uint dwTime;
        public byte bRandEffect;
        public uint dwNerveFlashID;
    }
}
