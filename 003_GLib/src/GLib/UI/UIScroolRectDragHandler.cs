/*
 * Tracks whether a drag is under way on this object. m_isDrag turns true on begin-drag and false
 * on end-drag events.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace GLib.UI
{
    public class UIScroolRectDragHandler : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
    {
        public bool m_isDrag = false;

        private void Start()
        {
        }

        public void OnDrag(PointerEventData data)
        {
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            m_isDrag = true;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            m_isDrag = false;
        }
    }
}
