/*
 * When disabled, plays the assigned UV tween backwards with a 0.1 duration, then sets its duration
 * back to 4.
 */
using UnityEngine;

namespace GLib.Render
{
public class WaterFloodingCtrl : MonoBehaviour
{
    /// <summary>
    /// 需要反播的动画
    /// </summary>
    public TweenUV uv;

    void OnDisable()
    {
        if (uv != null)
        {
            uv.duration = 0.1f;//防止反播的时候会卡顿
            uv.PlayReverse(false);
            uv.duration = 4f;
        }

    }
}
}
