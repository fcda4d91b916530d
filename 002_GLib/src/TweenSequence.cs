/*
 * Runs groups of tweens one after another. Each node starts its tweens together after its own
 * delay and lasts that delay plus its longest Once-style tween. Append starts a node, Join adds to
 * the last node, and AppendInterval adds delay to the next appended node. Update drives PlayTick,
 * which times the current node with Time.deltaTime. PlayTick starts a node's tweens once the delay
 * passes and moves on once delay plus duration passes. At the end it wraps when loop is set;
 * otherwise it raises onFinished and disables the component.
 */
using System.Collections;
using System.Collections.Generic;
using Effect;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[AddComponentMenu("Effect/Tween Sequence")]
public class TweenSequence : MonoBehaviour, IEffectPlayer
{
    public bool playWhenStart = true;
    public bool loop = false;

    /// <summary>
    /// This is the play order. PlayTick indexes the current node directly, so the list must not be
    /// empty while playing.
    /// </summary>
    public List<SequeueNode> nodes = new List<SequeueNode>();

    [System.NonSerialized]
    public bool isPlaying = false;

    public UnityEvent onFinished;

    /// <summary>
    /// This delay waits to be given to the next node Append creates, and Append resets it to 0.
    /// </summary>
    [System.NonSerialized]
    public float lastDelay = 0;

    private float m_Duration;

    private void Start()
    {
        if (playWhenStart)
        {
            Play();
        }
    }

    /// <summary>
    /// Once the sequence finishes the component is disabled, so Unity stops calling this until Play
    /// sets enabled again.
    /// </summary>
    private void Update()
    {
        if (isPlaying)
            PlayTick();
    }

    public void Append(TweenBase tween)
    {
        // Example: AppendInterval(0.5), then AppendInterval(0.25), then Append(t) gives a node
        // with delay 0.75, and the next Append starts from 0 again.
        SequeueNode node = new SequeueNode();
        node.AddTween(tween);
        node.delay = lastDelay;
        nodes.Add(node);
        lastDelay = 0;
    }

    public void AppendInterval(float interval)
    {
        lastDelay += interval;
    }

    public void Join(TweenBase tween)
    {
        // A pending lastDelay is not used when joining; it waits for the next Append.
        if (nodes.Count > 0)
        {
            nodes[nodes.Count - 1].AddTween(tween);
        }
        else
        {
            Append(tween);
        }
    }

    /// <summary>
    /// A node's duration counts only Once-style tweens. A node holding only other tweens lasts just
    /// its delay in PlayTick.
    /// </summary>
    [System.Serializable]
    public class SequeueNode
    {
        public float delay;

        public float duration;

        [SerializeField]
        public List<TweenBase> tweens;


        public SequeueNode()
        {
            tweens = new List<TweenBase>();
        }

        public void AddTween(TweenBase tween)
        {
            tweens.Add(tween);
            if (tween.playStyle == TweenBase.TweenPlayStyle.Once)
            {
                duration = Mathf.Max(duration, tween.getDuration());
            }
        }

        public void Play()
        {
            for (int i = 0; i < tweens.Count; i++)
            {
                tweens[i].Play(false);
            }
        }

        public void Stop()
        {
            for (int i = 0; i < tweens.Count; i++)
            {
                tweens[i].Stop(false);
            }
        }

        /// <summary>
        /// Stops only tweens whose playStyle is not Once, leaving Once tweens running.
        /// </summary>
        public void StopUnTimeLimitedTweens()
        {
            for (int i = 0; i < tweens.Count; i++)
            {
                if (tweens[i].playStyle != TweenBase.TweenPlayStyle.Once)
                    tweens[i].Stop(false);
            }
        }

        public void UpdateDuration()
        {
            // The duration is recomputed from zero, so a shorter tween or a removed one lowers the
            // result. AddTween, by contrast, can only raise it.
            duration = 0;
            for (int i = 0; i < tweens.Count; i++)
            {
                if (tweens[i].playStyle == TweenBase.TweenPlayStyle.Once)
                {
                    duration = Mathf.Max(duration, tweens[i].getDuration());
                }
            }
        }

        public void Sample(float time)
        {
            for (int i = 0; i < tweens.Count; i++)
            {
                // Time is taken on the sequence's timeline. At time 2 with delay 0.5 each tween
                // samples 1.5, and times before the delay give negative values.
                tweens[i].Sample(time - delay);
            }
        }

        public void SetDebugMode(bool debugMode)
        {
            for (int i = 0; i < tweens.Count; i++)
            {
                tweens[i].SetDebugMode(debugMode);
            }
        }
    }

    public float speedTime { get; set; }

    public void Init()
    {
        // Calls Init on every tween of every node, node by node in list order.
        for (int i = 0; i < nodes.Count; ++i)
        {
            for (int j = 0; j < nodes[i].tweens.Count; ++j)
            {
                nodes[i].tweens[j].Init();
            }
        }
    }

    /// <summary>
    /// These three fields hold the position in the node list, the time since the current node
    /// began, and whether its tweens have been started.
    /// </summary>
    private int m_CurrentPlayNodeIndex = 0;
    private float m_CurrentNodePastTime;

    private bool m_IsCurrentNodeTweenPlaying = false;

    private void PlayTick()
    {
        // This check runs before deltaTime is added. With delay 0.5 and duration 1, tweens start
        // on the first tick where past time exceeds 0.5, and the node ends on the first tick past
        // 1.5. With delay 0 they still wait one tick, since 0 is not greater than 0.
        if (m_CurrentNodePastTime > nodes[m_CurrentPlayNodeIndex].delay + nodes[m_CurrentPlayNodeIndex].duration)
        {
            m_CurrentPlayNodeIndex++;
            // The timer resets to 0, but the deltaTime added at the end of this tick still counts
            // toward the next node.
            m_CurrentNodePastTime = 0;
            if (m_CurrentPlayNodeIndex >= nodes.Count)
            {
                m_CurrentPlayNodeIndex = 0;
                // With loop set, play wraps to node 0 and continues, and onFinished is never
                // raised.
                if(!loop)
                {
                    if (onFinished != null)
                    {
                        onFinished.Invoke();
                    }
                    isPlaying = false;
                    // Disabling stops Update, so a later Play must re-enable the component.
                    enabled = false;
                }
            }
            m_IsCurrentNodeTweenPlaying = false;
        }
        else if (m_IsCurrentNodeTweenPlaying == false
            && m_CurrentNodePastTime > nodes[m_CurrentPlayNodeIndex].delay)
        {
            nodes[m_CurrentPlayNodeIndex].Play();
            m_IsCurrentNodeTweenPlaying = true;
        }
        m_CurrentNodePastTime += Time.deltaTime;
    }

    private IEnumerator PlayTask()
    {
        // Coroutine form of the same walk using WaitForSeconds. A node with zero duration has its
        // delay waited but is never played. Each played node is stopped after its duration. With
        // loop set it repeats and never reaches onFinished.
        do for (int i = 0; i < nodes.Count; ++i)
            {
                if (nodes[i].delay > 0)
                {
                    yield return new WaitForSeconds(nodes[i].delay);
                }
                if (nodes[i].duration > 0)
                {
                    m_CurrentPlayNodeIndex = i;
                    nodes[i].Play();
                    yield return new WaitForSeconds(nodes[i].duration);
                    nodes[i].Stop();
                }
            }
        while (loop);
        m_CurrentPlayNodeIndex = -1;
        if (onFinished != null)
        {
            onFinished.Invoke();
        }
    }


    /// <summary>
    /// Restarts from the first node. It also clears m_IsCurrentNodeTweenPlaying, so the first node
    /// starts again.
    /// </summary>
    public void Play()
    {
        // enabled is set again because finishing or Stop turns the component off.
        enabled = true;
        isPlaying = true;
        m_CurrentNodePastTime = 0;
        m_CurrentPlayNodeIndex = 0;
        m_IsCurrentNodeTweenPlaying = false;
    }

    public void Stop()
    {
        isPlaying = false;
        enabled = false;
        // Only a node whose tweens PlayTick has started is stopped; tweens of earlier nodes are
        // left as they are.
        if (m_IsCurrentNodeTweenPlaying)
        {
            nodes[m_CurrentPlayNodeIndex].Stop();
            m_IsCurrentNodeTweenPlaying = false;
        }
    }
}
