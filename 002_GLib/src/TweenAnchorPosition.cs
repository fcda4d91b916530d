/*
 * Tweens a RectTransform's anchoredPosition as one Vector2, reading and writing the target
 * directly.
 */
using UnityEngine;

[AddComponentMenu("Tween/UI/Tween AnchorPosition")]
public class TweenAnchorPosition : RectTransformPropertyTween 
{
	protected override Vector2 value
	{
		get
		{
			return target.anchoredPosition;
		}
		set
		{
			target.anchoredPosition = value;
		}
	}
}
