using System.Collections.Generic;
using UnityEngine;

namespace GLib.Common
{
    /// <summary>
    ///  游戏实例工厂接口
    /// </summary>
    public interface IEntityFactory
    {
        /// <summary>
        /// Global flag that allows or blocks movement for views managed by the factory.
        /// </summary>
        bool CanMove { get; set; }


        /// <summary>
        /// Every per-entity query here is keyed by view ID, not by entity UID.
        /// </summary>
        Vector3 GetPosition(uint nViewID);


        EntityJumpDef GetJumpState(uint nViewID);
        bool SetJumpState(uint nViewID, EntityJumpDef state);


        Vector3 GetForward(uint nViewID);


        /// <summary>
        /// Path points the view is currently following.
        /// </summary>
        List<Vector3> GetPathList(uint nViewID);



        bool IsJoyStickCtrol();



        /// <summary>
        /// Creates a render entity from a view item and returns its new view ID.
        /// </summary>
        uint CreateEntity(EntityViewItem item);

        /// <summary>
        /// 销毁本场景的所有实体
        /// </summary>
        bool DestroyAllEntity();

        /// <summary>
        /// 销毁对应的实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool DestroyEntry(uint id);

        /// <summary>
        /// 刷新所有实体的显示
        /// </summary>
        void RefreshAllEntityVisible();
        /// <summary>
        /// 获取实体列表数量
        /// </summary>
        /// <returns></returns>
        int GetEntityCount();

        /// <summary>
        /// 是否正在移动
        /// </summary>
        bool isMoving(uint nViewID);
        /// <summary>
        /// 获取标志
        /// </summary>
        uint getFlag(uint nViewID);
        /// <summary>
        /// 添加标志
        /// </summary>
        void addFlag(uint nViewID, uint flag);
        /// <summary>
        /// 移除标志
        /// </summary>
        void removeFlag(uint nViewID, uint flag);

        /// <summary>
        /// 实体是否创建完成
        /// </summary>
        /// <param name="entityView"></param>
        /// <returns></returns>
        bool EntityCreateIsFinish(uint entityView);

        /// <summary>
        /// 主角和坦克是否加载完成
        /// </summary>
        /// <returns></returns>
        bool HeroAndTankCreateIsFinish();
        /// <summary>
        /// 生物是否加载完成
        /// </summary>
        /// <param name="EnitiyId"></param>
        /// <returns></returns>
        bool EnitiyCreatureIsPlayFinish(uint EnitiyId);

        /// <summary>
        /// 是否已经重置完成
        /// </summary>
        /// <returns></returns>
        bool GetCoreResetState();

        /// <summary>
        /// Returns the Unity GameObject behind a view ID.
        /// </summary>
        GameObject getEntityGameObjectByID(uint id);
    }
}
