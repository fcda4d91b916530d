using UnityEngine;

namespace Effect
{
    /// <summary>
    /// Root component of a lighting-effect prefab. The lighting effects start it when the effect
    /// object is placed and the effect factory stops it before caching the object.
    /// </summary>
    public class EffectNode : MonoBehaviour
    {
        /// <summary>
        /// startTime is how many seconds of the effect have already passed (a late start).
        /// </summary>
        public void PlayEffect(int targetEntityId, float startTime)
        {
            enabled = true;
        }

        public void StopEffect()
        {
            enabled = false;
        }
    }
}
