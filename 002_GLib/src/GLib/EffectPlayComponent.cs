/*
 * Declares shared types for the render layer: a highlighting callback, a resolution enum, string
 * keys for entity state arguments, internal mount interfaces, and enums for load priority and look
 * type. The types hold no logic and no state.
 */
using GLib;
using GLib.Common;
using UnityEngine;
using UnityEngine.Rendering;

namespace GLib
{
    /// <summary>
    /// Receives the highlight state and a z-write flag together in one call.
    /// </summary>
    public delegate void HighlightingEventHandler(bool state , bool zWrite);
}

namespace GLib.Render
{
    /// <summary>
    /// Each member's number counts the doublings from the 16 in its name. So _16 is 0, _32 is 1,
    /// and _2048, seven doublings up, is 7.
    /// </summary>
    public enum EMResolution
    {
        _16 = 0,
        _32 = 1,
        _64 = 2,
        _128 = 3,
        _256 = 4,
        _512 = 5,
        _1024 = 6,
        _2048 = 7,
    }

    /// <summary>
    /// Each constant's text is the same as its own field name, spellings included. Lookups must
    /// therefore use these exact strings, and renaming a field without changing its text keeps the
    /// old key.
    /// </summary>
    public static class EntityStateArgsName
    {
        /// <summary>
        /// 动画播放速度
        /// </summary>
        public const string AnimSpeed = "AnimSpeed";

        /// <summary>
        /// 动作切换时间
        /// </summary>
        public const string AnimTransitionDuration = "AnimTransitionDuration";

        /// <summary>
        /// 反向播放
        /// </summary>
        public const string ReversePlay = "ReversePlay";

        /// <summary>
        /// 隐藏模型网格
        /// </summary>
        public const string HideRole = "HideRole";

        /// <summary>
        /// 隐藏模型网格时间
        /// </summary>
        public const string HideRoleTime = "HideRoleTime";

        /// <summary>
        /// 镜头跳转
        /// </summary>
        public const string CameraJup = "CameraJup";

        /// <summary>
        /// 从当前动画第几帧开始播放
        /// </summary>
        public const string PlayAtNormalizedTime = "PlayAtNormalizedTime";

        /// <summary>
        /// 阻止其他动画
        /// </summary>
        public const string BlockOtherAinm = "BlockOtherAinm";

        /// <summary>
        /// 是否组合机器人(默认为否)
        /// </summary>
        public const string IsRobot = "IsRobot";

        /// <summary>
        /// 零件的机器人UID
        /// </summary>
        public const string RobotPartUID = "RobotPartUID";

        public const string AllowBreaskTime = "AllowBreaskTime";
    }

    internal interface IMount
    {
        void Mount(int extID, ExtData extData);
        void UnMount(int extID);
    }

    internal interface IMountable
    {
        void OnMounted(Creature mount, Transform bindTran, ExtData ext, bool visable);
        void OnUnMounted(Creature mount);
    }

    /// <summary>
    /// Max is an alias of Important, not a separate level. Both compare equal and cast to 2.
    /// </summary>
    public enum LoadPriority
    {
        Low,
        Normal,
        Important,
        Max = Important
    }

    /// <summary>
    /// Point and Facing are the two look modes. Their Chinese summaries distinguish looking toward
    /// a point from facing a direction.
    /// </summary>
    public enum LookType
    {
        /// <summary>
        /// 看向
        /// </summary>
        Point,
        /// <summary>
        /// 朝向
        /// </summary>
        Facing,
    }
}
