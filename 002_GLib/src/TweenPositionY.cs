/*
 * Tweens only the local Y position. Each write sets cacheValue.y and assigns the whole vector, so
 * X and Z are held at their values from the OnReadyToPlay snapshot.
 */
using UnityEngine;

[AddComponentMenu("Tween/Common/Tween PositionY")]
public class TweenPositionY : TransformPropertyPartTween
{
    protected override void OnReadyToPlay()
    {
        cacheValue = target.localPosition;
        base.OnReadyToPlay();
    }
    protected override float value
    {
        get
        {
            return target.localPosition.y;
        }
        set
        {
            cacheValue.y = value;
            target.localPosition = cacheValue;
        }
    }
}
