/*
 * Drives one shader property of one renderer through MaterialPropertyBlock overrides, leaving the
 * shared material unchanged. Subclasses define reading, writing and the material default for their
 * value type. This class stores the target, name and cached ID, validates them in Init, and guards
 * GetProperty and UpdateProperty on that result. A single static block is shared by all setters
 * with the same type argument.
 */
using UnityEngine;
using GLib;

public abstract class MaterialPropertySetter<T>
{
    public Renderer targetRender;

    protected static MaterialPropertyBlock m_PropertyBlock = new MaterialPropertyBlock();
    protected int m_PropertyID;
    protected string propertyName;
    bool m_IsValid = false;

    public MaterialPropertySetter() { }
    public MaterialPropertySetter(Renderer render, string propertyName)
    {
        m_PropertyID = Shader.PropertyToID(propertyName);
        targetRender = render;
        this.propertyName = propertyName;
        Init();
    }



    protected abstract T GetPropertyValue();
    protected abstract void SetPropertyValue(T value);
    protected abstract T GetDefaultPropertyValue();


    public void SetTarget(Renderer render)
    {
        targetRender = render;
        Init();
    }

    public void SetPropertyName(string propertyName)
    {

        m_PropertyID = Shader.PropertyToID(propertyName);
        this.propertyName = propertyName;
        Init();
    }

    public void SetTarget(Renderer render, string propertyName)
    {
        this.m_PropertyID = Shader.PropertyToID(propertyName);
        targetRender = render;
        this.propertyName = propertyName;
        Init();
    }

    public void Init()
    {
        if (targetRender != null && !string.IsNullOrEmpty(propertyName) && targetRender.sharedMaterial != null)
        {
            m_IsValid = targetRender.sharedMaterial.HasProperty(this.propertyName);
            if (m_IsValid)
            {
                targetRender.GetPropertyBlock(m_PropertyBlock);
                // Init writes the material's default as an override. Any call to SetTarget or
                // SetPropertyName therefore discards values written earlier for this property.
                SetPropertyValue(GetDefaultPropertyValue());
                targetRender.SetPropertyBlock(m_PropertyBlock);
            }
        }
    }


    public T GetProperty()
    {
        if (m_IsValid && targetRender != null)
        {
            return GetPropertyValue();
        }
        return default(T);
    }

    public void UpdateProperty(T value)
    {
        if (m_IsValid && targetRender != null)
        {
            // The shared block is refilled from this renderer first. Otherwise overrides last
            // loaded from another renderer would be copied onto this one.
            targetRender.GetPropertyBlock(m_PropertyBlock);
            SetPropertyValue(value);
            targetRender.SetPropertyBlock(m_PropertyBlock);
        }
    }

    public void Restore()
    {
        if (m_IsValid && targetRender != null)
        {
            // Clearing the block removes every override on the renderer, not only this setter's
            // property.
            targetRender.SetPropertyBlock(null);
        }
    }
}
