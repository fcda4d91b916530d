/*
 * Tweens only the local Z position. Each write assigns the whole cached vector, so X and Z moves
 * made by others during playback are overwritten by the OnReadyToPlay snapshot.
 */
using UnityEngine;

[AddComponentMenu("Tween/Common/Tween PositionZ")]
public class TweenPositionZ : TransformPropertyPartTween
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
            return target.localPosition.z;
        }
        set
        {
            cacheValue.z = value;
            target.localPosition = cacheValue;
        }
    }
}
