/*
 * Tweens a RectTransform's offsetMax, the upper-right corner's offset from its anchor, as one
 * Vector2.
 */
using UnityEngine;

[AddComponentMenu("Tween/UI/TweenOffsetMax")]
public class TweenOffsetMax : RectTransformPropertyTween 
{
	protected override Vector2 value
	{
		get
		{
			return target.offsetMax;
		}
		set
		{
            target.offsetMax = value;
        }
	}
}
