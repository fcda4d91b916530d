/*
 * Writes _ExposureMultipier to the binder's property block. The Range attribute limits the value
 * only in the Inspector slider, to 0 through 8.
 */
using UnityEngine;
using GLib;
public class MaterialExposureMultipierBinder : MaterialPropertyBinder
{
    const string m_ExposureMultipierPropertyName = "_ExposureMultipier";

    [Range(0, 8)]
    public float _ExposureMultipier = 1.0f;

    protected override void ApplyMaterialProperty(MaterialPropertyBlock propertyBlock)
    {
        propertyBlock.SetFloat(m_ExposureMultipierPropertyName, _ExposureMultipier);
    }
}
