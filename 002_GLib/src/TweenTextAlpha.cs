/*
 * Tweens only the alpha of a UI Text through AlphaPropertyTween. The base reads the Text's current
 * color from GetOriginColor and passes whole colors back to SetColor. When unassigned, the Text
 * falls back to this GameObject's own in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Tween/UI/Tween Text Alpha")]
public class TweenTextAlpha : AlphaPropertyTween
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
    protected override Color GetOriginColor()
    {
        return target.color;
    }

    protected override void SetColor(Color color)
    {
        target.color = color;
    }

    public override void SetTarget(GameObject target)
    {
        this.target = target.GetComponent<Text>();
    }
}
