/*
 * Extension methods let a ParticleSystem be scaled directly, each forwarding its arguments to
 * ParticleScaler; a separate options class holds per-module flags that all start true.
 */
using UnityEngine;

public static class ParticleExtensions
{
    /// <summary>
    /// 缩放粒子系统.
    /// </summary>
    /// <param name="particles">粒子系统.</param>
    /// <param name="scale">缩放系数.</param>
    /// <param name="includeChildren">是否包含粒子系统的子物体.</param>
    public static void Scale(this ParticleSystem particles, float scale, bool includeChildren = true)
    {
        // includeChildren is forwarded unchanged and defaults to true; the fourth argument is
        // passed as null.
        ParticleScaler.Scale(particles, scale, includeChildren, null);
    }

    /// <summary>
    /// 按特效Transform缩放粒子系统。
    /// </summary>
    public static void ScaleByTransform(this ParticleSystem particles, float scale, bool includeChildren = true)
    {
        ParticleScaler.ScaleByTransform(particles, scale, includeChildren);
    }
}

public class ParticleScalerOptions
{
    public bool shape = true;
    public bool velocity = true;
    public bool clampVelocity = true;
    public bool force = true;
}
