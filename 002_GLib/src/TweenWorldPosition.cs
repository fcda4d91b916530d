/*
 * Tweens the target transform's world position, not its local one, as a Vector3.
 */
using UnityEngine;

[AddComponentMenu("Tween/Common/Tween Position")]
public class TweenWorldPosition : TransformPropertyTween
{
    protected override Vector3 value
    {
        get { return target.position; }
        set { target.position = value; }
    }
}
