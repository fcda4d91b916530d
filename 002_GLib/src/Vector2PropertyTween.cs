/*
 * Supplies Vector2 math for PropertyTween. Distance is tweenValue minus startValue; for example,
 * start (0,0) and end (10,4) give (10,4). Easing passes start, distance, elapsed time and duration
 * to Interpolate.Ease.
 */
using Effect;
using UnityEngine;

public abstract class Vector2PropertyTween : PropertyTween<Vector2>
{
    protected override Vector2 GetDistance()
    {
        return tweenValue - startValue;
    }

    protected override Vector2 GetCurrentPropertyValue()
    {
        return Interpolate.Ease(
        m_InterpolateFunc,
            startValue,
            m_Distance,
            m_Time,
            duration
        );
    }
}
