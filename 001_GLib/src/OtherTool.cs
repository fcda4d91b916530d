/*
 * Adds an Inspector context-menu command that passes this transform to GHelp.GetCenter.
 */
using GLib.Common;
using UnityEngine;

public class OtherTool : MonoBehaviour
{
    [ContextMenu("设置中心点")]
    public void SetCenter()
    {
        GHelp.GetCenter(transform);
    }
}
