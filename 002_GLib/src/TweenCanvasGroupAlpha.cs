/*
 * Tweens a CanvasGroup's alpha as a float. When no target is assigned, Awake binds the CanvasGroup
 * on this GameObject before the base Awake runs. IsValid reports false while no CanvasGroup is
 * bound.
 */
using UnityEngine;

[AddComponentMenu("Tween/UI/Tween Canvas Group Alpha")]
public class TweenCanvasGroupAlpha : FloatPropertyTween
{
    [JLAutoBind(typeof(CanvasGroup))]
    public CanvasGroup target;

    protected override void Awake()
    {
        if (target == null)
        {
            target = gameObject.GetComponent<CanvasGroup>();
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
            return target.alpha;
        }
        set
        {
            target.alpha = value;
        }
    }

    public override void SetTarget(GameObject target)
    {
        this.target = target.GetComponent<CanvasGroup>();
    }
}
