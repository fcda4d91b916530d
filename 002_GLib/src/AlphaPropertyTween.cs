/*
 * Tweens only the alpha of a color. The color is read once at init, and each write puts the new
 * alpha into that cached copy and pushes the whole color through SetColor.
 */
using UnityEngine;

public abstract class AlphaPropertyTween : FloatPropertyTween
{
    private Color m_Color;
    protected override void OnInited()
    {
        m_Color = GetOriginColor();
        base.OnInited();
    }

    protected abstract Color GetOriginColor();
    protected override float value
    {
        get
        {
            return m_Color.a;
        }
        set
        {
            m_Color.a = value;
            SetColor(m_Color);
        }
    }

    protected abstract void SetColor(Color color);
}
