/*
 * Turns a press into a recording: pointer-down calls StartRecord on the linked ComRecordWidget,
 * and pointer-up calls RecordOver, which ends the take and runs its callbacks.
 */
using GLib.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GLib.UI
{
    public class RecordControl : UICell, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// Must be assigned, since both pointer handlers use it.
        /// </summary>
        public ComRecordWidget m_ComRecordWidget;

        public void Awake()
        {
            
        }

        public void Start()
        {

        }

        public void OnDestroy()
        {
           
        }
        public void OnPointerDown(PointerEventData eventData)
        {
            m_ComRecordWidget.StartRecord();
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            m_ComRecordWidget.RecordOver();
        }
    }
}
