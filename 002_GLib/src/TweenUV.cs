/*
 * Tweens the texture offset of a Renderer's material. Unity packs _MainTex_ST as tiling in x,y and
 * offset in z,w, and only z,w move. OnInited creates the property setter and reads the starting
 * vector, so tiling is kept from that moment. Each set writes the new offset into that copy and
 * pushes it through the setter.
 */
using UnityEngine;

[AddComponentMenu("Tween/Renderer/Tween UV")]
public class TweenUV : Vector2PropertyTween
{
    [JLAutoBind(typeof(Renderer))]
    public Renderer targetRender;

    const string MainTextureSTPropertyName = "_MainTex_ST";

    private VectorMaterialPropertySetter m_MatPropertySetter;
    private Vector4 m_Value;

    private Vector2 m_UV;

    protected override void Awake()
    {
        if (targetRender == null)
        {
            targetRender = gameObject.GetComponent<Renderer>();
        }
        base.Awake();
    }

    protected override bool IsValid()
    {
        return targetRender != null;
    }

    protected override void OnInited()
    {
        m_MatPropertySetter = new VectorMaterialPropertySetter(targetRender, MainTextureSTPropertyName);
        m_Value = m_MatPropertySetter.GetProperty();
        // The getter returns this copy rather than rereading the material.
        m_UV = new Vector2(m_Value.z, m_Value.w);
        base.OnInited();
    }

    protected override Vector2 value
    {
        get
        {
            return m_UV;
        }
        set
        {
            m_UV = value;

            m_Value.z = m_UV.x;
            m_Value.w = m_UV.y;
            m_MatPropertySetter.UpdateProperty(m_Value);
        }
    }

    public override void SetTarget(GameObject target)
    {
        targetRender = target.GetComponent<Renderer>();
        m_MatPropertySetter.SetTarget(targetRender);
    }

    protected override void OnTweenFinished()
    {
        base.OnTweenFinished();
        // The null check covers a finish that arrives before OnInited has created the setter. The
        // setter's Restore runs only when revertWhenStop is on.
        if (revertWhenStop && m_MatPropertySetter != null)
        {
            m_MatPropertySetter.Restore();
        }
    }
}
