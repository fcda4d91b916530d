/*
 * Tweens localScale as a whole Vector3, reading and writing the target transform directly.
 */
using UnityEngine;

[AddComponentMenu("Tween/Common/Tween Scale")]
public class TweenScale : TransformPropertyTween
{
    protected override Vector3 value
    {
        get { return target.localScale; }
        set { target.localScale = value; }
    }
}
