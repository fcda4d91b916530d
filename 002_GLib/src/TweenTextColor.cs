/*
 * Tweens a UI Text's full color as a Color value, reading and writing target.color directly. When
 * unassigned, the Text falls back to this GameObject's own in Awake. IsValid is false without one.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Tween/UI/Tween Text Color")]
public class TweenTextColor : ColorPropertyTween
{
    [JLAutoBind(typeof(Text))]
    public Text target;

    protected override void Awake()
    {
        if (target == null)
        {
            target = gameObject.GetComponent<Text>();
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
        this.target = target.GetComponent<Text>();
    }
}
