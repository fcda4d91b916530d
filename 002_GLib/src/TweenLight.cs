/*
 * Tweens one float on a Light, either its range or its intensity. m_isRange wins when both flags
 * are set. With both cleared the tween still drives range, so intensity is used only when
 * m_isRange is false and m_isIntensity is true.
 */
using UnityEngine;

[AddComponentMenu("Tween/Tween Light")]
public class TweenLight : FloatPropertyTween
{
    [JLAutoBind(typeof(Light))]
    public Light target;
    public bool m_isRange = true; //range
    public bool m_isIntensity = false; // intensity; 

    protected override void Awake()
    {
        if (target == null)
        {
            target = gameObject.GetComponent<Light>();
        }
        base.Awake();
    }

    protected override bool IsValid()
    {
        return target != null;
    }

    protected override float value
    {
        get
        {
            if(m_isRange)
            {
                return target.range;
            }
            else if(m_isIntensity)
            {
                return target.intensity;
            }
            else
            {
                return target.range;
            }
        }
        set
        {
            if (m_isRange)
            {
                target.range = value;
            }
            else if (m_isIntensity)
            {
                target.intensity = value;
            }
            else
            {
                target.range = value;
            }
        }
    }

    public override void SetTarget(GameObject target)
    {
        // GetComponent returns null for a GameObject without a Light. IsValid then fails, and Play
        // returns without doing anything.
        this.target = target.GetComponent<Light>();
    }
}
