/*
 * Tweens the number shown in a TextMeshPro label. Reading parses the current text as a float, and
 * writing formats it with two decimals, so 3.14159 shows as "3.14". The target defaults to the
 * component on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Tween/UI/Tween TextMesh Text")]
public class TweenTextMeshText : FloatPropertyTween
{
    public TMPro.TextMeshPro target;

    protected override void Awake()
    {
        if (target == null)
        {
            target = gameObject.GetComponent<TMPro.TextMeshPro>();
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
            return System.Single.Parse(target.text);
        }

        set
        {
            target.text = value.ToString("F2");
        }
    }

    public override void SetTarget(GameObject target)
    {
        this.target = target.GetComponent<TMPro.TextMeshPro>();
    }

}
