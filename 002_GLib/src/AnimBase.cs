/*
 * Defines the shared contract for animation components. Subclasses supply Init, Play, Stop,
 * Sample, duration and debug mode, and the base holds the playing flag, start delay, sample rate
 * and a finished event. Callers subscribe through AddOnFinishedListener.
 */
using UnityEngine.Events;
using UnityEngine;


/// <summary>
/// 动画抽象实现
/// </summary>
public abstract class AnimBase : MonoBehaviour
{

    public bool isPlaying { get; protected set; }

    /// <summary>
    /// 动画结束回调
    /// </summary>
    public UnityEvent onFinished;


    public float delay = 0.00f;
    public int sampleFPS = 30;

    public void AddOnFinishedListener(UnityAction callBack)
    {
        if (callBack != null)
        {
            if (onFinished == null)
            {
                onFinished = new UnityEvent();
            }

            // Runtime listeners added earlier are dropped, so each call replaces the previous
            // callback instead of adding another; a null callback leaves the event untouched.
            onFinished.RemoveAllListeners();
            onFinished.AddListener(callBack);
        }
    }


    public abstract void Init();


    /// <summary>
    /// 播放动画
    /// </summary>
    public abstract void Play(bool fromLastValue = false);

    /// <summary>
    /// 停止动画
    /// </summary>
    /// <param name="isPlayFinishEvent">是否触发动画结束回调</param>
    public abstract void Stop(bool isPlayFinishEvent = false);

    public abstract float getDuration();


    public abstract void Sample(float time);


    public abstract void SetDebugMode(bool debugMode);


    protected virtual void Awake()
    {

    }

    protected virtual void Start()
    {
    }


}
