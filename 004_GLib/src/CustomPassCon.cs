/*
 * Animates a material's outline width as a pulse. A Lua event carrying true starts it, a
 * spray-finish game event stops it, and both set the width to zero. Start and OnDestroy pair the
 * two subscriptions. OnExecute only flips the Begin flag, which Update reads each frame to step
 * the width up or down through Calculate.
 */
using GLib;
using GLib.Common;
using UnityEngine;

public class CustomPassCon : MonoBehaviour, IEventExecuteSink
{
    public Material ChangeMat;
    public int MaxWidth = 10;
    [Header("变化一次的时间")]
    public float OneTiwceTime=1;
    /// <summary>
    /// Seconds elapsed in the current pulse cycle; it wraps to zero after OneTiwceTime.
    /// </summary>
    float AddTime;
    int AddNum = 1;
    /// <summary>
    /// Current outline width, kept within 0..MaxWidth by Calculate.
    /// </summary>
    float m_BeginNum;
    bool Begin;
    void Start()
    {
        GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GaPCFindSpraySite,(byte)EMEngineEvent.EE_LuaEvent,0);
        GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GaSprayFinish, (byte)EMEngineEvent.EE_GameEvent, 0);
    }
    private void OnDestroy()
    {
        GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GaPCFindSpraySite, (byte)EMEngineEvent.EE_LuaEvent, 0);
        GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GaSprayFinish, (byte)EMEngineEvent.EE_GameEvent, 0);
    }
    void IEventExecuteSink.OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
    {
        if (wEventID == (ushort)GameEvent.GaPCFindSpraySite)
        {
            // A false context is ignored and does not stop a running pulse. Any non-bool context
            // makes the cast throw.
            if ((bool)pContext)
            {
                Begin = true;
                // m_BeginNum is not reset here, so the next pulse continues from its previous
                // value while the material shows zero.
                ChangeMat.SetFloat("_OutlineWidth",0);
            }
        } 
        else if (wEventID == (ushort)GameEvent.GaSprayFinish)
        {
            Begin = false;
            ChangeMat.SetFloat("_OutlineWidth", 0);
        }
    }
    public void Update()
    {
        if (Begin)
        {
            AddTime += Time.deltaTime;
            // The first half of each cycle raises the width and the second half lowers it, by
            // AddNum per frame rather than per second. With OneTiwceTime 1 at 60 fps, about 30
            // rising frames run, and the width reaches MaxWidth 10 after ten of them and holds
            // there.
            if (AddTime <= OneTiwceTime / 2)
            {
                Calculate(true);
            }
            else if (AddTime > OneTiwceTime / 2 && AddTime < OneTiwceTime)
            {
                Calculate(false);
            }
            else
            {
                // The frame that reaches the cycle end only resets the timer and leaves the width
                // unchanged.
                AddTime = 0;
            }
        }
    }
    public void Calculate(bool add)
    {
        if (add)
        {
            m_BeginNum += AddNum;
        }
        else
        {
            m_BeginNum -= AddNum;
        }
        if (m_BeginNum >= MaxWidth)
        {
            m_BeginNum = MaxWidth;
        }
        if (m_BeginNum <= 0)
        {
            m_BeginNum = 0;
        }
        ChangeMat.SetFloat("_OutlineWidth", m_BeginNum);
    }
}
