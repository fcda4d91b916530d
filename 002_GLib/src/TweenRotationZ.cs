/*
 * Tweens the local Euler z angle. OnReadyToPlay caches all local Euler angles before the base
 * call. Each set writes z into that copy, so x and y stay put.
 */
using UnityEngine;

[AddComponentMenu("Tween/Common/Tween RotationZ")]
public class TweenRotationZ : TransformPropertyPartTween
{
    protected override float value
    {
        get
        {
            return target.localEulerAngles.z;
        }
        set
        {
            cacheValue.z = value;
            target.localEulerAngles = cacheValue;
        }
    }

    protected override void OnReadyToPlay()
    {
        cacheValue = target.localEulerAngles;
        base.OnReadyToPlay();
    }
}
