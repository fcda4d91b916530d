/*
 * A lighting effect that, inside a tick window, shows one prefab instance placed at the source
 * object or at param.targetPos, optionally parented and scaled. Begin fixes the window without
 * speed scaling. Update creates the object once in startEffect, pooled through
 * LightingEffectFactory when optimization is on, and returns false once the lifetime has passed.
 * Close returns the object to the factory cache or destroys it.
 */
using System;
using UnityEngine;
using GLib;

[System.Serializable]
public class LightingEffect_UI : LightingEffect
{
    /// <summary>
    /// BindWithTarget places the object at the source object when there is one; StayAlone uses
    /// param.targetPos.
    /// </summary>
    public enum BindType : int
    {
        StayAlone       =   0,
        BindWithTarget  =   1,
    }

    public int startTick = 0;
    /// <summary>
    /// Zero or less means the effect has no end tick.
    /// </summary>
    public int effectLiveTick;
    public BindType bindType = BindType.StayAlone;
    public GameObject effectPrefb;
    public Vector2 offset;

    private GameObject m_EffectObject = null;
    private int m_StartTick = 0;
    private int m_EndTick = 0;

    public override GameObject GetPrefab()
    {
        return effectPrefb;
    }

    public override void Close()
    {
        base.Close();

        if (m_EffectObject != null)
        {
            if (Singleton<LightingEffectFactory>.Instance.IsEnabledOptimize() )
            {
                // Uses the same condition under which startEffect scaled the object, which is a
                // positive scale not within 0.001 of 1.
                if (param.scale > 0 && Mathf.Abs(param.scale - 1.0f) > 0.001f)
                {
                    ScaleGameObject(m_EffectObject, 1.0f);
                }
                // If the factory does not take the object back into its cache, the object is
                // destroyed.
                if (!Singleton<LightingEffectFactory>.Instance.CacheLightingEffectObject(getID(), m_EffectObject, this))
                    UnityEngine.Object.Destroy(m_EffectObject);
                m_EffectObject = null;
            }
            else
            {
                UnityEngine.Object.Destroy(m_EffectObject);
                m_EffectObject = null;
            }
        }
    }

    public override bool Begin()
    {
        if(effectPrefb == null)
        {
            // Without a prefab the effect fails to begin.
            return false;
        }
        int tick = GLib.Api.GetTickCount();
        m_StartTick = startTick + tick;
        // Example: startTick 200, effectLiveTick 1000 and a current tick of 5000 show the effect
        // from 5200 to 6200.
        m_EndTick = startTick + effectLiveTick + tick;	
        return true;
    }

    public override bool Update()
    {
        int tick = GLib.Api.GetTickCount();
        if (effectLiveTick > 0 && tick > m_EndTick)
            return false;

        if(tick < m_StartTick)
            return true;

        if (m_EffectObject == null)
        {         
           // The first tick inside the window creates the object; if startEffect returns false,
           // the effect ends.
           return startEffect();
        }
        else
        {
            if( bindType != BindType.StayAlone && m_EffectObject != null)
            {
                updateObjTrasform();
            }
        }
        return true;
    }

    public override void SetActive (bool value)
    {
        if (m_EffectObject != null)
        {
            m_EffectObject.SetActive(value);
        }
        base.SetActive(value);
    }

    void updateObjTrasform()
    {

    }

    bool startEffect()
    {
		if (Singleton<LightingEffectFactory>.Instance.IsEnabledOptimize ())
			m_EffectObject = Singleton<LightingEffectFactory>.Instance.GetLightingEffectObject (this);
		else
			m_EffectObject = UnityEngine.Object.Instantiate(effectPrefb) as GameObject;

		if (m_EffectObject == null)
        {
            return false;
        }
        if (param.scale > 0 && Mathf.Abs(param.scale - 1.0f) > 0.001f)
        {
           ScaleGameObject(m_EffectObject, param.scale);
        }
        // Parented before positioning, so the world position set below is the one that holds.
        if (param.parent != null)
        {
            m_EffectObject.transform.SetParent(param.parent);
        }
        Vector3 targetPos;
        // Falls back to param.targetPos when bound but there is no source object.
        if(bindType == BindType.BindWithTarget && param.srcObject != null )
        {
            targetPos = param.srcObject.transform.position;
        }
        else
        {
            targetPos = param.targetPos;
        }
        m_EffectObject.transform.position = targetPos;
        // Root local scale is set to one after parenting.
        m_EffectObject.transform.localScale = Vector3.one;

        // Shown only if the effect itself is currently active.
        m_EffectObject.SetActive (this.m_Actived);

		// The node is looked up through the factory when optimization is on; otherwise it is taken
		// from the object, if it has one.
		if (Singleton<LightingEffectFactory>.Instance.IsEnabledOptimize ()) {
			Effect.EffectNode node = Singleton<LightingEffectFactory>.Instance.GetLightingEffectNode (m_EffectObject);
			node.PlayEffect (param.nTargetEntityID, 0f);
		} else {
			Effect.EffectNode node = m_EffectObject.GetComponent<Effect.EffectNode> ();
			if (node)
			{
				node.PlayEffect (param.nTargetEntityID, 0f);
			}
		}
        return true;
    }
}
