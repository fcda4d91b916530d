/*
 * Tweens the target transform's world rotation, read from and written to its eulerAngles.
 */
using UnityEngine;

[AddComponentMenu("Tween/Common/Tween WorldRotation")]
public class TweenWorldRotation : TransformPropertyTween
{
    protected override Vector3 value
    {
        get
        {
            return target.eulerAngles;
        }

        set
        {
            target.eulerAngles = value;
        }
    }
}
