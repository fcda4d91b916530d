/*
 * A module that holds a single loading flag, which other code sets and reads through the two
 * accessors. Create always succeeds, and every lifecycle method is empty.
 */
using UnityEngine;

namespace GLib.Common
{
    public class LoadingControler : ILoadingControler
    {
        #region 字段

        #endregion


        #region 方法
        /// <summary>
        /// Starts out false until SetLoadingState is called.
        /// </summary>
        private bool m_LoadState;
        /// <summary>
        /// 设置Loading状态
        /// </summary>
        /// <param name="bState"></param>
        public void SetLoadingState(bool bState)
        {
            m_LoadState = bState;
        }
        /// <summary>
        /// 得到Loading状态
        /// </summary>
        public bool GetLoadingState()
        {
            return m_LoadState;
        }

        #endregion


        #region IModule

        public string ModuleName { get; set; }

        public EMModuleLoadState ModuleLoadState { get; set; }

        public float Progress { get; set; }

        public bool Create()
        {
            return true;
        }

        public void FixedUpdate()
        {
        }

        public void LateUpdate()
        {
        }

        public void Release()
        {
        }

        public void Update()
        {
        }

        #endregion
    }
}
