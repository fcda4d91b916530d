/*
 * Tweens only anchoredPosition.y. The setter writes y into the vector cached at play start, so x
 * stays at that moment's value.
 */
using UnityEngine;

[AddComponentMenu("Tween/UI/Tween AnchorPositionY")]
public class TweenAnchorPositionY : RectTransformPartPropertyTween
{
    protected override float value
    {
        get
        {
            return target.anchoredPosition.y;
        }
        set
        {
            cacheValue.y = value;
            target.anchoredPosition = cacheValue;
        }
    }
}
