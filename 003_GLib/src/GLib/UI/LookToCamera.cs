/*
 * Turns the object to match the main camera's facing about the vertical axis, on enable and, while
 * needUpdate is set, every frame.
 */
using GLib.Common;
using GLib.Render;
using GLib;
using UnityEngine;

namespace GLib.UI {
public class LookToCamera : MonoBehaviour
{
    public bool needUpdate;

    public void ProcessUpdate()
    {
        Camera cameraOb = MonoBehaviourEX<GlobalQualitySetting>.Instance.MainCamera;
        if (cameraOb == null)
            return;

        Quaternion camrot = Quaternion.LookRotation(cameraOb.transform.forward);
        // Clearing x and z drops pitch and roll.
        camrot.x = 0;
        camrot.z = 0;
        this.transform.rotation = camrot;
    }

    void OnEnable()
    {
        ProcessUpdate();
    }

    void Update()
    {
        if (needUpdate)
        {
            ProcessUpdate();
        }
    }
}
}
