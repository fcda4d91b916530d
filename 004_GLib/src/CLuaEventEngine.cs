/*
 * Implements ILuaEventEngine with empty bodies. Registration, script and event calls have no
 * effect, Create returns null, and LuaFunctionExist returns false for every name.
 */
using System.Collections.Generic;
using GLib;
using GLib.Common;
using LuaInterface;

/// <summary>
/// Placeholder engine: registration and data calls do nothing, and only IsSupportLua reports real
/// state.
/// </summary>
public class CLuaEventEngine : ILuaEventEngine
{
    private List<int> m_SavaIDList = new List<int>();

    public ILuaEventEngine Create()
    {
        return null;
    }

    public void RegEvent(ushort dEvent, byte eType, string info)
    {
        
    }

    public void UnRegEvent(ushort dEvent, byte eType)
    {
      
    }

    public List<int> GetLuaInteractive()
    {
        // Returns the same list instance on every call. Nothing in this class adds to it, so it
        // stays empty unless a caller fills it.
        return m_SavaIDList;
    }

    public void LuaData(string data)
    {
       
    }

    public void LuaDataByFunction(string function,params object[] data)
    {
       
    }

    public void LuaDoString(string szFunc)
    {
        
    }

    public void LuaEventByID(params object[] data)
    {
        
    }

    public bool IsSupportLua()
    {
        // Lua counts as supported only while the CToLua singleton holds a non-null GlobalLua.
        return MonoBehaviourEX<CToLua>.Instance.GlobalLua != null;
    }

    public bool LuaFunctionExist(string tFunction)
    {
        return false;
    }

    public void SetLuaInteractive(int eventID)
    {
       
    }

    public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
    {
      
    }
}
