/*
 * Tweens sizeDelta.x. GetCachedValue makes the base cache sizeDelta rather than anchoredPosition
 * at play start, so the setter keeps height at that moment's value.
 */
using UnityEngine;

[AddComponentMenu("Tween/UI/Tween RectTransformWidth")]
public class TweenRectTransformWidth : RectTransformPartPropertyTween
{
    protected override float value
    {
        get
        {
            return target.sizeDelta.x;
        }
        set
        {
            cacheValue.x = value;
            target.sizeDelta = cacheValue;
        }
    }

    protected override Vector2 GetCachedValue()
    {
        return target.sizeDelta;
    }
}
