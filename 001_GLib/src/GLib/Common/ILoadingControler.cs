using UnityEngine;

namespace GLib.Common
{
    /// <summary>
    /// 加载界面接口 目的是可以隐藏当前加载界面
    /// </summary>
	public interface ILoadingControler : IModule
    {
        /// <summary>
        /// 设置加载界面控制器加载状态
        /// </summary>
        /// <param name="bState"></param>
        void SetLoadingState(bool bState);

        /// <summary>
        /// 获取加载界面控制器的加载打开状态(打开还是没打开)
        /// </summary>
        /// <returns></returns>
        bool GetLoadingState();
    }
}
