/*
 * Float version of MaterialPropertySetter. Reads and writes both go through the shared property
 * block, and the default comes from the shared material, or 0 when the renderer or material is
 * missing.
 */
using UnityEngine;
using GLib;
public class FloatMaterialPropertySetter : MaterialPropertySetter<float>
{
    public FloatMaterialPropertySetter() : base() { }
    public FloatMaterialPropertySetter(Renderer render, string propertyName) : base(render, propertyName) { }

    protected override float GetPropertyValue()
    {
        return m_PropertyBlock.GetFloat(this.m_PropertyID);
    }

    protected override void SetPropertyValue(float value)
    {
        m_PropertyBlock.SetFloat(this.m_PropertyID, value);
    }

    protected override float GetDefaultPropertyValue()
    {
        return (targetRender == null || targetRender.sharedMaterial == null) ? 0 : targetRender.sharedMaterial.GetFloat(this.m_PropertyID);
    }
}
