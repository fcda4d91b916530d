/*
 * Tweens a Transform's local position as a whole Vector3, reading and writing localPosition
 * directly.
 */
using UnityEngine;

[AddComponentMenu("Tween/Common/Tween Position")]
public class TweenPosition : TransformPropertyTween
{

    protected override Vector3 value
    {
        get
        {
            return target.localPosition;
        }
        set
        {
            target.localPosition = value;
        }
    }
}
