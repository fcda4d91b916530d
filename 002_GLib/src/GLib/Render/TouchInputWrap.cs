using UnityEngine;
using UnityEngine.EventSystems;

namespace GLib.Render
{
    /// <summary>
    /// Touch input read through the mouse: the engine reports the first touch as the mouse, so a
    /// held left button counts as one finger when the device has no touches of its own.
    /// </summary>
    public class TouchInputWrap
    {
        public int TouchCount()
        {
            if (Input.touchCount > 0)
            {
                return Input.touchCount;
            }
            return Input.GetMouseButton(0) ? 1 : 0;
        }

        /// <summary>
        /// Fills finger (created on first use) with the pointer's position, keeping the previous
        /// one in oldPosition, and returns it.
        /// </summary>
        public Finger GetMouseTouch(int index, ref Finger finger)
        {
            if (finger == null)
            {
                finger = new Finger();
                finger.position = Input.mousePosition;
                finger.startPosition = finger.position;
            }
            finger.fingerIndex = index;
            finger.touchCount = TouchCount();
            finger.oldPosition = finger.position;
            finger.position = Input.mousePosition;
            finger.deltaPosition = finger.position - finger.oldPosition;
            return finger;
        }

        public bool IsTouchedOnUILayer(int index)
        {
            return EventSystem.current != null && EventSystem.current.IsPointerOverGameObject();
        }
    }
}
