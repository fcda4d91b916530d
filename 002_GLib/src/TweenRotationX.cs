/*
 * Tweens only the local Euler X angle, keeping Y and Z from the cacheValue snapshot taken in
 * OnReadyToPlay. Reads come from localEulerAngles, which Unity reports in the 0 to 360 range.
 */
using UnityEngine;

[AddComponentMenu("Tween/Common/Tween RotationX")]
public class TweenRotationX : TransformPropertyPartTween
{
    protected override void OnReadyToPlay()
    {
        cacheValue = target.localEulerAngles;
        base.OnReadyToPlay();
    }

    protected override float value
    {
        get
        {
            return target.localEulerAngles.x;
        }
        set
        {
            cacheValue.x = value;
            target.localEulerAngles = cacheValue;
        }
    }
}
