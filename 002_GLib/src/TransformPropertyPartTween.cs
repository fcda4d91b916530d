/*
 * Base for float tweens on one axis of a Transform. Awake defaults the target to this object's own
 * Transform, and cacheValue holds the full vector that subclasses write back.
 */
using UnityEngine;

public abstract class TransformPropertyPartTween : FloatPropertyTween
{
    [JLAutoBind(typeof(Transform))]
    public Transform target;

    protected Vector3 cacheValue;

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
