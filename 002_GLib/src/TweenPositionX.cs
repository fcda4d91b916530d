/*
 * Tweens only the local X position. OnReadyToPlay snapshots localPosition into cacheValue, and
 * each write replaces just x, keeping Y and Z from that snapshot.
 */
using UnityEngine;

[AddComponentMenu("Tween/Common/Tween PositionX")]
public class TweenPositionX : TransformPropertyPartTween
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
            return target.localPosition.x;
        }
        set
        {
            cacheValue.x = value;
            target.localPosition = cacheValue;
        }
    }
}
