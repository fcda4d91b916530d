/*
 * Remove-buff message carrying only the uint buff index.
 */
namespace GLib.Common
{
    public struct SMsgActionRemoveBuff_SC
    {
        public uint dwIndex;           //buff的索引
    }
}
