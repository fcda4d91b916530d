/*
 * Runs a timed animation from 0 to duration seconds. Play or PlayReverse initializes the tween if
 * needed, sets the start time and direction, and enables the component. Update then waits out
 * delay and advances m_Time in PlayTick. PlayTick accumulates frame time and only steps once a
 * sample interval of 1/sampleFPS has passed. At the end it wraps (Loop), bounces (PingPong), or
 * clamps and finishes (Once). Each step calls the abstract UpdateCurrentValue. The enabled flag
 * follows playback, so Update stops running while paused or finished.
 */
using Effect;
using System;
using UnityEngine;

public abstract class TweenBase : AnimBase
{
    public enum TweenPlayStyle
    {
        Once,
        Loop,
        PingPong,
    }

    public TweenPlayStyle playStyle = TweenPlayStyle.Once;
    public bool playWhenStart = false;
    public bool fromCurrentValue = false;
    public bool offsetMode = false;
    public float duration = 1f;
    [ShowWithCondition("useCurveInterpolate", false)]
    public Interpolate.EaseType easeType = Interpolate.EaseType.Linear;
	public bool revertWhenPlay = true;
    public bool revertWhenStop = false;
    /// <summary>
    /// Set once the delay has elapsed for the current play. The first frame after the delay then
    /// applies the value and carries the delay overshoot into m_TimeAcc.
    /// </summary>
    private bool m_Played = false;
    [NonSerialized]
    protected bool m_IsInited = false;
    protected Interpolate.Function m_InterpolateFunc;
    protected float m_Time;
    protected bool m_Forward;
    /// <summary>
    /// Seconds between applied steps, equal to 1/sampleFPS. For example, sampleFPS 30 gives about
    /// 0.033 s, so at 60 frames per second the value changes roughly every other frame.
    /// </summary>
    private float m_SampleIntervals;
    private float m_TimeAcc;
    private float m_TimePastWhenDelay;

    protected abstract void UpdateCurrentValue();

    protected virtual void OnInited()
    {
    }
    
    protected virtual void OnReadyToPlay()
    {
    }

    protected virtual bool IsValid()
    {
        return true;
    }

    protected virtual void OnTweenFinished()
    {
        isPlaying = false;
        enabled = false;
        if(onFinished != null)
        {
            onFinished.Invoke();
        }
    }

    protected override void Awake()
    {
        base.Awake();
        // A component that neither auto-plays nor is already playing starts disabled, so Update
        // does not run until Play enables it.
        if (!playWhenStart && !isPlaying)
        {
            enabled = false;
        }
    }

    public override void Init()
    {
        // Returns early once initialized, so repeat calls are harmless. It also returns on an
        // invalid target and leaves m_IsInited false, so a later call retries.
        if(!CheckValid() || m_IsInited)
            return;
        m_InterpolateFunc = Interpolate.Ease(easeType);
        m_SampleIntervals = 1.0f / (float)sampleFPS;
        OnInited();
        m_IsInited = true;
    }

    /// <summary>
    /// This clears the init flag so the next Play rebuilds the ease function from easeType. The
    /// pEase argument is stored in easeType first.
    /// </summary>
    public void ChangeFunc(Effect.Interpolate.EaseType pEase)
    {
        easeType = pEase;
        m_IsInited = false;
    }

    protected override void Start()
    {
        base.Start();
        if (playWhenStart)
        {
            Play();
        }
    }

    void Update()
    {
        if (m_IsInited && isPlaying)
        {
            if (m_TimePastWhenDelay < delay)
            {
                m_TimePastWhenDelay += Time.deltaTime;
            }
            else
            {
                if (!m_Played)
                {
                    m_Played = true;
                    // Example: with delay 0.5, a frame that brings the wait to 0.52 starts
                    // m_TimeAcc at 0.02, and that overshoot counts toward the first step.
                    m_TimeAcc = m_TimePastWhenDelay - delay;
                    // Applies the value at m_Time before stepping. When delay is near zero,
                    // PrepareForPlay has already done this once.
                    UpdateCurrentValue();
                }
                PlayTick();
            }
        }
    }

    public override void Play(bool fromLastValue = false)
    {
        if (!CheckValid())
            return;
        if (!m_IsInited)
        {
            Init();
        }
        // With fromLastValue, m_Time stays where the last play, Sample or SetCurrentValue left it,
        // so playback continues instead of restarting.
        if(!fromLastValue)
        {
            m_Time = 0f;
        }
        m_Forward = true;
        PrepareForPlay();
    }

    public void PlayReverse(bool fromLastValue = false)
    {
        if (!CheckValid())
            return;
        if (!m_IsInited)
        {
            Init();
        }
        if (!fromLastValue)
        {
            m_Time = duration;
        }
        m_Forward = false;
        PrepareForPlay();
    }

    private void PrepareForPlay()
    {
        enabled = true;
        // OnReadyToPlay runs before isPlaying is set and before the first value is applied.
        // Subclasses can therefore capture or reset state that the first UpdateCurrentValue will
        // use.
        OnReadyToPlay();
        m_TimePastWhenDelay = 0f;
        isPlaying = true;
        m_Played = false;
        // With effectively no delay the start value is shown immediately instead of on the next
        // Update.
        if (delay < 0.0001f)
        {
            UpdateCurrentValue();
        }
    }

    public void Resume()
    {
        if (!CheckValid())
            return;
        isPlaying = true;
        enabled = true;
    }

    public void Pause()
    {
        if (!CheckValid())
            return;
        isPlaying = false;
        enabled = false;
    }

    public override void Stop(bool isPlayFinishEvent = false)
    {
        if (!CheckValid())
            return;
        if (!isPlayFinishEvent)
        {
            // Dropping onFinished suppresses the callback for this stop. It stays null afterwards,
            // so later natural finishes of this instance also skip it until it is set again.
            if (onFinished != null)
                onFinished = null;
        }
        OnTweenFinished();
    }

    public void SetCurrentValue(float time)
    {
        if(!m_IsInited)
        {
            Init();
        }
        if (!CheckValid())
            return;
        // Example: with duration 1, a time of 1.4 is clamped and applies the end value.
        m_Time = Mathf.Clamp(time, 0f, duration);
        UpdateCurrentValue();
    }

    public override float getDuration()
    {
        return delay + duration;
    }

    public override void Sample(float time)
    {
        if (time > getDuration() || time < 0)
            return;
        Init();
        // time is measured from the start of the delay. With delay 0.2 and duration 1, Sample(0.7)
        // applies m_Time 0.5.
        m_Time = time - delay;
        if (CheckValid())
        {
            UpdateCurrentValue();
        }
    }

    public override void SetDebugMode(bool debugMode)
    {
    }

    private bool CheckValid()
    {
        if(IsValid())
        {
            return true;
        }
        return false;
    }

    private void PlayTick()
    {
        m_TimeAcc += Time.deltaTime;
        // Steps only once enough time has built up, and each step advances by the whole
        // accumulated time. Values therefore update at most sampleFPS times per second.
        if (m_TimeAcc >= m_SampleIntervals)
        {
            if (m_Forward)
            {
                m_Time += m_TimeAcc;
                if (m_Time > duration)
                {
                    if (playStyle == TweenPlayStyle.Loop)
                    {
                        // Loop example: duration 1 and m_Time 1.1 wrap to 0.1.
                        m_Time -= duration;
                    }
                    else if (playStyle == TweenPlayStyle.PingPong)
                    {
                        // PingPong reflects the overshoot: m_Time 1.1 becomes 0.9, and the
                        // direction flips to reverse.
                        m_Time = duration - (m_Time - duration);
                        m_Forward = !m_Forward;
                    }
                    else
                    {
                        // Once clamps to the end, applies the final value, then finishes, which
                        // disables the component.
                        m_Time = duration;
                        UpdateCurrentValue();
                        OnTweenFinished();
                        return;
                    }
                }
            }
            else
            {
                m_Time -= m_TimeAcc;
                if (m_Time < 0f)
                {
                    if (playStyle == TweenPlayStyle.Loop)
                    {
                        m_Time += duration;
                    }
                    else if (playStyle == TweenPlayStyle.PingPong)
                    {
                        // Reflects off zero: -0.1 becomes 0.1, and the tween moves forward again.
                        m_Time = -m_Time;
                        m_Forward = !m_Forward;
                    }
                    else
                    {
                        m_Time = 0f;
                        UpdateCurrentValue();
                        OnTweenFinished();
                        return;
                    }
                }
            }
            m_TimeAcc = 0f;
            UpdateCurrentValue();
        }
    }
}
