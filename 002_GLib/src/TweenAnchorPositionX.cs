/*
 * Tweens only anchoredPosition.x. The setter writes x into the vector cached at play start, so y
 * stays at that moment's value.
 */
using UnityEngine;

[AddComponentMenu("Tween/UI/Tween AnchorPositionX")]
public class TweenAnchorPositionX : RectTransformPartPropertyTween
{
    protected override float value
    {
        get
        {
            return target.anchoredPosition.x;
        }
        set
        {
            cacheValue.x = value;
            target.anchoredPosition = cacheValue;
        }
    }
}
