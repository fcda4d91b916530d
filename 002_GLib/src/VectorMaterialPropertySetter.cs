/*
 * Vector4 version of MaterialPropertySetter. Reads and writes go through the shared property
 * block, and the default comes from the shared material, or a zero vector when the renderer or
 * material is missing.
 */
using UnityEngine;
using GLib;

public class VectorMaterialPropertySetter : MaterialPropertySetter<Vector4>
{
    public VectorMaterialPropertySetter() : base() { }
    public VectorMaterialPropertySetter(Renderer render, string propertyName) : base(render, propertyName) { }

    protected override Vector4 GetPropertyValue()
    {
        return m_PropertyBlock.GetVector(this.m_PropertyID);
    }

    protected override void SetPropertyValue(Vector4 value)
    {
        m_PropertyBlock.SetVector(this.m_PropertyID, value);
    }

    protected override Vector4 GetDefaultPropertyValue()
    {
        return (targetRender == null || targetRender.sharedMaterial == null) ? default(Vector4) : targetRender.sharedMaterial.GetVector(this.m_PropertyID);
    }
}
