/*
 * Runs a cover step that ends when a specific tool is used. Init stores the required tool id and
 * the task id and shows the optional m_YinBan cover. Enabling the collider outlines the object at
 * once, and a matching SUBOPERATE_TASK_USETOOL event also outlines it. A press while that tool is
 * held removes the outline, hides the cover and ends the step.
 */
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    //遮盖物 2AB P2
    public class YinBan :OperateBase
    {
        public GameObject m_YinBan;    

        /// <summary>
        /// Text form of the required tool id, compared with the held tool's id through ToString.
        /// </summary>
        private string toolID = "";
        private int m_id = 0;
        
        public override void Init(TaskInfo info)
        {
            base.Init(info);
            toolID = info.TaskUseTool;
            // The cover is optional here, and OperateEnd and Release also check it before use.
            if (m_YinBan != null)
            {
                m_YinBan.SetActive(true);
            }
            m_id = info.Id;
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            // Unlike the tool-event path, this outlines the object without checking which tool is
            // held.
            if (isEnable)
            {
                SetOutLine(true);
            }
        }

        public override void OperateEnd(bool isSuccess)
        {
            if (m_YinBan != null)
            {
                m_YinBan.SetActive(false);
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
            // With no tool held, a tool without ToolBase, or a different tool id, the press does
            // nothing beyond base.OnPress.
            if (GlobalGame.Instance.ToolMgr.GetTool() != null)
            {
                ToolBase tb = GlobalGame.Instance.ToolMgr.GetTool().GetComponent<ToolBase>();
                if (tb != null)
                {
                    if (toolID == tb.G_SelfTool.Id.ToString())
                    {
                        SetOutLine(false);
                        OperateEnd(true);
                    }
                }
            }
        }

        public override void Release()
        {
            // The cover is hidden before base.Release runs, and the outline is cleared after it.
            if (m_YinBan != null)
            {
                m_YinBan.SetActive(false);
            }
            base.Release();
            SetOutLine(false);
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
                        // Both the tool id in the context and the source id must match this task;
                        // a non-int context throws on the cast.
                        if (toolid.ToString() == toolID&&m_id == (int)dwSrcID)
                        {
                            SetOutLine(true);
                        }
                        break;
                    }
            }
        }

    }
}
