/*
 * Sets the start colour alpha on an array of particle systems. When the array is null it defaults
 * to every ParticleSystem in this object's hierarchy. value keeps its own m_Alpha copy instead of
 * reading the systems back, so a read before any write gives 0.
 */
using UnityEngine;

[AddComponentMenu("Tween/Common/Tween Alpha (PartcileSystems)")]
public class TweenParticleSystemsAlpha : FloatPropertyTween
{
    public ParticleSystem[] targetParticleSystem;

    private float m_Alpha;

    protected override void Awake()
    {
        // Only a null array is replaced. An empty one is kept, and IsValid then fails.
        if (targetParticleSystem == null)
            targetParticleSystem = gameObject.GetComponentsInChildren<ParticleSystem>();
        base.Awake();
    }

    protected override bool IsValid()
    {
        return targetParticleSystem != null && targetParticleSystem.Length > 0;
    }

    protected override void OnInited()
    {
        base.OnInited();
    }

    protected override float value
    {
        get
        {
            return m_Alpha;
        }
        set
        {
            m_Alpha = value;
            for (int i = 0; i < targetParticleSystem.Length; ++i)
            {
                if (targetParticleSystem[i] != null)
                {
                    // startColor is copied, changed and assigned back, which keeps each system's
                    // RGB and replaces only alpha. Null entries are skipped.
                    Color color = targetParticleSystem[i].startColor;
                    color.a = m_Alpha;
                    targetParticleSystem[i].startColor = color;
                }
            }
        }
    }

    public override void SetTarget(GameObject target)
    {
        targetParticleSystem = target.GetComponentsInChildren<ParticleSystem>();
    }
}
