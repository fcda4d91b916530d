/*
 * Image that can be parked with idle. While idle it reports itself inactive, so the reparent hook
 * returns early, and before reparenting it is unregistered from its canvas directly instead of
 * through the base handling.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimpleImage : Image
{
    public bool idle = false;

    public override bool IsActive()
    {
        return base.IsActive() && (!idle);
    }

    protected override void OnTransformParentChanged()
    {
        base.OnTransformParentChanged();

        if (!IsActive())
            return;

        GraphicRegistry.RegisterGraphicForCanvas(canvas, this);
        SetVerticesDirty();
        SetMaterialDirty();
    }

    protected override void OnBeforeTransformParentChanged()
    {
        if (idle)
        {
            GraphicRegistry.UnregisterGraphicForCanvas(canvas, this);
        }
        else
        {
            base.OnBeforeTransformParentChanged();
        }
    }
}
