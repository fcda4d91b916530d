/*
 * View-side calls that play or stop effects on entity views, or play one at a world point without
 * any entity.
 */
using UnityEngine;

namespace GLib.Common
{
    public interface IEffectView
    {
        /// <summary>
        /// Both view IDs and feedbackID travel with the effect; feedbackID defaults to 0.
        /// </summary>
        void PlayEffect(uint viewid, uint effectId, uint srcViewID, uint targetViewID, uint feedbackID = 0);
        void PlayEffectNoEntity(uint effectID, Vector3 ptCenter, Transform parent = null);
        void StopEffect(uint viewid, int effectID, uint feedbackID = 0);
    }
}
