/*
 * Tweens a UI Image's full color as a Color value, reading and writing target.color directly. When
 * unassigned, the Image falls back to this GameObject's own in Awake. IsValid is false without
 * one.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Tween/UI/Tween Image Color")]
public class TweenImageColor : ColorPropertyTween
{
    [JLAutoBind(typeof(Image))]
    public Image target;

    protected override void Awake()
    {
        if (target == null)
        {
            target = gameObject.GetComponent<Image>();
        }
        base.Awake();
    }
    protected override bool IsValid()
    {
        return target != null;
    }

    protected override Color value
    {
        get { return target.color; }
        set { target.color = value; }
    }

    public override void SetTarget(GameObject target)
    {
        this.target = target.GetComponent<Image>();
    }
}
