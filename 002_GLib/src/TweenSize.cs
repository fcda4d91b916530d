/*
 * Tweens a uniform multiplier on the local scale captured in OnInited. For example, a value of 2
 * on an original scale (1, 0.5, 1) gives (2, 1, 2). The getter returns the stored multiplier, not
 * the transform.
 */
using UnityEngine;

[AddComponentMenu("Tween/Common/Tween Size")]
public class TweenSize : TransformPropertyPartTween
{
    protected override float value
    {
        get { return m_Size; }
        set
        {
            m_Size = value;
            target.localScale = m_OriginScale * m_Size;
        }
    }

    private float m_Size = 1;

    private Vector3 m_OriginScale;

    protected override void OnInited()
    {
        // Resetting to 1 makes the captured scale the multiplier's baseline.
        m_Size = 1;
        m_OriginScale = target.localScale;
        base.OnInited();
    }

    protected override void OnReadyToPlay()
    {
        base.OnReadyToPlay();
    }
}
