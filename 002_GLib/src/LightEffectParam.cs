using UnityEngine;
using GLib.Common;

/// <summary>
/// Bits of LightEffectParam.nEffectFlag.
/// </summary>
public enum LightingEffectFlag
{
    Effect_StayInTargetPos = 0x2,
}

/// <summary>
/// Everything one lighting effect needs to place itself: source and target objects or positions,
/// parent, speed and scale, and the tick it should have started at.
/// </summary>
public class LightEffectParam
{
    public int nEffectFlag;
    public int nFeedbackID;
    public int nShouldTick;
    public uint nSrcEntityID;
    public int nTargetEntityID;
    public float speed = 1.0f;
    public float scale = 1.0f;
    public GameObject srcObject;
    public GameObject targetObject;
    public Vector3 sourcePos;
    public Vector3 targetPos;
    public Transform parent;
    public CoordinateSpace coordSpace;

    /// <summary>
    /// Copies every field into target (a hit effect starts from its fly effect's parameters).
    /// </summary>
    public void ColoneTo(ref LightEffectParam target)
    {
        target.nEffectFlag = nEffectFlag;
        target.nFeedbackID = nFeedbackID;
        target.nShouldTick = nShouldTick;
        target.nSrcEntityID = nSrcEntityID;
        target.nTargetEntityID = nTargetEntityID;
        target.speed = speed;
        target.scale = scale;
        target.srcObject = srcObject;
        target.targetObject = targetObject;
        target.sourcePos = sourcePos;
        target.targetPos = targetPos;
        target.parent = parent;
        target.coordSpace = coordSpace;
    }
}
