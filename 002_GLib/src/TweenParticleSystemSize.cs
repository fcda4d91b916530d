/*
 * Scales a ParticleSystem's start size and start speed together by one factor. value is the factor
 * itself and is reset to 1 in OnInited. Each write multiplies the base size and speed captured at
 * init or on SetTarget. A value of 2 therefore doubles both relative to those bases, and repeated
 * writes do not compound.
 */
using UnityEngine;

[AddComponentMenu("Tween/Common/Tween Size (PartcileSystem)")]
public class TweenParticleSystemSize : FloatPropertyTween
{
    [JLAutoBind(typeof(ParticleSystem))]
    public ParticleSystem targetParticleSystem;
    
    private float m_Size = 1f;

    private float m_OriginStartSize;
    private float m_OriginStartSpeed;
 
    protected override void Awake()
    {
        if (targetParticleSystem == null)
            targetParticleSystem = gameObject.GetComponent<ParticleSystem>();
        base.Awake();
    }

    protected override bool IsValid()
    {
        return targetParticleSystem != null;
    }

    protected override void OnInited()         
    {
        // Resetting the factor to 1 means the origin captured by the base init is 1, which maps
        // back to the unscaled bases.
        m_Size = 1f;
        if (targetParticleSystem != null)
        {
            m_OriginStartSize = targetParticleSystem.startSize;
            m_OriginStartSpeed = targetParticleSystem.startSpeed;
        }
        base.OnInited();
    }

    protected override float value
    {
        get
        {
            return m_Size;
        }
        set
        {
            m_Size = value;
            targetParticleSystem.startSize = m_OriginStartSize * m_Size;
            targetParticleSystem.startSpeed = m_OriginStartSpeed * m_Size;
        }
    }

    public override void SetTarget(GameObject target)
    {
        targetParticleSystem = target.GetComponent<ParticleSystem>();
        if (targetParticleSystem != null)
        {
            // The bases are re-read from the new system. The current factor is not applied to it
            // until the next write of value.
            m_OriginStartSize = targetParticleSystem.startSize;
            m_OriginStartSpeed = targetParticleSystem.startSpeed;
        }
    }
}
