/*
 * Tweens only the local Euler Y angle. Each write replaces cacheValue.y and assigns all three
 * angles, so X and Z stay at their values from the OnReadyToPlay snapshot.
 */
using UnityEngine;

[AddComponentMenu("Tween/Common/Tween RotationY")]
public class TweenRotationY : TransformPropertyPartTween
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
            return target.localEulerAngles.y;
        }
        set
        {
            cacheValue.y = value;
            target.localEulerAngles = cacheValue;
        }
    }
}
