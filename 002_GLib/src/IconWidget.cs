/*
 * Wraps an Image and an optional LayoutElement so a UI icon can have its sprite swapped and its
 * layout size scaled. Scaling is done by overriding the layout size, not by changing the transform
 * scale.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 图标Widget
/// </summary>
public class IconWidget : MonoBehaviour
{
    public Image image;
    public LayoutElement layoutElement;

    public void Awake()
    {
        // Masking is turned off once when the component wakes, so a parent Mask does not clip the
        // icon.
        if(image!=null)
        {
            image.maskable = false;
        }
    }

    public void SetIcon(Sprite icon)
    {
        if(image!=null)
        {
            image.sprite = icon;
        }
    }

    public void SetScale(float scale)
    {
        // A scale of zero or less, or a missing LayoutElement, leaves the current layout state as
        // it is.
        if(layoutElement!=null && scale>0)
        {
            // The override is used only when the scale differs from 1. For example, a 32x32 image
            // at scale 2 gets a preferred size of 64x64. A scale within 0.001 of 1, or a missing
            // image, disables the override so the image's own size applies.
            if(Mathf.Abs(scale-1)>0.001f && image!=null)
            {
                layoutElement.preferredWidth = image.preferredWidth * scale;
                layoutElement.preferredHeight = image.preferredHeight * scale;
                layoutElement.enabled = true;
            }
            else
            {
                layoutElement.enabled = false;
            }
        }
    }
}
