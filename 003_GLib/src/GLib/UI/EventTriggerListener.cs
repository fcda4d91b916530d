using UnityEngine;
using UnityEngine.EventSystems;

namespace GLib.UI
{
    /// <summary>
    /// Passes the pointer's click, down and up on this object to whoever set the delegates.
    /// </summary>
    public class EventTriggerListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
    {
        public delegate void VoidDelegate(EventTriggerListener go);

        public VoidDelegate onClick;
        public VoidDelegate onDown;
        public VoidDelegate onUp;

        public void OnPointerClick(PointerEventData eventData)
        {
            if (onClick != null)
                onClick(this);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (onDown != null)
                onDown(this);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (onUp != null)
                onUp(this);
        }
    }
}
