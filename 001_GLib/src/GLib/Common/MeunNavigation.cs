/*
 * A lazily created singleton that stores navigation state for the UI: the current window model,
 * whether the navigation bar is shown, and whether the main UI has finished loading. The setters
 * and getters only store and return these values. Release resets the window model and drops the
 * instance, so the next Instance access builds a new object with default values.
 */
using UnityEngine;

namespace GLib.Common
{
    public class MeunNavigation
    {
        static MeunNavigation _Instance;

        public static MeunNavigation Instance
        {
            get
            {
                // The instance is created on first access and again after each Release.
                if (_Instance == null)
                {
                    _Instance = new MeunNavigation();
                }
                return _Instance;
            }
        }

        #region 字段

        private WindowModel m_CreateWindowModel;

        #endregion



        #region 方法

        /// <summary>
        /// 设置当前窗口类型
        /// </summary>
        /// <param name="windowModel"></param>
        public void SetNowWindowModel(WindowModel windowModel)
        {
            m_CreateWindowModel = windowModel;
        }

        /// <summary>
        /// Starts out true, so the main UI counts as loaded until SetMainUILoadOver(false) is
        /// called.
        /// </summary>
        private bool m_MainUILoadOver = true;

        /// <summary>
        /// Starts out false, so the navigation bar counts as hidden until it is set.
        /// </summary>
        private bool m_MeunNavigationShowState = false;

        public void SetMeunNavigationShowState(bool bState)
        {
            m_MeunNavigationShowState = bState;
        }

        public void SetMainUILoadOver(bool boState)
        {
            m_MainUILoadOver = boState;
        }
        /// <summary>
        /// 得到当前窗口类型
        /// </summary>
        /// <returns></returns>
        public WindowModel GetNowWindowModel()
        {
            return m_CreateWindowModel;
        }
        /// <summary>
        /// 得到导航条显示状态
        /// </summary>
        /// <returns></returns>
        public bool GetMeunNavigationShowState()
        {
            return m_MeunNavigationShowState;
        }

        public bool GetMainUILoadOver()
        {
            return m_MainUILoadOver;
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Release()
        {
            m_CreateWindowModel = WindowModel.None;
            // Code that kept a reference to the old object still sees its flags; only later
            // Instance reads get the fresh defaults.
            _Instance = null;
        }
        #endregion
    }
}
