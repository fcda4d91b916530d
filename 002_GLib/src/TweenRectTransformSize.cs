/*
 * Tweens a RectTransform's whole sizeDelta. It derives from Vector2PropertyTween directly rather
 * than RectTransformPropertyTween, so it carries its own target field, Awake fallback to this
 * GameObject's RectTransform, IsValid and SetTarget. OnReadyToPlay only forwards to the base.
 */
using UnityEngine;

[AddComponentMenu("Tween/UI/Tween RectTransformSize")]
public class TweenRectTransformSize : Vector2PropertyTween
{
    [JLAutoBind(typeof(RectTransform))]
    public RectTransform target;

    protected override void Awake()
    {
        if (target == null)
        {
            target = gameObject.GetComponent<RectTransform>();
        }
        base.Awake();
    }

    protected override Vector2 value
    {
        get
        {
            return target.sizeDelta;
        }
        set
        {
            target.sizeDelta = value;
        }
    }

    protected override void OnReadyToPlay()
    {
        base.OnReadyToPlay();
    }

    protected override bool IsValid()
    {
        return target != null;
    }

    public override void SetTarget(GameObject target)
    {
        this.target = target.GetComponent<RectTransform>();
    }
}
