/*
 * Supplies Vector3 math for PropertyTween. Distance is tweenValue minus startValue; for example,
 * start (1,0,0) and end (3,2,0) give (2,2,0). Easing passes start, distance, elapsed time and
 * duration to Interpolate.Ease.
 */
using Effect;
using UnityEngine;

public abstract class Vector3PropertyTween : PropertyTween<Vector3>
{
    protected override Vector3 GetDistance()
    {
        return tweenValue - startValue;
    }

    protected override Vector3 GetCurrentPropertyValue()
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
