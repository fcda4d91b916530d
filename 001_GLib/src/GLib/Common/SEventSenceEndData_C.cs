/*
 * Scene end payload holding a uint map id and the player's last world position.
 */
using UnityEngine;

namespace GLib.Common
{
    //游戏结束数据事件 nMapID为0的时候是返回主场景数据，给音效服务ASIoc用到
    public struct SEventSenceEndData_C
    {
        public uint nMapID;         // 地图ID
        public Vector3 position;	// 玩家最后位置
    }
}
