/*
 * Tweens offsetMax with x negated on both read and write. For example, a stored offsetMax.x of -20
 * tweens as 20.
 */
using UnityEngine;

[AddComponentMenu("Tween/UI/TweenOffsetMaxMinus")]
public class TweenOffsetMaxMinus : RectTransformPropertyTween 
{
	protected override Vector2 value
	{
		get
		{
            return new Vector2(-target.offsetMax.x, target.offsetMax.y);
		}
		set
		{
            target.offsetMax = new Vector2(-value.x, value.y);
        }
	}
}
