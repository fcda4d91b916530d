/*
 * Float tween that picks its sampling method once, in OnInited. It uses either the inherited
 * interpolation function over elapsed time, or interpolateCurve evaluated at the normalized time
 * and scaled by the distance. Changing useCurveInterpolate after init has no effect until OnInited
 * runs again.
 */
using UnityEngine;

public abstract class FloatPropertyTween : PropertyTween<float>
{
    public bool useCurveInterpolate = false;
    [ShowWithCondition("useCurveInterpolate",true)]
    public AnimationCurve interpolateCurve;

    public ParticleSystem.MinMaxCurve test;

    System.Func<float> m_GetCurrentPropertyValueFunc;

    protected override void OnInited()
    {
        if (useCurveInterpolate)
        {
            m_GetCurrentPropertyValueFunc = GetCurrentPropertyValueByCurveInterpolate;
        }
        else
        {
            m_GetCurrentPropertyValueFunc = GetCurrentPropertyValueByNormalInterpolate;
        }
        base.OnInited();
    }


    protected override float GetDistance()
    {
        return tweenValue - startValue;
    }

    protected override float GetCurrentPropertyValue()
    {
        return m_GetCurrentPropertyValueFunc();
    }

    float GetCurrentPropertyValueByNormalInterpolate()
    {
        return m_InterpolateFunc(startValue, m_Distance, m_Time, duration);
    }

    float GetCurrentPropertyValueByCurveInterpolate()
    {
        // Example: with startValue 2, m_Distance 4 and a curve value of 0.25 at half the duration,
        // the result is 2 + 0.25 × 4 = 3.
        return startValue + interpolateCurve.Evaluate(m_Time / duration) * m_Distance;
    }
}
