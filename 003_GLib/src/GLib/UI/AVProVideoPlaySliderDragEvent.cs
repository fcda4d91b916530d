/*
 * Relays presses, drags and releases on the video slider to its play window and that window's
 * video wrapper. Press and drag report the slider as held and release reports it let go;
 * BlockUnityInput is fired with false on press and true on release.
 */
using GLib.Common;
using GLib.Render;
using UnityEngine;
using UnityEngine.EventSystems;

namespace GLib.UI
{
    public class AVProVideoPlaySliderDragEvent : MonoBehaviour, IPointerUpHandler, IDragHandler, IPointerDownHandler
    {
        public AVProVideoPlayWindowBase m_aVProVideoPlayWindowBase;
        public void Start()
        {
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            GHelp.FireExecute((ushort)UIEventID.BlockUnityInput, (byte)EEventSrcType.UI, 0, false);
            m_aVProVideoPlayWindowBase.IsSliderClick(true);
            m_aVProVideoPlayWindowBase.m_AVproVideoVirtual.SliderClick(true);
        }
        public void OnDrag(PointerEventData eventData)
        {
            // Repeated on each drag so an unlocked window keeps its controls shown and its hide
            // timer cancelled while the thumb moves.
            m_aVProVideoPlayWindowBase.IsSliderClick(true);
            m_aVProVideoPlayWindowBase.m_AVproVideoVirtual.SliderClick(true);
        }
        public void OnPointerUp(PointerEventData eventData)
        {
            GHelp.FireExecute((ushort)UIEventID.BlockUnityInput, (byte)EEventSrcType.UI, 0, true);
            m_aVProVideoPlayWindowBase.IsSliderClick(false);
            m_aVProVideoPlayWindowBase.m_AVproVideoVirtual.SliderClick(false);
        }
        public void OnDestroy()
        {
        }
    }
}
