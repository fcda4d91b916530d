/*
 * Runs a step that ends when a specific tool is used. Init stores the required tool id and the
 * task id, enabling the collider shows m_YinSi, and a SUBOPERATE_TASK_USETOOL event naming that
 * tool for this task outlines the object. A press while that tool is held clears the outline,
 * hides m_YinSi and ends the step. Release does the same hiding without ending the step.
 */
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    /// <summary>
    /// 遮挡物+火苗
    /// </summary>
    public class YinSi : OperateBase
    {
        public GameObject m_YinSi;    

        /// <summary>
        /// Kept as text, so "5" matches a held tool whose id is 5.
        /// </summary>
        private string toolID = "";
        private int m_id = 0;
        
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
                m_YinSi.SetActive(true);
            }
        }

        public override void OperateEnd(bool isSuccess)
        {
            SetOutLine(false);
            m_YinSi.SetActive(false);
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
            string name = toolID;
            // A missing tool, a tool without ToolBase, or a wrong id leaves the step running.
            if (GlobalGame.Instance.ToolMgr.GetTool() != null)
            {
                ToolBase tb = GlobalGame.Instance.ToolMgr.GetTool().GetComponent<ToolBase>();
                if (tb != null)
                {
                    if (name == tb.G_SelfTool.Id.ToString())
                    {
                        SetOutLine(false);
                        OperateEnd(true);
                    }
                }
            }
        }

        public override void Release()
        {
            base.Release();
            SetOutLine(false);
            m_YinSi.SetActive(false);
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
                        // Outlines only for this task's own event: the source id must equal m_id
                        // and the boxed int context must equal the tool id.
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
