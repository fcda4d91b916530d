/*
 * Registers a handler for the OnAddGameEvent_TWVer message with the Lua manager on Create and
 * removes it again on Release. The handler needs at least four JSON entries. It reads the keys "1"
 * to "4" and only logs them.
 */
using GLib.Common;
using LitJson;
using System.Collections.Concurrent;

namespace GLib.Lua
{
    public class CLuaCommon : ILua
    {

        public CLuaCommon()
        {
        }

        public bool Create()
        {
            GlobalGame.Instance.LuaManager.RegisterMsg("OnAddGameEvent_TWVer", OnAddGameEvent_TWVer, "CLuaCommon::Create");
            return true;
        }

        #region OperateEvent
        private void OnAddGameEvent_TWVer(string strkey, JsonData json)
        {
            // Fewer than four entries, or null data, logs an error and returns before any key is
            // read.
            if (null == json || json.Count < 4)
            {
                TRACE.ErrorLn("CLuaCommon::OnAddGameEvent_TWVer Fail");
                return;
            }
            int nEventType = (int)json["1"];
            string strParam1 = (string)json["2"];
            string strParam2 = (string)json["3"];
            string strParam3 = (string)json["4"];
            TRACE.TraceLn("OnAddGameEvent_TWVer nEventType=" + nEventType + ",strParam1=" + strParam1 + ",strParam2=" + strParam2 + ",strParam3=" + strParam3);
        }
        #endregion
        public void Release()
        {
            GlobalGame.Instance.LuaManager.UnRegisterMsg("OnAddGameEvent_TWVer");
        }
    }
}
