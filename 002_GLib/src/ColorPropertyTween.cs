/*
 * Tweens a Color from startValue toward tweenValue. The distance is their per-channel difference,
 * and each sample is eased through Effect.Interpolate from the elapsed time and duration.
 */
using UnityEngine;

/// <summary>
/// UnityEngine.Color类型的属性变换器
/// </summary>
public abstract class ColorPropertyTween : PropertyTween<Color>
{
    protected override Color GetDistance()
    {
        return tweenValue - startValue;
    }

    protected override Color GetCurrentPropertyValue()
    {
        return Effect.Interpolate.Ease(m_InterpolateFunc, startValue, m_Distance, m_Time, duration);
    }
}
