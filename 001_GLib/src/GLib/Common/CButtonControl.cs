/*
 * Keeps a two-level registry of button GameObjects, keyed first by module type and then by trigger
 * mode. Create allocates the outer dictionary, so it must run before AddButton, GetButtonGame or
 * RemoveButton, which all index it. AddButton keeps the first object registered for a pair and
 * ignores later ones. GetButtonGame returns null for any unknown pair. RemoveButton drops only the
 * inner entry, so a module whose buttons are all removed still has a key. Update, FixedUpdate,
 * LateUpdate and Release do nothing.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GLib.Common
{
    /// <summary>
    /// 实现按钮控制对象
    /// </summary>
    public class CButtonControl : IButtonControl, IModule
    {
        /// <summary> 表示按钮控制对象模块名称 </summary>
        public string ModuleName { get; set; }

        /// <summary> 表示模块加载进度 </summary>
        public float Progress { get; set; }

        /// <summary> 表示模块加载状态 </summary>
        public EMModuleLoadState ModuleLoadState { get; set; }

        /// <summary>
        /// 表示模块按钮集合,<模块类型,<触发方式,实际按钮游戏对象>>
        /// </summary>
        private Dictionary<ModuleType, Dictionary<ButtonTriggerMode, GameObject>> m_dicButtonModule;

        /// <summary>
        /// 表示创建模块按钮集合
        /// </summary>
        /// <returns></returns>
        public bool Create()
        {
            // This replaces any existing dictionary, so calling Create a second time discards
            // every registered button; it always reports success.
            m_dicButtonModule = new Dictionary<ModuleType, Dictionary<ButtonTriggerMode, GameObject>>();
            return true;
        }

        /// <summary>
        /// 绑定一个按钮到系统
        /// </summary>
        /// <param name="moduleType">按钮所属模块类型</param>
        /// <param name="gameButton">按钮</param>
        public void AddButton(ModuleType moduleType, ButtonTriggerMode triggerMode, GameObject gameButton)
        {
            // A repeated (moduleType, triggerMode) pair is ignored silently, so the first
            // GameObject stays bound and the new one is dropped.
            if (m_dicButtonModule.ContainsKey(moduleType))
            {
                if (!m_dicButtonModule[moduleType].ContainsKey(triggerMode))
                {
                    m_dicButtonModule[moduleType].Add(triggerMode, gameButton);
                }
            }
            else
            {
                // The first button for a module creates that module's inner dictionary.
                Dictionary<ButtonTriggerMode, GameObject> dicButton = new Dictionary<ButtonTriggerMode, GameObject>();
                dicButton.Add(triggerMode, gameButton);
                m_dicButtonModule.Add(moduleType, dicButton);
            }

        }

        /// <summary>
        /// 得到指定模块的按钮信息
        /// </summary>
        /// <param name="moduleType"></param>
        /// <returns></returns>
        public GameObject GetButtonGame(ModuleType moduleType, ButtonTriggerMode triggerMode)
        {
            if (m_dicButtonModule.ContainsKey(moduleType))
            {
                if (m_dicButtonModule[moduleType].ContainsKey(triggerMode))
                {
                    return m_dicButtonModule[moduleType][triggerMode];
                }
            }

            // Null is returned when either the module or its trigger mode has no entry.
            return null;

        }

        /// <summary>
        /// 根据模块类型与触发方式移除按钮
        /// </summary>
        public void RemoveButton(ModuleType moduleType, ButtonTriggerMode triggerMode)
        {

            if (m_dicButtonModule.ContainsKey(moduleType))
            {
                if (m_dicButtonModule[moduleType].ContainsKey(triggerMode))
                {
                    // The module's inner dictionary stays even when this empties it, so later
                    // ContainsKey(moduleType) checks still succeed.
                    m_dicButtonModule[moduleType].Remove(triggerMode);
                }
            }

        }

        #region 未处理
        /// <summary>
        /// 每帧执行函数,逻辑线程
        /// </summary>
        public void Update()
        {
        }

        /// <summary>
        /// 执行函数
        /// </summary>
        public void FixedUpdate()
        {
        }

        /// <summary>
        /// 晚于Update函数之后执行
        /// </summary>
        public void LateUpdate()
        {
        }

        /// <summary>
        /// 释放模块资源，逻辑线程
        /// </summary>
        public void Release()
        {
        }
        #endregion
    }
}
