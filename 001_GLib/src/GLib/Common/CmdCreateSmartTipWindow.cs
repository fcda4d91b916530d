/*
 * Two window commands: one holds a tip with a UnityAction callback, and the other a
 * camera-and-save-texture setup with a System.Action callback and two flags.
 */
using System;
using UnityEngine.Events;

namespace GLib.Common
{
    public class cmd_CreateSmartTipWindow : cmd_AsyncBase
    {
        public string tip;
        public UnityAction tipAction;
    }

    public class cmd_CreateCameraAndSaveTextureWindow : cmd_AsyncBase
    {
        public Action AuthorizationBack;
        public bool IsRaycaseTarget;
        public bool IsVertical;
    }
}
