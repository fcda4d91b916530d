/*
 * Applies a material override chosen by a subclass to a renderer once, on Awake or from the
 * context menu. A pooled block is loaded with the renderer's current overrides, changed, written
 * back and returned to the pool.
 */
using UnityEngine;
using GLib;
/// <summary>
/// 材质属性绑定
/// </summary>
public abstract class MaterialPropertyBinder : MonoBehaviour
{
    [JLAutoBind(typeof(Renderer))]
    public Renderer target;

    abstract protected void ApplyMaterialProperty(MaterialPropertyBlock propertyBlock);

    [ContextMenu("Set Manualy")]
    private void Awake()
    {
        MaterialPropertyBlock props = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<MaterialPropertyBlock>();

        if (target != null && target.sharedMaterial != null)
        {
            target.GetPropertyBlock(props);
            ApplyMaterialProperty(props);
            target.SetPropertyBlock(props);
        }
        // The block goes back to the pool even when there was no target or material and nothing
        // was applied.
        MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches<MaterialPropertyBlock>(props);
    }
}
