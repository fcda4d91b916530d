/*
 * Runs a step that is ended by a tool use followed by a timed effect. The required tool id and the
 * task id come from Init, enabling the collider shows m_YinBan, and a matching
 * SUBOPERATE_TASK_USETOOL event outlines the object. Pressing with that tool held swaps m_YinBan
 * for m_ShaoBei and starts a camera move. The camera move's callback, MoveEnd, starts a two-second
 * coroutine that finally calls OperateEnd(true).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    /// <summary>
    /// 销毁遮挡物+火苗
    /// </summary>
    public class ShaoBei : OperateBase
    {
        public GameObject m_YinBan;
        public GameObject m_ShaoBei;

        private string toolID = "";
        private int m_id = 0;

        /// <summary>
        /// Handle of the pending End coroutine, or null when none is running; OperateEnd uses it to
        /// cancel the wait.
        /// </summary>
        private Coroutine m_TimeCoroutine;

        public override void Init(TaskInfo info)
        {
            base.Init(info);
            toolID = info.TaskUseTool;
            m_id = info.Id;
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable)
            {
                m_YinBan.SetActive(true);
            }
        }

        public override void OperateEnd(bool isSuccess)
        {
            m_YinBan.SetActive(false);
            m_ShaoBei.SetActive(false);
            // Stops the delayed finish when the step is ended some other way first, so End does
            // not call OperateEnd a second time.
            if (m_TimeCoroutine != null)
            {
                StopCoroutine(m_TimeCoroutine);
            }
            SetOutLine(false);
            base.OperateEnd(isSuccess);
        }

        public override void SubEvent()
        {
            base.SubEvent();
            GlobalGame.Instance.EventEngine.Subscibe(this, ConstDefineGM3D.SUBOPERATE_TASK_USETOOL, EVENT_SUBSCIBE_MODE.EVENT_SCRIPT);
        }

        public override void UnSubEvent()
        {
            base.UnSubEvent();
            GlobalGame.Instance.EventEngine.UnSubscibe(this, ConstDefineGM3D.SUBOPERATE_TASK_USETOOL, EVENT_SUBSCIBE_MODE.EVENT_SCRIPT);
        }


        public override void OnPress()
        {
            base.OnPress();
            string pressname = toolID;
            if (GlobalGame.Instance.ToolMgr.GetTool() != null)
            {
                ToolBase tb = GlobalGame.Instance.ToolMgr.GetTool().GetComponent<ToolBase>();
                if (tb != null)
                {
                    if (pressname == tb.G_SelfTool.Id.ToString())
                    {
                        // No OperateEnd here: the step finishes only after the camera move
                        // completes and End's two-second wait has passed.
                        m_ShaoBei.SetActive(true);
                        m_YinBan.SetActive(false);
                        GHelp.SetCamera(26, 1, true, MoveEnd, 5);
                        SetOutLine(false);
                    }
                }
            }
        }


        private IEnumerator End()
        {
            yield return new WaitForSeconds(2);
            // Cleared before OperateEnd, so that call finds no pending coroutine and does not stop
            // the coroutine it is running in.
            m_TimeCoroutine = null;
            OperateEnd(true);
        }

        /// <summary>
        /// Public so it can be passed as the SetCamera callback in OnPress.
        /// </summary>
        public void MoveEnd()
        {
            m_TimeCoroutine = StartCoroutine(End());
        }

        public override void Release()
        {
            base.Release();
            m_ShaoBei.SetActive(false);
            m_YinBan.SetActive(false);
        }

        // Update is called once per frame
        public override void Update()
        {
            base.Update();
        }

        public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            base.OnExecute(wEventID, bSrcType, dwSrcID, pContext);
            switch (wEventID)
            {
                case ConstDefineGM3D.SUBOPERATE_TASK_USETOOL:
                    {
                        int toolid = (int)pContext;
                        // Outlines only for this task's own event: the boxed int context must
                        // equal the tool id and the source id must equal m_id.
                        if (toolid.ToString() == toolID && m_id == (int)dwSrcID)
                        {
                            SetOutLine(true);
                        }
                        break;
                    }
            }
        }

    }
}
