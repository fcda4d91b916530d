/*
 * Shows or hides m_Light when a Lua spray-light event arrives, subscribing in Start and
 * unsubscribing in OnDestroy.
 */
using GLib;
using GLib.Common;
using UnityEngine;

public class LightManager : MonoBehaviour, IEventExecuteSink
{
    public GameObject m_Light;
    void Start()
    {
        GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GaPCSprayLight, (byte)EMEngineEvent.EE_LuaEvent, 0);
    }
    private void OnDestroy()
    {
        GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GaPCSprayLight, (byte)EMEngineEvent.EE_LuaEvent, 0);
    }
    public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
    {
        if (wEventID == (ushort)GameEvent.GaPCSprayLight)
        { 
            // pContext must be a boxed bool; null or another type makes the cast throw.
            m_Light.SetActive((bool)pContext);
        }
    }
}
