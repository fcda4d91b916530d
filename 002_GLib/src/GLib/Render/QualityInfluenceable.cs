/*
 * Abstract base for quality-affected components, giving subclasses empty overridable Awake, Start
 * and OnDestroy hooks.
 */
using UnityEngine;

namespace GLib.Render
{
    /// <summary>
    /// 受画质影响物体、比如说材质和贴图上可以进行画质修改的物体（植物)
    /// </summary>
    public abstract class QualityInfluenceable : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDestroy()
        {
        }
    }
}
