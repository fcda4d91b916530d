/*
 * Tweens a RectTransform's pivot, read and written whole as a Vector2.
 */
using UnityEngine;

[AddComponentMenu("Tween/UI/Tween Pivot")]
public class TweenPivot : RectTransformPropertyTween 
{
	protected override Vector2 value
	{
		get
		{
			return target.pivot;
		}
		set
		{
            target.pivot = value;
        }
	}
}
