using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Text that can be set idle, which makes it report inactive so it is skipped by the UI graphic and
/// canvas handling.
/// </summary>
public class SimpleText : Text
{
    public bool idle = false;

    public override bool IsActive()
    {
        return base.IsActive() && (!idle);
    }

    protected override void OnTransformParentChanged()
    {
        base.OnTransformParentChanged();
        // An idle or disabled text is not registered again with the new canvas.
        if (!IsActive())
            return;

        GraphicRegistry.RegisterGraphicForCanvas(canvas, this);
        SetVerticesDirty();
        SetMaterialDirty();
    }

    protected override void OnBeforeTransformParentChanged()
    {
        // All texts are removed from the old canvas before reparenting by the base handling; idle
        // ones are also removed explicitly.
        base.OnBeforeTransformParentChanged();
        if (idle)
        {
            GraphicRegistry.UnregisterGraphicForCanvas(canvas, this);
        }
    }
}
