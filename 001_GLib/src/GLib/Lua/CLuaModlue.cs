/*
 * Holds the single CLuaCommon instance and hands it to the Lua manager as a loadable module.
 * Create must run before RegisterModlue; otherwise a null module is registered. LuaManager.Create
 * calls them in that order.
 */
using GLib.Common;

namespace GLib.Lua
{
    public class CLuaModlue
    {
        public CLuaModlue()
        {
        }

        public bool Create()
        {
            m_LuaCommon = new CLuaCommon();
            return true;
        }

        public void Release()
        {
        }

        private void Reg(string strModuleName, ILua module)
        {
            GHelp.GetLuaManager().RegisterLuaModule(strModuleName, module);
        }

        static public readonly CLuaModlue Instance = new CLuaModlue();
        private CLuaCommon m_LuaCommon = null;
        public CLuaCommon LuaCommon
        {
            get
            {
                return m_LuaCommon;
            }
        }

        public void RegisterModlue()
        {
            // Only queues the module; its own Create runs later from LuaManager.LoadModule.
            Reg("Lua的公共组件类", m_LuaCommon);
        }
    }
}
