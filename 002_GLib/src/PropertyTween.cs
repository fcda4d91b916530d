/*
 * Generic base for tweens that drive one value of type T on a target, built on TweenBase's timing
 * loop. The static Tween, TweenTo and TweenOffset helpers reuse or add a component of the
 * requested type on a GameObject, set its fields and start it. Init calls OnInited, which captures
 * the value to restore later and computes m_Distance. Each forward play can then reset the value
 * and re-read the start. Every applied step goes through UpdateCurrentValue, which writes
 * GetCurrentPropertyValue into the abstract value property. In offset mode m_Distance is
 * tweenValue itself; otherwise it is whatever GetDistance returns.
 */
using UnityEngine;
using UnityEngine.Events;
using GLib;
using Effect;

public abstract class PropertyTween<T> : TweenBase, ITargetChangeAble
{

    [ShowWithCondition("fromCurrentValue", false)]
    public T startValue;
    [UnityEngine.Serialization.FormerlySerializedAs("endValue")]
	[ConditionDescribe("offsetMode", "Offset Value", "EndValue")]
    public T tweenValue;
    [ShowWithCondition("customDefaultValue", true)]
    public T defaultValue;

    /// <summary>
    /// Span that subclasses use when computing the current value. UpdateDistance refreshes it on
    /// init, on Restore, and when a forward play starts from the current value.
    /// </summary>
    protected T m_Distance;
    public bool customDefaultValue = false;
    /// <summary>
    /// Captured once in OnInited, either defaultValue or the live value. It is written back by
    /// revertWhenPlay on forward plays and by revertWhenStop on finish.
    /// </summary>
    private T m_OriginValue;
    public abstract void SetTarget(GameObject target);
    protected abstract T value
    {
        get;
        set;
    }
    protected abstract T GetDistance();
    protected abstract T GetCurrentPropertyValue();

    public static PropertyTween<T> Tween<TTween>(GameObject target, T startValue, T endValue, float duration = 0.5f, float delay = 0f, UnityAction onFinished = null, Interpolate.EaseType easeType = Interpolate.EaseType.Linear) where TTween : PropertyTween<T>
    {
        PropertyTween<T> tween = GetOrCreateTween<TTween>(target);
        tween.startValue = startValue;
        tween.tweenValue = endValue;
        tween.duration = duration;
        tween.delay = delay;
        tween.fromCurrentValue = false;
        tween.offsetMode = false;
        tween.easeType = easeType;
        tween.AddOnFinishedListener(onFinished);
        // startValue was set explicitly with fromCurrentValue off, so m_Distance must be
        // recomputed from the new start and end. Before the first init Restore does nothing, and
        // OnInited computes it instead.
        tween.Restore();
        tween.Play();
        return tween;
    }

    public static void TweenTo<TTween>(GameObject target, T endValue, float duration = 0.5f, float delay = 0f, UnityAction onFinished = null, Interpolate.EaseType easeType = Interpolate.EaseType.Linear) where TTween : PropertyTween<T>
    {
        PropertyTween<T> tween = GetOrCreateTween<TTween>(target);
        tween.tweenValue = endValue;
        tween.duration = duration;
        tween.delay = delay;
        // No Restore is needed here: with fromCurrentValue set, a forward play reads startValue
        // from the live value and recomputes m_Distance.
        tween.fromCurrentValue = true;
        tween.offsetMode = false;
        tween.easeType = easeType;
        tween.AddOnFinishedListener(onFinished);
        tween.Play();
    }

    public static void TweenOffset<TTween>(GameObject target, T offsetValue, float duration = 0.5f, float delay = 0f, UnityAction onFinished = null, Interpolate.EaseType easeType = Interpolate.EaseType.Linear) where TTween : PropertyTween<T>
    {
        PropertyTween<T> tween = GetOrCreateTween<TTween>(target);
        tween.tweenValue = offsetValue;
        tween.duration = duration;
        tween.delay = delay;
        tween.fromCurrentValue = true;
        // With offsetMode on, UpdateDistance takes tweenValue itself as m_Distance and does not
        // call GetDistance.
        tween.offsetMode = true;
        tween.easeType = easeType;
        tween.AddOnFinishedListener(onFinished);
        tween.Play();
    }

    public void Restore()
    {
        if(m_IsInited)
        {
            UpdateDistance();
        }
    }

    protected override void UpdateCurrentValue()
    {
        value = GetCurrentPropertyValue();
    }

    protected override void OnInited()
    {
        // With customDefaultValue false this reads the live value at first init. Init only reaches
        // here once the target is valid.
        m_OriginValue = customDefaultValue ? defaultValue : value;
        UpdateDistance();
        base.OnInited();
    }

    protected override void OnReadyToPlay()
    {
        // Only forward plays re-capture the start. PlayReverse keeps the previous startValue and
        // m_Distance.
        if (m_Forward)
        {
            FromCurrentCheck();
        }
        base.OnReadyToPlay();
    }

    protected override void OnTweenFinished()
    {
        if (revertWhenStop)
        {
            // The origin is written before the base method runs, so by the time the finish
            // callback fires the value is already reverted.
            value = m_OriginValue;
        }
        base.OnTweenFinished();
    }

    /// <summary>
    /// Reuses the TTween component already on the target if there is one, so repeated helper calls
    /// drive the same instance.
    /// </summary>
    private static TTween GetOrCreateTween<TTween>(GameObject target) where TTween : PropertyTween<T>
    {
        TTween tween = target.GetComponent<TTween>();
        if (tween == null)
        {
            tween = target.AddComponent<TTween>();
        }
        return tween;
    }

    private void FromCurrentCheck()
    {
        // revertWhenPlay is applied before fromCurrentValue. With both set, the start is taken
        // from m_OriginValue rather than from where the last play left off.
        if (revertWhenPlay)
        {
            value = m_OriginValue;
        }
        if (fromCurrentValue)
        {
            startValue = value;
            UpdateDistance();
        }
    }

    private void UpdateDistance()
    {
        if (offsetMode)
        {
            m_Distance = tweenValue;
        }
        else
        {
            m_Distance = GetDistance();
        }
    }

    public void ResetToStartValue()
    {
        value = startValue;
    }
}
