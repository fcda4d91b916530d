/*
 * Shows a front object and a cube for one task step, and hides both when the step ends or is
 * released. The step ends on a press while m_CanDraw is true, or when EVENT_ID_HUAGAO carries this
 * task's id. The front object goes to OprateID listeners only when the collider is opened, not in
 * Init.
 */
using static GLib.Common.NTGlobal;
using GLib.Common;
using UnityEngine;
using UnityEngine.Events;

namespace GLib.Render
{
    public class HuaGao : OperateBase
    {
        public GameObject ZhengMian;
        public GameObject Cube;

        /// <summary>
        /// Task id set in Init. It is read when the collider opens and when the event context is
        /// matched.
        /// </summary>
        private int id;

        public override void Init(TaskInfo info)
        {
            base.Init(info);
            id = info.Id;

            ZhengMian.SetActive(true);
            Cube.SetActive(true);
        }

        public override void OnPress()
        {
            if (m_CanDraw)
            {
                OperateEnd(true);
            }
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);

            if (isEnable)
            {
                // Uses the id stored in Init, so an OpenCollider call made before Init would send
                // 0.
                GHelp.FireExecute(OprateID, ByClientScript, (uint)id, ZhengMian);

                GHelp.SetCamera(10, 1, true, null, 5f);
            }
        }

        public override void Release()
        {
            base.Release();

            ZhengMian.SetActive(false);
            Cube.SetActive(false);
        }

        public override void SubEvent()
        {
            base.SubEvent();

            GlobalGame.Instance.EventEngine.Subscibe(this, NTGlobal.EVENT_ID_HUAGAO, ByClientScript, 0);
        }

        public override void UnSubEvent()
        {
            base.UnSubEvent();

            GlobalGame.Instance.EventEngine.UnSubscibe(this, NTGlobal.EVENT_ID_HUAGAO, ByClientScript, 0);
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
            base.OperateEnd(isSuccess);

            ZhengMian.SetActive(false);
            Cube.SetActive(false);
        }

        public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            base.OnExecute(wEventID, bSrcType, dwSrcID, pContext);

            switch (wEventID)
            {
                case NTGlobal.EVENT_ID_HUAGAO:
                    // Unboxes the context as an int. A zero id never matches, so this event cannot
                    // end a step whose Init has not run.
                    if (id == (int)pContext && id != 0)
                    {
                        OperateEnd(true);
                    }
                    break;
            }
        }
    }
}
