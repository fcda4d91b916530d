/*
 * Color version of MaterialPropertySetter. Writes go into the shared property block under the
 * cached property ID, but both reads come from the renderer's shared material. Reading therefore
 * returns the material's color rather than a value written through the block.
 */
using UnityEngine;
using GLib;


public class ColorMaterialPropertySetter : MaterialPropertySetter<Color>
{
    public ColorMaterialPropertySetter() : base() { }
    public ColorMaterialPropertySetter(Renderer render, string propertyName) : base(render, propertyName) { }

    protected override Color GetPropertyValue()
    {
        return targetRender == null ? default(Color) : targetRender.sharedMaterial.GetColor(this.m_PropertyID);
    }

    protected override void SetPropertyValue(Color value)
    {
        m_PropertyBlock.SetColor(this.m_PropertyID, value);
    }

    protected override Color GetDefaultPropertyValue()
    {
        return (targetRender == null || targetRender.sharedMaterial == null) ? default(Color) : targetRender.sharedMaterial.GetColor(this.m_PropertyID);
    }
}
