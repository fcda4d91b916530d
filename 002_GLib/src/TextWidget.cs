/*
 * Groups an optional foreground label, background label and background image of a text element. It
 * turns masking off for each assigned part when the component wakes. It also forwards one idle
 * flag to every assigned part.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 文本Widget
/// </summary>
public class TextWidget : MonoBehaviour
{
    public int defaultFontSize = 38;
    public SimpleText fgLabel;
    public SimpleText bgLabel;
    public SimpleImage bgImage;

    public void Awake()
    {
        if(fgLabel!=null)
        {
            fgLabel.maskable = false;
        }

        if (bgLabel != null)
        {
            bgLabel.maskable = false;
        }

        if(bgImage != null)
        {
            bgImage.maskable = false;
        }
    }

    /// <summary>
    /// Each part is set separately, so any subset of the three may be left unassigned.
    /// </summary>
    public void SetIdleState(bool idle)
    {
        if(fgLabel!=null)
        {
            fgLabel.idle = idle;
        }

        if(bgLabel!=null)
        {
            bgLabel.idle = idle;
        }

        if(bgImage != null)
        {
            bgImage.idle = idle;
        }
    }
}
