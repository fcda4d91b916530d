/*
 * Writes a fixed color to the material's _TintColor through the property block that
 * MaterialPropertyBinder hands over.
 */
using GLib;
using UnityEngine;
public class MaterialColorBinder : MaterialPropertyBinder
{
    private const string m_TintColorPropertyName = "_TintColor";

    public Color color = Color.white;

    protected override void ApplyMaterialProperty(MaterialPropertyBlock propertyBlock)
    {
        propertyBlock.SetColor(m_TintColorPropertyName, color);
    }
}
