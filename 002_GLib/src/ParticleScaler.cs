using UnityEngine;

/// <summary>
/// Scales particle systems: start size and start speed grow with the scale, so an effect made
/// larger also spreads further.
/// </summary>
public static class ParticleScaler
{
    public static void Scale(ParticleSystem particles, float scale, bool includeChildren, ParticleScalerOptions options)
    {
        ParticleSystem[] systems = includeChildren ? particles.GetComponentsInChildren<ParticleSystem>(true) : new ParticleSystem[] { particles };
        foreach (ParticleSystem system in systems)
        {
            system.startSize *= scale;
            system.startSpeed *= scale;
        }
    }

    public static void ScaleByTransform(ParticleSystem particles, float scale, bool includeChildren)
    {
        Scale(particles, scale, includeChildren, null);
    }

    /// <summary>
    /// Scales every particle system under root.
    /// </summary>
    public static void SetScaleByTransform(Transform root, float scale)
    {
        foreach (ParticleSystem system in root.GetComponentsInChildren<ParticleSystem>(true))
        {
            ScaleByTransform(system, scale, false);
        }
    }
}
