/*
 * Declares enums and small interfaces for binding modes, display level by distance, flying, effect
 * playback, environment changes, target changes and lighting references. None of them hold logic.
 */
using UnityEngine;
using Object = UnityEngine.Object;

using System;
public enum BindType
{
    /// <summary>
    /// 独立
    /// </summary>
    StayAlone,
    /// <summary>
    /// 绑定在骨骼上
    /// </summary>
    BindWithBone,
    /// <summary>
    /// 绑定目标点
    /// </summary>
    StayInTargetPos,
    /// <summary>
    /// 绑定目标对象上
    /// </summary>
    BindWithTarget,
    /// <summary>
    /// 绑定相机上
    /// </summary>
    BindWithCamera
}

/// <summary>
/// Each member has an explicit value, so casting gives that number rather than its position in the
/// list. For example, (int)Middle is 2000.
/// </summary>
public enum EMDisplayLevelByDistance
{
    None = 0,
    Low = 1500,
    Middle = 2000,
    High = 4000,
    Max = 16001,
}

public enum FlyType
{
    TargetObject = 0,
    TargetPosition = 1,
    NONE_TYPE = 2,
}

public interface IEffectPlayer
{
    void Init();
    void Play();
    void Stop();
    float speedTime { get; set; }
}

public interface IEnvironment
{
    void OnEnviromnentChanged();
}

public interface ITargetChangeAble
{
    void SetTarget(GameObject target);
}

public enum LightingEffectRefType
{
    UI = 0,
    Scene = 1,
    Total = 2,
    Unknown = 3,
    /// <summary>
    /// Max is 4, one past Unknown.
    /// </summary>
    Max = 4,
}
