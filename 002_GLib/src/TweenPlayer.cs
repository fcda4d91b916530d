/*
 * Plays a group of TweenBase components together and reports one finish through the onFinished
 * UnityEvent. PlayImpl chooses a direction: forward, reverse, or for Toggle alternating on each
 * fresh start. It then calls Play or PlayReverse on every valid tween and, when timeLimit is on,
 * schedules OnPlayFinished after m_Duration with Invoke. In loop mode, Play instead repeats
 * PlayImpl every dureation seconds through InvokeRepeating and turns timeLimit off. Group
 * operations go through ExcuteActionForAllTweens, which skips null tweens and ones whose hideFlags
 * are HideInInspector.
 */
using GLib;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;


[AddComponentMenu("Effect/Tween")]
public class TweenPlayer : MonoBehaviour, IEffectPlayer
{
    public enum PlayDirection
    {
        Forward,
        Reverse,
        Toggle,
    }

    public PlayDirection playDirection = PlayDirection.Forward;
    public bool playWhenStart = false;
    public bool loop = false;
    [ShowWithCondition("loop", true)]
    public float dureation = 1f;
    [ShowWithCondition("loop", false)]
    public bool timeLimit = true;
    [ShowWithCondition("loop", false)]
    public bool stopWhenTimeLimitTweensEnd = false;
    public bool restartIfAlreadyPlaying = true;
    public bool autoFindTween = true;
    [JLAutoBind(typeof(UnityEngine.GameObject))]
    public GameObject target;
    [ShowWithCondition("autoFindTween", false)]
    public TweenBase[] tweens;
    [ShowWithCondition("autoFindTween", true)]
    public bool includeChildren = true;
    public UnityEvent onFinished;
    [UnityEngine.Serialization.FormerlySerializedAs("tweenPlayerID")]
    public int groupID;
    /// <summary>
    /// The last direction used. It starts false, so the first Toggle play flips it and runs
    /// forward.
    /// </summary>
    private bool m_CurPlayDirectionIsForward = false;
    [SerializeField]
    private float m_Duration = 0f;

    public bool isPlaying
    {
        get;
        private set;
    }
    
    void Start()
    {
        if(playWhenStart)
        {
            Play();
        }
    }

    public void Play()
    {
        if (loop)
        {
            if(isPlaying && !restartIfAlreadyPlaying)
            {
                return;
            }
            CancelInvoke();
            // Loop mode forces both flags off. PlayImpl then schedules no finish, and StopTween
            // cancels the repeat through its loop condition.
            stopWhenTimeLimitTweensEnd = false;
            timeLimit = false;
            // The first tick runs immediately. PlayLoopTick clears isPlaying, so each tick counts
            // as a fresh start and Toggle flips direction each time.
            InvokeRepeating("PlayLoopTick", 0f, dureation);
        }
        else
        {
            PlayImpl();
        }
    }

    public void Stop()
    {
        StopTween();
        // Stop still fires onFinished, while Cancel stops the same way without it. Each tween's
        // own finish callback is dropped either way, because StopTween calls tween.Stop() with its
        // default false.
        OnPlayFinished();
    }

    /// <summary>
    /// 设置播放速度
    /// </summary>
    public float speedTime
    {
        get;
        set;
    }

    /// <summary>
    /// 设置播放片段
    /// </summary>
    /// <param name="time"></param>
    public void SetCurrentValue(float time)
    {
        ExcuteActionForAllTweens((TweenBase tween) =>
        {
            tween.SetCurrentValue(time);
        });
    }

    /// <summary>
    /// 取消播放特效
    /// </summary>
    public void Cancel()
    {
        StopTween();
        isPlaying = false;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        for(int i = 0; i < tweens.Length; i++)
        {
            // Each tween's Init also returns early if the tween is already initialized or invalid.
            if(ValidCheck(tweens[i]))
                tweens[i].Init();
        }
    }

    /// <summary>
    /// 获取特效时间
    /// </summary>
    public float getDuration()
    {
        for(int i = 0; i < tweens.Length; i++)
        {
            if(ValidCheck(tweens[i]))
            {
                if (tweens[i].playStyle == TweenBase.TweenPlayStyle.Once)
                {
                    // Loop and PingPong tweens only end when stopped, so only Once tweens count.
                    // Example: Once tweens lasting 0.2+1 and 1.5 give 1.5, but a larger earlier
                    // m_Duration is kept.
                    m_Duration = Mathf.Max(m_Duration, tweens[i].getDuration());
                }
            }
        }
        return m_Duration;
    }

    public void SetDuration(float duration)
    {
        m_Duration = duration;
    }

    /// <summary>
    /// 拖动特效，播放片段
    /// </summary>
    /// <param name="time"></param>
    public void Sample(float time)
    {
        ExcuteActionForAllTweens((TweenBase tween) =>
        {
            tween.Sample(time);
        });
    }

    /// <summary>
    /// 设置debugMode
    /// </summary>
    public void SetDebugMode(bool debugMode)
    {
        ExcuteActionForAllTweens((TweenBase tween) =>
        {
            tween.SetDebugMode(debugMode);
        });
    }

    private void PlayLoopTick()
    {
        isPlaying = false;
        PlayImpl();
    }

    private void PlayImpl()
    {
        if (isPlaying)
        {
            // If the player is already running, restartIfAlreadyPlaying replays the tweens in the
            // same direction, and Toggle does not flip. The tweens are stopped first if
            // stopWhenTimeLimitTweensEnd is set. Without restartIfAlreadyPlaying the call is
            // ignored.
            if (restartIfAlreadyPlaying)
            {
                if(stopWhenTimeLimitTweensEnd)
                {
                    StopTween();
                }
            }
            else
            {
                return;
            }
        }
        else
        {
            if(playDirection == PlayDirection.Toggle)
            {
                m_CurPlayDirectionIsForward = !m_CurPlayDirectionIsForward;
            }
            else
            {
                m_CurPlayDirectionIsForward = playDirection == PlayDirection.Forward;
            }
        }
        if(m_CurPlayDirectionIsForward)
        {
            ExcuteActionForAllTweens((TweenBase tween) =>
            {
                tween.Play(false);
            });
        }
        else
        {
            ExcuteActionForAllTweens((TweenBase tween) =>
            {
                tween.PlayReverse(false);
            });
        }
        isPlaying = true;
        if (timeLimit)
        {
            // Cancelling first means a restart pushes the finish back to a full m_Duration from
            // now.
            CancelInvoke("OnPlayFinished");
            Invoke("OnPlayFinished", m_Duration);
        }
    }

    private void StopTween()
    {
        // All pending invokes on this component are cancelled when looping, when timeLimit is on,
        // or when stopWhenTimeLimitTweensEnd is set. Only a player that neither loops nor uses
        // timeLimit, and does not have that flag, keeps them.
        if(!(!loop && !timeLimit) || stopWhenTimeLimitTweensEnd)
        {
            CancelInvoke();
        }
        ExcuteActionForAllTweens((TweenBase tween) =>
        {
            tween.Stop();
        });
    }

    private void OnPlayFinished()
    {
        isPlaying = false;
        if(onFinished != null)
        {
            onFinished.Invoke();
        }
    }
    private bool ValidCheck(TweenBase tween)
    {
        // Only hideFlags exactly equal to HideInInspector exclude a tween. Combined flags still
        // count as valid.
        if(tween != null && !(tween.hideFlags == HideFlags.HideInInspector))
        {
            return true;
        }
        return false;
    }

    private void ExcuteActionForAllTweens(Action<TweenBase> action)
    {
        if(tweens != null && tweens.Length > 0)
        {
            for(int i = 0; i < tweens.Length; i++)
            {
                if(ValidCheck(tweens[i]))
                    action(tweens[i]);
            }
        }
    }

    public void AppendTweenArray(List<TweenBase> newTweens)
    {
        if (newTweens == null)
            return;

        int addCount = newTweens.Count;
        if (addCount <= 0)
            return;

        // tweens must already be non-null here. New entries go after the existing ones, and null
        // entries are filtered only later, by ExcuteActionForAllTweens.
        int index = tweens.Length;
        Array.Resize<TweenBase>(ref tweens, index + addCount);
        for (int i = 0; i < addCount; ++i)
        {
            tweens[index + i] = newTweens[i];
        }
    }
}
