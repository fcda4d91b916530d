/*
 * Central router between script text and C# handlers. It keeps two keyed handler tables: messages,
 * which receive parsed JSON, and commands, which receive CLuaParam arguments. It also keeps an
 * ordered list of modules that it creates one per frame. ClientRunScript parses a line with
 * CLuaCmdParser and hands each call to DispatchLuaCmd.
 */
using GLib.Common;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;

namespace GLib.Lua
{
    public class LuaManager : ILuaManager, IModule
    {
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

        public class SLuaModuleLoadInfo
        {
            public ILua lua;
            public string strName;
        }

        public LuaManager()
        {
        }

        public bool Create()
        {
            ModuleLoadState = EMModuleLoadState.Create;
            // Commands and modules are registered before the coroutine starts, because LoadModule
            // reads m_LuaList only while it runs.
            CClientRunScriptHandler.Instance.RegisterAllCmd();
            CLuaModlue.Instance.Create();
            CLuaModlue.Instance.RegisterModlue();
            GlobalGame.Instance.StartCoroutineEx(LoadModule());
            return true;
        }

        public void Release()
        {
        }

        IEnumerator LoadModule()
        {
            ModuleLoadState = EMModuleLoadState.Loading;

            // The count is taken once, so a module registered after loading starts is never
            // created.
            int nCount = m_LuaList.Count;
            for (int i = 0; i < nCount; i++)
            {
                // Waits one frame before each module's Create, which spreads the loading over
                // several frames.
                yield return 0;
                SLuaModuleLoadInfo info = m_LuaList[i];
                bool bOK = info.lua.Create();
                if (!bOK)
                {
                    TRACE.ErrorLn("LuaManager:LoadModule 加载Lua模块[ " + info.strName + "] 失败!");
                    // Loading stops at the first failed module, and the ones after it are never
                    // created.
                    ModuleLoadState = EMModuleLoadState.Fail;
                    yield break;
                }
            }
            ModuleLoadState = EMModuleLoadState.Success;
        }

        public void Update()
        {
        }

        public void FixedUpdate()
        {
        }

        public void LateUpdate()
        {
        }

        #region Message
        private Dictionary<string, LuaMessageDelegate> m_Handler = new Dictionary<string, LuaMessageDelegate>();
        private Dictionary<string, string> m_HandlerDesc = new Dictionary<string, string>();

        /// <summary>
        /// Duplicate keys are rejected and the first handler stays in place; the description is
        /// stored alongside it only for the error log.
        /// </summary>
        public bool RegisterMsg(string strKey, LuaMessageDelegate MsgFuntion, string Desc)
        {
            if (m_Handler.ContainsKey(strKey))
            {
                TRACE.ErrorLn("LuaManager::RegisterMsg 错误,重复注册消息码，描述: " + Desc + "  消息码=" + strKey);
                return false;
            }
            m_HandlerDesc.Add(strKey, Desc);
            m_Handler.Add(strKey, MsgFuntion);
            return true;
        }

        public void UnRegisterMsg(string strKey)
        {
            if (m_Handler.ContainsKey(strKey))
            {
                m_Handler.Remove(strKey);
                m_HandlerDesc.Remove(strKey);
            }
        }

        public bool Dispatch(string strKey, string strJSON)
        {
            if (!m_Handler.ContainsKey(strKey))
            {
                return false;
            }

            if (string.IsNullOrEmpty(strJSON))
            {
                // Empty input is replaced by "{}", so the handler receives an empty object instead
                // of nothing.
                strJSON = "{}";
            }

            JsonData data = JsonMapper.ToObject(strJSON);

            try
            {
                // Only the handler call is guarded; any exception it throws is logged with the key
                // and raw JSON, and the call returns false.
                m_Handler[strKey].Invoke(strKey, data);
            }
            catch (Exception e)
            {
                TRACE.ErrorLn("LuaManager::Dispatch 消息派发错误 消息码=" + strKey + " 下发数据： " + strJSON + "  错误: " + e.ToString());
                return false;
            }

            return true;
        }
        #endregion
        #region Module
        private List<SLuaModuleLoadInfo> m_LuaList = new List<SLuaModuleLoadInfo>();

        /// <summary>
        /// No duplicate check is made; registration order is the order in which LoadModule creates
        /// the modules.
        /// </summary>
        public bool RegisterLuaModule(string strModuleName, ILua module)
        {
            SLuaModuleLoadInfo info = new SLuaModuleLoadInfo();
            info.lua = module;
            info.strName = strModuleName;
            m_LuaList.Add(info);

            return true;
        }
        #endregion
        #region Command
        private Dictionary<string, LuaCommandDelegate> m_LunCmdHandler = new Dictionary<string, LuaCommandDelegate>();
        private Dictionary<string, string> m_LunCmdHandlerDesc = new Dictionary<string, string>();
        public bool RegisterLuaCmd(string strKey, LuaCommandDelegate Command, string Desc)
        {
            if (m_LunCmdHandler.ContainsKey(strKey))
            {
                TRACE.ErrorLn("LuaManager::RegisterMsg 错误,重复注册消息码，描述: " + Desc + "  消息码=" + strKey);
                return false;
            }
            m_LunCmdHandlerDesc.Add(strKey, Desc);
            m_LunCmdHandler.Add(strKey, Command);
            return true;
        }

        public void UnRegisterLuaCmd(string strKey)
        {
            if (m_LunCmdHandler.ContainsKey(strKey))
            {
                m_LunCmdHandler.Remove(strKey);
                m_LunCmdHandlerDesc.Remove(strKey);
            }
        }
        public bool DispatchLuaCmd(string strKey, CLuaParam CParam)
        {
            // An unregistered command is forwarded to GHelp.ToLuaDataByFunction with its arguments
            // as strings, and still returns false.
            if (!m_LunCmdHandler.ContainsKey(strKey))
            {
                object[] mParam;
                object[] strParam = CluaParamToString(CParam);
                mParam = strParam;
                GHelp.ToLuaDataByFunction(strKey, mParam);
                return false;
            }
            try
            {
                m_LunCmdHandler[strKey].Invoke(strKey, CParam);
            }
            catch (Exception e)
            {
                // Joins the arguments for the log, for example "1" and "2" give ",1,2", and
                // TrimStart leaves "1,2".
                string strParam = "";
                int nCount = CParam.Count;
                for (int i = 0; i < nCount; ++i)
                {
                    strParam += ("," + CParam.GetString(i));
                }
                strParam = strParam.TrimStart(",".ToCharArray());
                TRACE.ErrorLn("LuaManager::Dispatch 命令分发错误 消息码=" + strKey + " 应用参数： " + strParam + "  错误: " + e.ToString());
                return false;
            }

            return true;
        }
        private string[] CluaParamToString(CLuaParam cLuaParam)
        {
            string[] strParam = new string[cLuaParam.Count];
            if (cLuaParam.Count > 0)
            {
                for (int i = 0; i < cLuaParam.Count; i++)
                {
                    strParam[i] = cLuaParam.GetString(i);
                }
            }
            return strParam;
        }
        #endregion
        #region RunScript
        public bool ClientRunScript(string strCmd)
        {
            if (string.IsNullOrEmpty(strCmd))
            {
                return false;
            }

            Dictionary<string, CLuaParam> param = CLuaCmdParser.Instance.ParseParam(strCmd);
            if (param == null) return false;
            CLuaParam cParam = null;

            // Example: "a(1);b(2)" dispatches a with ["1"] and b with ["2"]; the result is true
            // even if a dispatch fails.
            foreach (string item in param.Keys)
            {
                cParam = param[item];
                DispatchLuaCmd(item, cParam);
            }
            return true;
        }

        public bool ClientRunFunction(string strFunName, ref CLuaParam param)
        {
            // The param is passed by ref but never reassigned here.
            return DispatchLuaCmd(strFunName, param);
        }
        #endregion
    }
}
