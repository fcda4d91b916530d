/*
 * Queries over the world's entities. Lists can be fetched whole or filtered by type, name, config
 * ID, or type with camp and target name. It also gives tank entities, nearby players and the
 * client person count.
 */
using Google.Protobuf;
using System.Collections.Generic;
using UnityEngine;

namespace GLib.Common
{
    public interface IEntityWorld
    {
        /// <summary>
        /// 获得所有实体
        /// </summary>
        /// <param name="ppEntityArray"></param>
        /// <returns></returns>
        bool GetAllEntity(ref List<IEntity> ppEntityArray);

        /// <summary>
        /// 获取附近的玩家
        /// </summary>
        /// <returns></returns>
        List<IEntity> GetNearPlayerList();

        /// <summary>
        /// 获取场景玩家数量
        /// </summary>
        /// <returns></returns>
        int GetClientPersonCount();

        /// <summary>
        /// The ref list lets the call fill or replace the caller's list; the bool reports success.
        /// GetEntityByType and GetAllEntity work the same way.
        /// </summary>
        bool GetAllTankEntity(ref List<IEntity> pEntitiyArray);
     
        List<IEntity> GetByName(string name);

        List<IEntity> GetByConfigID(int configId);

        List<IEntity> GetEntityByParam(EMEntityType t, int camp, string targetName);

        bool GetEntityByType(EMEntityType type, ref List<IEntity> ppEntityArray);
    }
}
