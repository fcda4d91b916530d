/*
 * Keeps three lists of IModule objects, one each for Update, FixedUpdate and LateUpdate, and calls
 * every module in a list when the matching Dispatch method runs. Modules join the lists through
 * bit flags in RegisterModuleEvent and leave all three at once through UnRegisterModuleEvent.
 */
using System.Collections.Generic;
using GLib.Common;
using UnityEngine;

namespace GLib.Common
{
	public class ModuleDispatch
	{
        private List<IModule> m_fixedUpdateList = new List<IModule>();
        private List<IModule> m_lateUpdateList = new List<IModule>();
        private List<IModule> m_updateList = new List<IModule>();

        public bool Create()
        {
            return true;
        }

        public void Release()
        {   
            if( m_updateList != null ) m_updateList.Clear();
            if( m_lateUpdateList != null ) m_lateUpdateList.Clear();
            if( m_fixedUpdateList != null ) m_fixedUpdateList.Clear();
        }

        /// <summary>
        /// Bit 1 selects Update, bit 2 FixedUpdate and bit 4 LateUpdate; the default 7 selects all
        /// three, and 5 selects only Update and LateUpdate. A module already in a list gets a
        /// warning and is not added twice, and a null module is ignored.
        /// </summary>
        public void RegisterModuleEvent(IModule module, uint eventFlag = 7)
        {
            if (module == null) return;
            if ((eventFlag & 1) != 0)
            {
                if (!m_updateList.Contains(module))
                {
                    m_updateList.Add(module);
                }
                else
                {
                    TRACE.WarningLn("ModuleDispatch::RegisterModuleEvent 重复注册Update事件");
                }
            }
            if ((eventFlag & 2) != 0)
            {
                if (!m_fixedUpdateList.Contains(module))
                {
                    m_fixedUpdateList.Add(module);
                }
                else
                {
                    TRACE.WarningLn("ModuleDispatch::RegisterModuleEvent 重复注册FixedUpdate事件");
                }
            }
            if ((eventFlag & 4) != 0)
            {
                if (!m_lateUpdateList.Contains(module))
                {
                    m_lateUpdateList.Add(module);
                }
                else
                {
                    TRACE.WarningLn("ModuleDispatch::RegisterModuleEvent 重复注册LateUpdate事件");
                }
            }
        }

        /// <summary>
        /// List.Remove does nothing when the module is absent, so this can be called for a module
        /// that was registered for only some lists, or for none.
        /// </summary>
        public void UnRegisterModuleEvent(IModule module)
        {
            if (module == null) return;
            m_updateList.Remove(module);
            m_lateUpdateList.Remove(module);
            m_fixedUpdateList.Remove(module);
        }

        public void DispatchUpdate()
        {
            // One try surrounds the whole loop, so an exception is logged and the modules not yet
            // reached are skipped for this pass.
            try
            {
                // Walks from the end, so the most recently registered module runs first, and a
                // module that removes itself during its own Update does not make the loop skip
                // another.
                for (int i = m_updateList.Count - 1; i >= 0; --i)
                {
                    m_updateList[i].Update();
                }
            }
            catch (System.Exception e)
            {
                TRACE.ErrorLn("Game Update 异常:" + e.Message);
                TRACE.ErrorLn("Game Update 堆栈:" + e.StackTrace);
            }
        }
        public void DispatchFixedUpdate()
        {
            try
            {
                for (int i = m_fixedUpdateList.Count - 1; i >= 0; --i)
                {
                    m_fixedUpdateList[i].FixedUpdate();
                }
            }
            catch (System.Exception e)
            {
                TRACE.ErrorLn("Game FixedUpdate 异常:" + e.Message);
                TRACE.ErrorLn("Game FixedUpdate 堆栈:" + e.StackTrace);
            }
        }

        public void DispatchLateUpdate()
        {
            try
            {
                for (int i = m_lateUpdateList.Count - 1; i >= 0; --i)
                {
                    m_lateUpdateList[i].LateUpdate();
                }
            }
            catch (System.Exception e)
            {
                TRACE.ErrorLn("Game LateUpdate 异常:" + e.Message);
                TRACE.ErrorLn("Game LateUpdate 堆栈:" + e.StackTrace);
            }
        }

    }
}
