using System.Collections;
using GLib;
using UnityEngine;

public partial class BloodEffect
{
    /// <summary>
    /// Swaps the bar sprites for the colour variant in colorFlags: each path format is filled with
    /// the flags. With no flag, or no format or renderer, the prefab's own sprite stays (blue for
    /// players, red for monsters).
    /// </summary>
    IEnumerator SetIconAsync(SpriteRenderer fillSprite, string fillPathFormat, SpriteRenderer effectSprite, string effectPathFormat, uint colorFlags)
    {
        if (colorFlags == 0)
        {
            yield break;
        }
        if (fillSprite != null && !string.IsNullOrEmpty(fillPathFormat))
        {
            var request = MonoBehaviourEX<ResourceCaches>.Instance.GetResourceAsync<Sprite>(string.Format(fillPathFormat, colorFlags));
            if (!request.isDone)
            {
                yield return request;
            }
            fillSprite.sprite = request.asset;
        }
        if (effectSprite != null && !string.IsNullOrEmpty(effectPathFormat))
        {
            var request = MonoBehaviourEX<ResourceCaches>.Instance.GetResourceAsync<Sprite>(string.Format(effectPathFormat, colorFlags));
            if (!request.isDone)
            {
                yield return request;
            }
            effectSprite.sprite = request.asset;
        }
    }
}
