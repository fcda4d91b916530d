/*
 * Tweens one named float across every material slot, on every listed renderer, that has that
 * property. OnInited and SetTarget rebuild a list of pooled FloatMaterialPropertySetter objects,
 * one per matching slot, after returning the old ones to GSpawnPool. Reads come from the first
 * setter, and writes go to all of them. When the last rebuild matched no slot,
 * m_IsMatPropertySettersValid turns both into no-ops, and a read returns 0.
 */
using GLib;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("Tween/Renderer/Tween Materials Property(Float)")]
public class TweenMaterialsPropertyFloat : FloatPropertyTween
{
    public Renderer[] targetRenders;
    public string propertyName;
    private List<FloatMaterialPropertySetter> m_MatPropertySetters;
    /// <summary>
    /// True only when the last rebuild produced at least one setter. It is recomputed after each
    /// rebuild.
    /// </summary>
    private bool m_IsMatPropertySettersValid;

    protected override bool IsValid()
    {
        return targetRenders != null && targetRenders.Length > 0;
    }

    protected override void OnInited()
    {
        m_MatPropertySetters = new List<FloatMaterialPropertySetter>();
        UpdateMatPropertySetters();
        m_IsMatPropertySettersValid = IsMatPropertySettersValid();
        base.OnInited();
    }

    protected override float value
    {
        get
        {
            if (m_IsMatPropertySettersValid)
            {
                // Only the first matching slot is read. If slots start with different values, the
                // origin and any start taken from the current value come from this one.
                return m_MatPropertySetters[0].GetProperty();
            }
            return 0;
        }
        set
        {
            if (m_IsMatPropertySettersValid)
            {
                for (int i = 0; i < m_MatPropertySetters.Count; i++)
                {
                    m_MatPropertySetters[i].UpdateProperty(value);
                }
            }
        }
    }

    public override void SetTarget(GameObject target)
    {
        // Collects renderers from the whole hierarchy, including the target itself. The setters
        // are rebuilt only if OnInited has already created the list; otherwise the next init
        // builds them.
        targetRenders = target.GetComponentsInChildren<Renderer>();
        if (m_MatPropertySetters != null)
        {
            UpdateMatPropertySetters();
            m_IsMatPropertySettersValid = IsMatPropertySettersValid();
        }
    }

    protected override void OnTweenFinished()
    {
        base.OnTweenFinished();
        // The flag and null checks make this a no-op for a tween stopped before init or with no
        // matching slots.
        if (m_IsMatPropertySettersValid && revertWhenStop && m_MatPropertySetters != null)
        {
            for (int i = 0; i < m_MatPropertySetters.Count; i++)
            {
                m_MatPropertySetters[i].Restore();
            }
        }
    }

    private void UpdateMatPropertySetters()
    {
        if (IsValid())
        {
            for (int i = 0; i < m_MatPropertySetters.Count; i++)
            {
                // Old setters go back to GSpawnPool before the list is cleared, so a rebuild does
                // not hold on to them.
                GSpawnPool.Instance.RecycleObjectItemToCaches(m_MatPropertySetters[i]);
            }
            m_MatPropertySetters.Clear();
            FloatMaterialPropertySetter setter = null;
            for (int i = 0; i < targetRenders.Length; i++)
            {
                if (targetRenders[i] != null && targetRenders[i].sharedMaterials != null && targetRenders[i].sharedMaterials.Length > 0)
                {
                    for (int j = 0; j < targetRenders[i].sharedMaterials.Length; j++)
                    {
                        // One setter per matching slot: a renderer whose two materials both have
                        // the property gets two setters. Null slots and slots without the property
                        // are skipped.
                        if (targetRenders[i].sharedMaterials[j] != null && targetRenders[i].sharedMaterials[j].HasProperty(propertyName))
                        {
                            setter = GSpawnPool.Instance.GetObjectItem<FloatMaterialPropertySetter>();
                            setter.SetTarget(targetRenders[i], propertyName);
                            m_MatPropertySetters.Add(setter);
                        }
                    }
                }
            }
        }
    }

    private bool IsMatPropertySettersValid()
    {
        return m_MatPropertySetters != null && m_MatPropertySetters.Count > 0;
    }
}
