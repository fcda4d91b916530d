/*
 * Monster entity that adds a leader UID and its scheme rows: monster, NPC, wall and pitfall info.
 */
using Google.Protobuf;
using UnityEngine;

namespace GLib.Common
{
    /// <summary>
    /// 服务器怪物类接口
    /// </summary>
    public interface IMonster : ICreature, IEntity
    {
        //怪物首领
        long GetLeader();

        game.schemes.Monster.Types.Item GetMonsterInfo();

        game.schemes.NPC.Types.Item GetNpcInfo();

        game.schemes.Wall.Types.Item GetWallInfo();

        game.schemes.Pitfall.Types.Item GetPitfallInfo();
    }
}
