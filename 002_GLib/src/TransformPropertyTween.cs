/*
 * Base for Vector3 tweens on a Transform. Awake defaults the target to this object's own
 * Transform, and validity only requires a target.
 */
using UnityEngine;

public abstract class TransformPropertyTween : Vector3PropertyTween
{
    [JLAutoBind(typeof(Transform))]
    public Transform target;

    protected override void Awake()
    {
        if (target == null)
        {
            target = this.transform;
        }
        base.Awake();
    }

    protected override bool IsValid()
    {
        return target != null;
    }

    public override void SetTarget(GameObject target)
    {
        this.target = target.transform;
    }
}
