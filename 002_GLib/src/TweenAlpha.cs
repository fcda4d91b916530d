/*
 * Tweens the alpha of a Renderer's material colour through a ColorMaterialPropertySetter. OnInited
 * builds the setter on either the _Color or the _TintColor property, depending on m_IsRenderColor.
 * Colour reads and writes go through GetOriginColor and SetColor, and both use that setter.
 * SetTarget swaps the renderer and retargets the setter once it exists.
 */
using UnityEngine;

[AddComponentMenu("Tween/Renderer/Tween Alpha")]
public class TweenAlpha : AlphaPropertyTween
{
    [JLAutoBind(typeof(Renderer))]
    public Renderer render;
    public bool m_IsRenderColor = false;
    private ColorMaterialPropertySetter m_MatPropertySetter;
    const string m_TintColorPropertyName = "_TintColor";
    const string m_RenderColorPropertyName = "_Color";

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
        // The property choice is fixed when the setter is built here. Changing m_IsRenderColor
        // afterwards has no effect until the tween is initialized again, for example after
        // ChangeFunc.
        if(m_IsRenderColor)
        {
            m_MatPropertySetter = new ColorMaterialPropertySetter(render, m_RenderColorPropertyName);
        }
        else
        {
            m_MatPropertySetter = new ColorMaterialPropertySetter(render, m_TintColorPropertyName);
        }
        base.OnInited();
    }

    protected override Color GetOriginColor()
    {
        return m_MatPropertySetter.GetProperty();
    }

    protected override void SetColor(Color color)
    {
        m_MatPropertySetter.UpdateProperty(color);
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
        // Restores the material after the base finish has run. The setter is still null if Stop
        // arrives before the first init, because Stop does not call Init.
        if(revertWhenStop && m_MatPropertySetter != null)
        {
	        m_MatPropertySetter.Restore();
        }
    }
}
