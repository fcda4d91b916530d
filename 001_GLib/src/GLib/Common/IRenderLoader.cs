using UnityEngine;


namespace GLib.Common
{
    /// <summary>
    /// 渲染逻辑线程的Loader
    /// </summary>
    public interface IRenderLoader : IModule
    {
        /// <summary>
        /// 是否启用动态光效优化
        /// </summary>
        /// <param name="bOptimize"></param>
        /// <returns></returns>
        bool SetLightingEffectOptimize(bool bOptimize);

        /// <summary>
        /// 获取动态光效优化状态
        /// </summary>
        /// <returns></returns>
        bool GetLightingEffectOptimize();

        /// <summary>
        /// 获取Entity工厂
        /// </summary>
        /// <returns></returns>
        IEntityFactory GetEntityFactory();

        /// <summary>
        /// 获取EffectManager的GO
        /// </summary>
        /// <returns></returns>
        Transform GetEffectManagerGO();

        /// <summary>
        /// UI皮肤初始化
        /// </summary>
        void SkinInit();
    }

}
