/*
 * Tweens sizeDelta.y. GetCachedValue makes the base cache sizeDelta rather than anchoredPosition
 * at play start, so the setter keeps width at that moment's value.
 */
using UnityEngine;

[AddComponentMenu("Tween/UI/Tween RectTransformHeight")]
public class TweenRectTransformHeight : RectTransformPartPropertyTween
{
    protected override float value
    {
        get
        {
            return target.sizeDelta.y;
        }
        set
        {
            cacheValue.y = value;
            target.sizeDelta = cacheValue;
        }
    }

    protected override Vector2 GetCachedValue()
    {
        return target.sizeDelta;
    }
}
