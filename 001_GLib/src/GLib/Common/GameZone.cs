/*
 * Splits 64-bit uids into two 32-bit halves and holds, as constants, shared invalid ids, the
 * entity command base, the float scale and the command-id offsets.
 */
using UnityEngine;
using GLib.Common;

namespace GLib.Common
{
    /// <summary>
    /// 为了编译通过 消除ID大小写报错
    /// </summary>
    public class UID_DATA
    {
        //！ 取得串号，从uid值
        public static uint ANALYZEUID_SERIALNO(long uid)
        {
            // Keeps the low 32 bits; for uid 0x0000000500000007 it returns 7.
            return (uint)(uid & 0xFFFFFFFF);
        }

        //！ 取得序号，从uid值
        public static uint ANALYZEUID_HANDLE(long uid)
        {
            // Takes the high 32 bits, so the same uid gives 5; the cast to ulong keeps the sign
            // bit of a negative uid as ordinary data.
            return (uint)(((ulong)uid & 0xFFFFFFFF00000000UL) >> 32);
        }
    }

    public class DGlobalGame
    {
        // 无效GUID
        public const long INVALID_UID = 0;
        //无效MAPID
        public const int INVALID_MAPID = 0;
        //无效的区域ID
        public const int INVALID_ZONEID = 0;
        //无效的BUFFID
        public const int INVALID_BUFF_ID = 0;
        //Cmd头，ENTITY的Cmd都起始于这个id
        public const int CMD_ENTITY         = 0x3E8;

        //float型缩小成int型浮点数所需要的分母
        public const float FLOAT_SCALE_SIZE = 10000.0f;

        /*
        实体的命令ID可以使用 为了方便查看问题  统一
            （16000 - 16999 ） 场景相关命令

        窗体使用命令ID  使用
            17000 - 17999 
        */
        public const int CMD_OFFSET = 16000;
        /// <summary>
        /// A float such as 1.25 becomes the int 12500 when multiplied by FLOAT_SCALE_SIZE and
        /// returns to 1.25 when divided by it.
        /// </summary>
        public const int GAME_VIEW_CMD_OFFSET = 17000;

    }
}
