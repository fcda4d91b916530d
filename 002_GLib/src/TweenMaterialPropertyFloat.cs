/*
 * Tweens a named float on a Renderer's material through a FloatMaterialPropertySetter built in
 * OnInited from targetRender and propertyName. The renderer defaults to the one on this
 * GameObject. SetTarget swaps it and retargets the setter once it exists, and revertWhenStop
 * restores the material after the base finish.
 */
using UnityEngine;

[AddComponentMenu("Tween/Renderer/Tween Material Property(Float)")]
public class TweenMaterialPropertyFloat : FloatPropertyTween
{
    [JLAutoBind(typeof(Renderer))]
    public Renderer targetRender;
    public string propertyName;
    private FloatMaterialPropertySetter m_MatPropertySetter;

    protected override void Awake()
    {
        if (targetRender == null)
        {
            targetRender = GetComponent<Renderer>();
        }
        base.Awake();
    }

    protected override bool IsValid()
    {
        return targetRender != null;
    }

    protected override void OnInited()
    {
        // propertyName is captured here, so a later change needs a fresh init. The setter must
        // exist before base.OnInited, which may read value.
        m_MatPropertySetter = new FloatMaterialPropertySetter(targetRender, propertyName);
        base.OnInited();
    }

    protected override float value
    {
        get
        {
            return m_MatPropertySetter.GetProperty();
        }
        set
        {
            UpdateMaterialProperty(value);
        }
    }
    
    public override void SetTarget(UnityEngine.GameObject target)
    {
        targetRender = target.GetComponent<Renderer>();
        if (m_MatPropertySetter != null)
        {
            m_MatPropertySetter.SetTarget(targetRender);
        }
    }

    protected override void OnTweenFinished()
    {
        base.OnTweenFinished();
        if(revertWhenStop && m_MatPropertySetter != null)
        {
	        m_MatPropertySetter.Restore();
        }
    }

    private void UpdateMaterialProperty(float value)
    {
        m_MatPropertySetter.UpdateProperty(value);
    }
}
