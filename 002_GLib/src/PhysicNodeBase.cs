/*
 * Base for timed physics actions on an object that has a Vehicle. Each node registers with the
 * Vehicle on Awake, gets the rigidbody through Attach and is started by Play. After Play,
 * FixedUpdate counts wait time until startTime plus the Play delay and then calls OnBegin. It then
 * counts play time and calls OnEnd once duration is reached. An ended node stays idle until Reset
 * and another Play.
 */
using UnityEngine;

[RequireComponent(typeof(Vehicle))]
public class PhysicNodeBase : MonoBehaviour
{

    public static readonly string HEADNODE = "HEADNODE";
    public static readonly string TAILNODE = "TAILNODE";

    public string eventTag;

    public PhysicProperty property = new PhysicProperty();


    public float startTime = 1.0f;

    /// <summary>
    /// With a negative duration, CheckEnd never ends the node.
    /// </summary>
    public float duration = -1.0f;

    private float m_fWaitTime = 0.0f;
    protected float m_fDelayTime = 0.0f;
    protected float m_fPlayTime { get; private set; }


    protected bool m_bAwake = false;

    protected bool m_bIsPlay = false;

    protected bool m_bIsEnd = false;

    protected Rigidbody m_rig = null;


    /// <summary>
    /// Unity also calls Reset when the component is first added or reset in the Inspector. It does
    /// not clear m_bAwake.
    /// </summary>
    public virtual void Reset()
    {
        m_fWaitTime = 0;
        m_fPlayTime = 0;

        m_bIsPlay = false;
        m_bIsEnd = false;
    }


    public virtual void FixedUpdate()
    {
        if (!m_bAwake)
            return;

        if (m_bIsEnd)
            return;

        float delta_time = Time.fixedDeltaTime;

        if (CheckBegin(delta_time))
            CheckEnd(delta_time);
    }

    private bool CheckBegin(float deltaTime)
    {
        if (m_bIsPlay)
            return true;

        m_fWaitTime += deltaTime;

        // Example: with startTime 1, a Play delay of 0.5 and a 0.02 s step, OnBegin fires on the
        // first step where the waited time reaches 1.5, about the 75th step.
        if (m_fWaitTime >= (startTime + m_fDelayTime))
        {
            m_bIsPlay = true;
            m_fPlayTime = 0.0f;
            OnBegin();
            return true;
        }

        return false;
    }

    private bool CheckEnd(float deltaTime)
    {
        if (duration < 0)
            return false;


        // Checked before adding time, so with duration 0 the node ends on the step it begins.
        if (m_fPlayTime >= duration)
        {
            m_bIsPlay = false;
            m_bIsEnd = true;
            // m_bAwake is cleared as well as m_bIsEnd being set. A later Play alone cannot restart
            // the node, because m_bIsEnd must first be cleared by Reset.
            m_bAwake = false;
            OnEnd();
            return true;
        }

        // add play time 
        if (m_bIsPlay)
        {
            m_fPlayTime += deltaTime;
        }

        return false;
    }

    protected virtual void OnBegin()
    {
    }

    protected virtual void OnEnd()
    {
    }

    protected virtual void Awake()
    {
        Vehicle veh = GetComponent<Vehicle>();
        veh.AddNode(this);
    }

    protected virtual void OnDestroy()
    {
        Vehicle veh = GetComponent<Vehicle>();
        veh.RemoveNode(this);
    }

    //*******************************
    // here need vehicle master to 
    // set force to the motherRig
    public void Attach(Rigidbody rig)
    {
        m_rig = rig;
    }


    public virtual void Play(System.Object data = null, float delayPlayTime = 0)
    {
        // The delay adds to startTime. Wait time is not reset here, so a node that is already
        // counting keeps its progress.
        m_fDelayTime = delayPlayTime;
        m_bAwake = true;
    }


    public virtual void Stop()
    {
    }


}
