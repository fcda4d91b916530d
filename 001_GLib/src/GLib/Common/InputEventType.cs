/*
 * Input event codes set explicitly from 1 to 16, so a zero default matches no member and each
 * value stays the same if members are reordered.
 */
using UnityEngine;
namespace GLib.Common
{
    public enum InputEventType
    {
        TypeObject = 1,        // 点击物体
        TypeJoyStick = 2,        // 操作遥感
        TypeTouchGround = 3,        // 点击地面
        TypeBreakMove = 4,        // 打断当前移动
        TypeBreakMoveGround = 5,		// 打断当前移动并点击地面
        TypeClick = 6,     // 单击
        TypeDoubleClick = 7,     // 双击
        TypeFlyJoyStick = 8,     // 操作飞行遥感
        TypeRaycast = 9,    //射线通知
        TypeBeginDrag = 10,  //UI开始拖动物体
        TypeDrag = 11,        // 操作拖动物体
        TypeEndDrag = 12,      // UI结束拖动物体
        /// <summary>
        /// jostickpos through onclickgui continue the sequence at 13 to 16 without comments.
        /// </summary>
        jostickpos = 13,
        onclickdown = 14,
        onclickup = 15,
        onclickgui = 16,
    }
}
