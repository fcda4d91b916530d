/*
 * Keeps the user's chosen language in a singleton that defaults to Chinese. It also defines a
 * handler that registers Lua console commands: RegisterAllCmd passes each key, handler and
 * description to the Lua manager. The move handler forwards three float parameters as an entity
 * move request.
 */
using UnityEngine;
using LuaInterface;
using GLib.Common;

namespace GLib.Common
{
    //当前用户选择的语种
    public class LanguageData:Singleton<LanguageData>
    {
        public LanguageState language = LanguageState.Chinese;
        public void SetLanguageState(LanguageState state)
        {
            language = state;
        }
        public LanguageState GetLanguageState()
        {
            return language;
        }
         
    }

    class CClientRunScriptHandler
    {
        public static readonly CClientRunScriptHandler Instance = new CClientRunScriptHandler();
        /// <summary>
        /// Create returns true unconditionally and Release does nothing, so neither affects command
        /// registration.
        /// </summary>
        public bool Create()
        {
            return true;
        }
        public void Release()
        {
        }
        void RegCmd(string strKey, LuaCommandDelegate Command, string Desc)
        {
            GHelp.GetLuaManager().RegisterLuaCmd(strKey, Command, Desc);
        }
        public void RegisterAllCmd()
        {
            RegCmd("move", OnCmd_moveto, "移动到指定坐标");
            RegCmd("takePhotoCode", this.OnCmd_TakePhotoCode, "takePhotoCode");
        }
        
        public void OnCmd_moveto(string strKey, CLuaParam param)
        {
            // Reads parameters 0, 1 and 2 as floats and passes them to CommonApi.RequestEntityMove
            // in that order; for example, values 1, 0 and 5 arrive as 1, 0, 5.
            CommonApi.RequestEntityMove(param.Getfloat(0), param.Getfloat(1), param.Getfloat(2));
        }
    
 
        public void OnCmd_TakePhotoCode(string strKey, CLuaParam param)
        {

        }
    }
}
