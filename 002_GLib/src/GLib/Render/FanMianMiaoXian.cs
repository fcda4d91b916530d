/*
 * Runs a step that shows a plane and a first HuaGao object at a fixed local position. On
 * completion it moves itself to a second fixed spot, shows the second HuaGao object and disables
 * the plane's collider. Completion comes from a press while m_CanDraw is true or from an
 * ANSWERCAR_ALING_START event whose context equals the task id. Release undoes the changes that
 * Init and OperateEnd made, so the object can run the step again from the start position.
 */
using System;
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    /// <summary>
    /// 反面描线P2AB
    /// </summary>
    public class FanMianMiaoXian : OperateBase
    {
        public GameObject m_S00_Plane;
        public GameObject m_HuaGao1;
        public GameObject m_HuaGao2;
        private int id;

        /// <summary>
        /// Start position applied in Init and restored in Release; OperateEnd replaces it with a
        /// different fixed position.
        /// </summary>
        private Vector3 pos = new Vector3(-0.352f, 1.3028f, 0.002f);

        public override void Init(TaskInfo info)
        {
            base.Init(info);
            id = info.Id;
            m_S00_Plane.SetActive(true);
            m_HuaGao1.SetActive(true);
            // Re-enabled here because OperateEnd turns the plane's collider off.
            m_S00_Plane.GetComponent<Collider>().enabled = true;
            GHelp.FireExecute(ConstDefineGM3D.OPERATE_TASK_CLICK_EFFECT, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE, Convert.ToUInt32(info.Id), m_S00_Plane);
            transform.localPosition = pos;
        }

        public override void OnPress()
        {
            // A press while m_CanDraw is false is ignored.
            if (m_CanDraw)
            {
                OperateEnd(true);
            }
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if(isEnable)
            {
                GHelp.SetCamera(10, 1, true, null, 5f);
            }
            
        }

        public override void SubEvent()
        {
            base.SubEvent();
            GlobalGame.Instance.EventEngine.Subscibe(this, ConstDefineGM3D.ANSWERCAR_ALING_START, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE);
            // The switch in OnExecute has no case for OPERATE_SHOW, so those events reach only
            // base.OnExecute.
            GlobalGame.Instance.EventEngine.Subscibe(this, ConstDefineGM3D.OPERATE_SHOW, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE);
        }

        public override void UnSubEvent()
        {
            base.UnSubEvent();
            GlobalGame.Instance.EventEngine.UnSubscibe(this, ConstDefineGM3D.ANSWERCAR_ALING_START, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, ConstDefineGM3D.OPERATE_SHOW, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE);
        }

        public override void Update()
        {
            base.Update();
        }

        public override void StartStatus()
        {
            base.StartStatus();
        }
        public override void EndStatus()
        {
            base.EndStatus();

        }
        public override void OperateEnd(bool isSuccess)
        {
            transform.localPosition = new Vector3(-0.684f,1.306f,0.621f);
            m_HuaGao2.SetActive(true);
            // Turning off the plane's collider stops further presses on it until Release or Init
            // enables it again.
            m_S00_Plane.GetComponent<Collider>().enabled = false;
            base.OperateEnd(isSuccess);
        }

        public override void Release()
        {
            base.Release();
            m_S00_Plane.SetActive(false);
            m_HuaGao1.SetActive(false) ;
            m_HuaGao2.SetActive(false);
            // Reactivates this object itself, so after the reset it is active and back at pos.
            gameObject.SetActive(true);
            m_S00_Plane.GetComponent<Collider>().enabled = true;
            transform.localPosition = pos;
        }
        public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            base.OnExecute(wEventID, bSrcType, dwSrcID, pContext);
            switch (wEventID)
            {
                case ConstDefineGM3D.ANSWERCAR_ALING_START:
                    // A non-int context throws on the cast, and an id of 0 never ends the step
                    // here.
                    if (id == (int)pContext && id != 0)
                    {
                        OperateEnd(true);
                    }
                    break;
            }
        }



    }
}
