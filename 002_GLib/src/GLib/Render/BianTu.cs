/*
 * Drives one task step that shows a plane and a board object, marks the plane with a click effect,
 * and finishes the step when it is pressed while m_CanDraw is true or when an
 * ANSWERCAR_ALING_START event carries this task's id. Init must run before that event can match,
 * because Init is where the id is stored. OperateEnd and Release both hide the two objects again.
 */
using System;
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    public class BianTu : OperateBase
    {
        public GameObject m_S00_Plane;
        public GameObject M_QiBan;

        /// <summary>
        /// Task id copied from TaskInfo in Init. It stays 0 until then, and 0 never matches the
        /// start event.
        /// </summary>
        private int id;
        public override void Init(TaskInfo info)
        {
            base.Init(info);
            
            m_S00_Plane.SetActive(true);
            M_QiBan.SetActive(true);
            id = info.Id;
            GHelp.FireExecute(ConstDefineGM3D.OPERATE_TASK_CLICK_EFFECT, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE, Convert.ToUInt32(info.Id), m_S00_Plane);
            GHelp.SetLastMatQiBanName(info.MaskTextureName);
            
            
        }



        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            // The camera moves only when the collider is being enabled, so disabling the collider
            // leaves the view as it is.
            if (isEnable)
            {
                GHelp.SetCamera(10, 1, true, null, 5f);
            }
        }

        public override void SubEvent()
        {
            base.SubEvent();
            GlobalGame.Instance.EventEngine.Subscibe(this, ConstDefineGM3D.ANSWERCAR_ALING_START, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE);
        }

        public override void UnSubEvent()
        {
            base.UnSubEvent();
            GlobalGame.Instance.EventEngine.UnSubscibe(this, ConstDefineGM3D.ANSWERCAR_ALING_START, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE);
        }
        public override void OperateEnd(bool isSuccess)
        {
            base.OperateEnd(isSuccess);
            m_S00_Plane.SetActive(false);
            M_QiBan.SetActive(false);
        }

        public override void Release()
        {
            base.Release();
            m_S00_Plane.SetActive(false);
            M_QiBan.SetActive(false);
        }

        public override void OnPress()
        {
            base.OnPress();
            // m_CanDraw is inherited; a press while it is false does nothing beyond base.OnPress.
            if (m_CanDraw)
            {
                OperateEnd(true);
            }
        }
        public override void StartStatus()
        {
            base.StartStatus();
        }
        public override void EndStatus()
        {
            base.EndStatus();
            
        }
        public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            base.OnExecute(wEventID, bSrcType, dwSrcID, pContext);
            switch (wEventID)
            {
                case ConstDefineGM3D.ANSWERCAR_ALING_START:
                    // The cast expects a boxed int, so any other context throws. Example: id 7
                    // with context 7 ends the step, context 8 is ignored, and an id of 0 never
                    // ends it here.
                    if (id == (int)pContext && id != 0)
                    {
                        OperateEnd(true);
                    }
                    break;
            }
        }

    }
}
