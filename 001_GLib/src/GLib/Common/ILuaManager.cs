/*
 * Lua bridge module. Message delegates register under string keys, and Dispatch sends a JSON
 * string to a key. Command delegates register the same way. Scripts run as strings and functions
 * run by name.
 */
using UnityEngine;


namespace GLib.Common
{
    public interface ILuaManager : IModule
    {

        bool RegisterMsg(string strKey, LuaMessageDelegate MsgFuntion, string Desc);

        void UnRegisterMsg(string strKey);

        bool Dispatch(string strKey, string strJSON);


        bool RegisterLuaCmd(string strKey, LuaCommandDelegate Command, string Desc);

        void UnRegisterLuaCmd(string strKey);

        bool RegisterLuaModule(string strModuleName, ILua module);

        bool ClientRunScript(string strCmd);

        /// <summary>
        /// The parameter is passed by ref, so the function call can write results back into it.
        /// </summary>
        bool ClientRunFunction(string strFunName, ref CLuaParam param);
    }
}
