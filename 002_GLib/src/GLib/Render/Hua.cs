/*
 * Runs a writing step. Init shows a paper object with a click effect and listens for
 * SUBOPERATE_TASK_HUA. When that event names the Hua tool, the object is outlined and IsShow opens
 * it to presses. A press then ends the step, which fires OPERATE_TASK_END_DRAW, hides the paper
 * and removes the outline.
 */
using System;
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    /// <summary>
    /// 写字P2AB
    /// </summary>
    public class Hua : OperateBase
    {
        /// <summary>
        /// Gate for OnPress. Within this class only OnExecute sets it, and always to true.
        /// </summary>
        public bool IsShow;
        public GameObject m_Zhi;

        public override void Init(TaskInfo info)
        {
            // Subscribed in Init rather than SubEvent and removed only in OnDestroy, so this
            // subscription stays in place across UnSubEvent calls.
            GlobalGame.Instance.EventEngine.Subscibe(this, ConstDefineGM3D.SUBOPERATE_TASK_HUA, EVENT_SUBSCIBE_MODE.EVENT_SCRIPT, 0);
            base.Init(info);
            m_Zhi.SetActive(true);
            GHelp.FireExecute(ConstDefineGM3D.OPERATE_TASK_CLICK_EFFECT, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE, Convert.ToUInt32(info.Id), m_Zhi);
        }


        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable)
            {
                GHelp.SetCamera(21, 1, true, null, 5);
            }
        }


        public override void OperateEnd(bool isSuccess)
        {
            GHelp.FireExecute(ConstDefineGM3D.OPERATE_TASK_END_DRAW, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE, 0, "");
            base.OperateEnd(isSuccess);
            m_Zhi.SetActive(false);
            SetOutLine(false);
        }

        public override void OnPress()
        {
            // Until the Hua tool event arrives, presses are ignored and base.OnPress is not called
            // either.
            if (IsShow)
            {
                base.OnPress();
                OperateEnd(true);
            }
        }

        public override void Release()
        {
            base.Release();
            SetOutLine(false);
            m_Zhi.SetActive(false);
        }

        // Update is called once per frame
        public override void Update()
        {
            base.Update();
        }
        public override void OnDestroy()
        {
            UnSubEvent();

            GlobalGame.Instance.EventEngine.UnSubscibe(this, ConstDefineGM3D.SUBOPERATE_TASK_HUA, EVENT_SUBSCIBE_MODE.EVENT_SCRIPT, 0);
        }

        public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            base.OnExecute(wEventID, bSrcType, dwSrcID, pContext);
            switch (wEventID)
            {
                case ConstDefineGM3D.SUBOPERATE_TASK_HUA:
                    {
                        // A context that is not a ToolInfo throws here; a null context passes the
                        // cast and is skipped by the check below.
                        ToolInfo toolinfo = (ToolInfo)pContext;
                        if (toolinfo != null)
                        {
                            // Example: a ToolInfo whose Id equals (int)modelTypeEnum.Hua enables
                            // presses, while any other tool id leaves IsShow unchanged.
                            if (toolinfo.Id == (int)modelTypeEnum.Hua)
                            {
                                SetOutLine(true);
                                IsShow = true;
                            }
                        }
                        break;

                    }
            }
        }

    }
}
