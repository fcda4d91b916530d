using System.Collections.Generic;
using GLib;
using GLib.Common;
using LuaInterface;

/// <summary>
/// Placeholder engine: registration and data calls do nothing, and only IsSupportLa reports real
/// state.
/// </summary>
public class CLaEventEngine : ILaEventEngine
{
    private List<int> m_SavaIDList = new List<int>();

    public ILaEventEngine Create()
    {
        // Returns null rather than a new instance.
        return null;
    }

    public void RegEvent(ushort dEvent, byte eType, string info)
    {
        
    }

    public void UnRegEvent(ushort dEvent, byte eType)
    {
      
    }

    public List<int> GetLaInteractive()
    {
        // Returns the live list; nothing here ever adds to it, so it stays empty.
        return m_SavaIDList;
    }

    public void LaData(string data)
    {
       
    }

    public void LaDataByFunction(string function,params object[] data)
    {
       
    }

    public void LaDoString(string szFunc)
    {
        
    }

    public void LaEventByID(params object[] data)
    {
        
    }

    public bool IsSupportLa()
    {
        return MonoBehaviourEX<CToLa>.Instance.GlobalLa != null;
    }

    public bool LaFunctionExist(string tFunction)
    {
        return false;
    }

    public void SetLaInteractive(int eventID)
    {
       
    }

    public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
    {
      
    }
}
