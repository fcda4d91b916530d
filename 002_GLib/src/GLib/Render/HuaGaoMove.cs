/*
 * Runs a step that shows an outline object and a plane, and ends it as a success on any press,
 * with no m_CanDraw check. Ending moves the outline object to a fixed local position, enables this
 * object's MeshRenderer and rotates m_HuaGao1. Init and Release rotate m_HuaGao1 back to (0, -90,
 * 0). An EVENT_ID_HUAGAOMOVE event, which TuoGao fires when it ends, hides the outline object.
 */
using static GLib.Common.NTGlobal;
using GLib.Common;
using UnityEngine;
using UnityEngine.Events;

namespace GLib.Render
{
    public class HuaGaoMove : OperateBase
    {
        public GameObject m_FanMianMiaoXian;
        public GameObject m_HuaGao1;
        public GameObject m_Plane;
        /// <summary>
        /// Starting local position of m_FanMianMiaoXian, captured in Init and restored there each
        /// time the step starts.
        /// </summary>
        Vector3 pos = new Vector3(0, 0, 0);

        public override void Init(TaskInfo info)
        {
            base.Init(info);
            m_FanMianMiaoXian.SetActive(true);
            m_Plane.SetActive(true);
            // The position is captured only while pos.x is still 0. The first Init records it, and
            // later calls reuse it after OperateEnd has moved the object. If the object's own x is
            // 0, the capture repeats on every Init.
            if (pos.x == 0)
            {
                pos = m_FanMianMiaoXian.transform.localPosition;
            }
            // The outline stays off until OpenCollider turns it on.
            SetOutLine(false);
            m_HuaGao1.transform.localEulerAngles = new Vector3(0, -90, 0);
            m_FanMianMiaoXian.transform.localPosition = pos;
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable)
            {
                SetOutLine(true);
                GHelp.SetCamera(10, 1, true, null, 5f);
            }

        }

        public override void SubEvent()
        {
            base.SubEvent();

            GlobalGame.Instance.EventEngine.Subscibe(this, NTGlobal.EVENT_ID_HUAGAOMOVE, ByClientScript, 0);
        }

        public override void UnSubEvent()
        {
            base.UnSubEvent();

            GlobalGame.Instance.EventEngine.UnSubscibe(this, NTGlobal.EVENT_ID_HUAGAOMOVE, ByClientScript, 0);
        }

        public override void OperateEnd(bool isSuccess)
        {
            base.OperateEnd(isSuccess);
            m_FanMianMiaoXian.transform.localPosition = new Vector3(-0.352f, 1.303f, 0.002f);
            if (m_HuaGao1 != null)
            {
                // Enables the MeshRenderer on the object this script sits on, not the one on
                // m_HuaGao1.
                GetComponent<MeshRenderer>().enabled = true;
                m_HuaGao1.transform.localEulerAngles = new Vector3(0, 90, 180);
            }
            if (m_Plane != null)
            {
                m_Plane.SetActive(false);
            }
            SetOutLine(false);
        }

        public override void Release()
        {
            base.Release();
            if (m_HuaGao1 != null)
            {
                m_HuaGao1.transform.localEulerAngles = new Vector3(0, -90, 0);
            }
            if (m_Plane != null)
            {
                m_Plane.SetActive(false);
            }
        }

        public override void OnPress()
        {
            base.OnPress();
            OperateEnd(true);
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
                case NTGlobal.EVENT_ID_HUAGAOMOVE:

                    m_FanMianMiaoXian.SetActive(false);
                    break;
            }
        }
    }
}
