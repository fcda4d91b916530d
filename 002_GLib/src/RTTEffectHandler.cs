/*
 * Forces the color-mask property of transparent materials under a root object to 14 and later puts
 * the original shared materials back. SetTargetGameObject records each changed renderer's shared
 * material, then edits that renderer's own material instance; OnRecycle reassigns the recorded
 * materials and empties the record, readying the handler for another target.
 */
using UnityEngine;
using System.Collections.Generic;

public class RTTEffectHandler
{
    static readonly int PropertyIDBlendDstFactor = Shader.PropertyToID("_DstBlend");
    static readonly int PropertyIDColorMask = Shader.PropertyToID("_ColorMask");
    private const string TAG_RENDER_TYPE = "RenderType";

    private const string RENDER_TYPE_TRANSPARENT = "Transparent";
    private const string PROPERTY_BLEND_DST_FACTOR = "_DstBlend";
    /// <summary>
    /// Maps each modified renderer to the shared material it had before; only renderers whose mask
    /// was changed are recorded.
    /// </summary>
    private Dictionary<Renderer, Material> m_OriginMaterials = new Dictionary<Renderer, Material>();

    public void SetTargetGameObject(GameObject rootNode)
    {
        Renderer[] renderers = rootNode.GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renderers.Length; i++)
        {
            // Renderers with no shared material, or whose material lacks the transparent
            // render-type tag, are skipped.
            if (renderers[i].sharedMaterial != null && renderers[i].sharedMaterial.GetTag(TAG_RENDER_TYPE, false).Equals(RENDER_TYPE_TRANSPARENT))
            {
                if (renderers[i].sharedMaterial.HasProperty(PropertyIDColorMask) && renderers[i].sharedMaterial.GetInt(PropertyIDColorMask) != 14)
                {
                    //这种方案有点浪费资源，目前没有更好的方法，按组渲染特效粒子再去做RTT特效，代价太大，ngui是综合面板考虑的
                    //如果以后GPU特别好再考虑能不能分组渲染所有粒子到统一RT再一起加叠加层做RTT
                    m_OriginMaterials.Add(renderers[i], renderers[i].sharedMaterial);
                    // Accessing material gives the renderer its own copy, so the shared asset
                    // keeps its mask; on a later call that copy already reads 14, so the renderer
                    // is not recorded again.
                    renderers[i].material.SetInt(PropertyIDColorMask, 14);
                }

            }
        }
    }
    public void OnRecycle()
    {
        foreach (var r in m_OriginMaterials)
        {
            r.Key.sharedMaterial = r.Value;
        }
        m_OriginMaterials.Clear();
    }
}
