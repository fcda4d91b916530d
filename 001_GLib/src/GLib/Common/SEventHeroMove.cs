/*
 * Hero move payload: target position and facing, animation flag, type and duration, plus a
 * UnityAction callback. Copying the struct copies CallBack's reference, so both copies invoke the
 * same delegate.
 */
using UnityEngine;
using UnityEngine.Events;

namespace GLib.Common
{
    public struct SEventHeroMove
    {
        public Vector3 vTragetPos;								// 点击的位置
        public Vector3 vTragetEul;								// 点击的方向
        public bool bAnimation;                           // 是否回调动画
        public int AnimType;                            // 移动调用动作
        public float fAnimationDuration;                // 动作持续时间
        public UnityAction CallBack;                    // 回调
    }
}
