/*
 * Plain data holders for input events. EventCallBackParameter carries the probe point, rotation,
 * hand, target object and release flags of one event. cmd_OneKeyChange pairs one such parameter
 * with a key state, trigger and time, and cmd_MultiKeyChange batches several. HDeviceData keeps
 * the touch, grab and button state of one device.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GLib
{
    public class EventCallBackParameter
    {
        public Vector3 CurrentPoint;//current probe point in virtual world
        public Quaternion objectRotation;
        public Vector3 Detaly;
        public bool isLeftHand;
        public GameObject obj;
        public EventType triggerModule;   //交互方式 1射线 2触摸 3inbox 4onbox
        public bool isExit;   //进出标记
        public bool isGrapRealease;   //握持释放标记
        public bool isPressRealease; // 按钮释放标记
        public object[] param;
    }

    public class cmd_OneKeyChange
    {
        public KeyState mKeyState;
        public EventType triggerKey;
        public long time;
        public EventCallBackParameter param;
    }
    public class cmd_MultiKeyChange
    {
        public List<cmd_OneKeyChange> mList;
    }
    public class cmd_OneRayChange
    {
        public EventType triggerKey;
        public EventCallBackParameter param;
    }

    // ----------------------------------------------------
    public class HDeviceData
    {
        public bool IsLeft;
        public GameObject Touchobj;
        public GameObject Grabobj;
        /// <summary>
        /// Holds one flag per button; nothing here allocates the array, so it stays null until a
        /// caller assigns one.
        /// </summary>
        public bool[] IsButtonClicks;
        public bool IsGrabbing;
        public Transform ToolParent;
        public Vector3 stylusPositionWorld;//probe position in virtual world
        public Quaternion stylusRotationWorld;//probe rotation in virtual world
    }
}
