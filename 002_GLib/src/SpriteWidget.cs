/*
 * Shows a sprite through a SpriteRenderer inside a UI layout. The renderer's transform is scaled,
 * and the LayoutElement is sized to the resulting world size of the sprite.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 图标Widget
/// </summary>
public class SpriteWidget : MonoBehaviour
{
    public SpriteRenderer spriteRender;
    public LayoutElement layoutElement;

    private const int LOCAL_SCALE = 75;

    public void SetIcon(Sprite icon)
    {
        if(spriteRender!=null)
        {
            spriteRender.sprite = icon;
        }
    }

    public void SetScale(float scale)
    {
        if(layoutElement!=null && spriteRender!=null)
        {
            // For example, scale 2 gives a value of 150. That makes the local scale (150,150,1)
            // and the preferred width the sprite's bounds width times 150. A sprite must already
            // be assigned via SetIcon, because its bounds are read.
            var value = LOCAL_SCALE * scale;
            spriteRender.transform.localScale = new Vector3(value,value,1);
            layoutElement.preferredWidth = spriteRender.sprite.bounds.size.x * value;
            layoutElement.preferredHeight = spriteRender.sprite.bounds.size.y * value;
        }
    }
}
