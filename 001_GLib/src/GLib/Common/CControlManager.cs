/*
 * Bundles the control-side managers (stage, single and multiple command handling, object pickup
 * and screen capture) behind getter methods and runs them through the IModule lifecycle. The
 * constructor takes the StageManager singleton and builds the other four. Create builds the stage
 * manager at once and hands the rest to a coroutine started on GlobalGame, so it returns true
 * before they are ready. The share module is not built here; it is injected through
 * SetShareModule. The per-frame hooks do nothing.
 */
using GLib.Common;
using System.Collections;
using UnityEngine;

namespace GLib.Common
{
    public class CControlManager : IControlManager, IModule
    {
        #region Data

        StageManager m_StageManager = null;
        CHandleCommandManager m_HandleCommandManager = null;
        CHandleMulitpleCommandManager m_HandleMulitpleCommandManager = null;

        CPickupObj m_PickupObj = null;
        CCaptureScreen m_CaptureScreen = null;

        IShareModule m_ShareModule = null;

        public CControlManager()
        {
            m_StageManager = Singleton<StageManager>.Instance;
            m_HandleCommandManager = new CHandleCommandManager();
            m_HandleMulitpleCommandManager = new CHandleMulitpleCommandManager();
            m_PickupObj = new CPickupObj();
            m_CaptureScreen = new CCaptureScreen();
        }

        #endregion


        #region Spec

        public string ModuleName
        {
            get;
            set;
        }

        public EMModuleLoadState ModuleLoadState
        {
            get;
            set;
        }


        public float Progress
        {
            get;
            set;
        }

        public IPickupObj GetPickupObj()
        {
            return m_PickupObj;
        }

        public IHandleCommandManager GetHandleCommandManager()
        {
            return m_HandleCommandManager;
        }

        public IHandleCommandManagerMulitple GetHandleMulitpleCommandManager()
        {
            return m_HandleMulitpleCommandManager;
        }

        public ICaptureScreen GetCaptureScreenController()
        {
            return m_CaptureScreen;
        }

        /// <summary>
        /// Logs an error and returns null when SetShareModule has not been called yet, so callers
        /// still have to check the result.
        /// </summary>
        public IShareModule GetShareModule()
        {
            if (m_ShareModule == null)
            {
                TRACE.ErrorLn("未初始化分享系统");
            }

            return m_ShareModule;
        }

        public void SetShareModule(IShareModule shareModule)
        {
            m_ShareModule = shareModule;
        }


        /// <summary>
        /// A stage manager failure is only logged; Create still starts the coroutine and returns
        /// true.
        /// </summary>
        public bool Create()
        {
            //创建stage管理器
            if (!m_StageManager.Create())
            {
                TRACE.ErrorLn("CControlManager m_StageManager Create Fail !");
            }


            GlobalGame.Instance.StartCoroutineEx(DoCreate());
            return true;
        }

        /// <summary>
        /// Creates one manager per frame in a fixed order: command manager, multiple command
        /// manager, pickup object, capture screen. A failure in any of the first three ends the
        /// coroutine, so the managers after it are never created.
        /// </summary>
        private IEnumerator DoCreate()
        {
            //创建HandleCommand管理器
            if (!m_HandleCommandManager.Create())
            {
                TRACE.ErrorLn("CControlManager m_HandleCommandManager Create Fail !");
                yield break;
            }


            yield return null;

            //创建MulitpleHandleCommand管理器
            if (!m_HandleMulitpleCommandManager.Create())
            {
                TRACE.ErrorLn("CControlManager m_HandleMulitpleCommandManager Create Fail !");
                yield break;
            }

            yield return null;

            //创建PickupObj管理器
            if (!m_PickupObj.PickupObj_Load())
            {
                TRACE.ErrorLn("CControlManager m_PickupObj Create Fail !");
                yield break;
            }

            yield return null;

            //创建CaptureScreen管理器
            if (!m_CaptureScreen.Create())
            {
                TRACE.ErrorLn("CControlManager m_CaptureScreen Create Fail !");
                yield return null;
            }
            yield return null;

        }

        public void FixedUpdate()
        {
        }

        public void LateUpdate()
        {
        }

        public void Release()
        {

            //释放抓取管理器
            m_HandleCommandManager.Release();

            //释放抓取管理器
            m_HandleMulitpleCommandManager.Release();

            //释放物件管理器
            m_PickupObj.PickupObj_Unload();
        }

        public void Update()
        {
        }

        #endregion


        /// <summary>
        /// Has no condition and always returns true.
        /// </summary>
        public bool GetMovieFinish()
        {
            return true;
        }

    }
}
