/*
 * Tweens a Renderer's material colour through a ColorMaterialPropertySetter that OnInited binds to
 * _EmissionColor or _TintColor, chosen by m_IsEmissionColor. The value property reads and writes
 * the colour directly through that setter, so it needs the setter to exist. SetTarget swaps the
 * renderer and retargets the setter once it exists. With revertWhenStop set, the material is
 * restored through the setter after the base finish.
 */
using UnityEngine;

[AddComponentMenu("Tween/Renderer/Tween Color")]
public class TweenColor : ColorPropertyTween
{
    [JLAutoBind(typeof(Renderer))]
    public Renderer render;
    public bool m_IsEmissionColor = false;
    private ColorMaterialPropertySetter m_MatPropertySetter;
    const string m_TintColorPropertyName = "_TintColor";
    const string m_EmissionColorPropertyName = "_EmissionColor";

    protected override void Awake()
    {
        if (render == null)
        {
            render = gameObject.GetComponent<Renderer>();
        }
        base.Awake();
    }

    protected override bool IsValid()
    {
        return render != null;
    }

    protected override void OnInited()
    {
        if(m_IsEmissionColor)
        {
            // The property is fixed when the setter is built. Toggling m_IsEmissionColor later
            // only takes effect after the tween is initialized again.
            m_MatPropertySetter = new ColorMaterialPropertySetter(render,  m_EmissionColorPropertyName);
        }
        else
        {
            m_MatPropertySetter = new ColorMaterialPropertySetter(render, m_TintColorPropertyName);
        }
        // The setter is created before base.OnInited because PropertyTween's OnInited may read
        // value to capture the origin.
        base.OnInited();
    }

    protected override Color value
    {
        get
        {
            return m_MatPropertySetter.GetProperty();
        }
        set
        {
            m_MatPropertySetter.UpdateProperty(value);
        }
    }
    
    public override void SetTarget(UnityEngine.GameObject target)
    {
        render = target.GetComponent<Renderer>();
        if (m_MatPropertySetter != null)
        {
            m_MatPropertySetter.SetTarget(render);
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
}
