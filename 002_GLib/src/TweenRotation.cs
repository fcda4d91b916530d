/*
 * Tweens a Transform's local Euler angles as a whole Vector3 through localEulerAngles.
 */
using UnityEngine;

[AddComponentMenu("Tween/Common/Tween Rotation")]
public class TweenRotation : TransformPropertyTween
{
    protected override Vector3 value
    {
        get
        {
            return target.localEulerAngles;
        }
        set
        {
            target.localEulerAngles = value;
        }
    }
}
