/*
 * Handles a task step finished by pressing while the correct tool is selected. Init stores the
 * task's tool id and task id, and opening the collider shows m_go. A tool-use event for that tool
 * and task outlines the object. A press compares the tool manager's current tool with the stored
 * id and, on a match, ends the step. OperateEnd and Release both hide m_go and clear the outline.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Render
{
    /// <summary>
    /// 一体成型正负极焊粉
    /// </summary>
    public class HanFen : OperateBase
    {
        public GameObject m_go;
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
            if (isEnable == true)
            {
                m_go.SetActive(true);


            }
        }
        public override void OperateEnd(bool isSuccess)
        {
            m_go.SetActive(false);
            SetOutLine(false);
            base.OperateEnd(isSuccess);

        }



        public override void SubEvent()
        {
            base.SubEvent();

            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GameUseTool, (byte)MessageSrcType.Tool, 0);
        }
        public override void UnSubEvent()
        {
            base.UnSubEvent();
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GameUseTool, (byte)MessageSrcType.Tool, 0);
        }

        public override void OnPress()
        {
            base.OnPress();
            string toolid = toolID;
            // Nothing happens unless the tool manager holds a tool object with a ToolBase
            // component. Ids are compared as text, so tool Id 7 matches only toolID "7".
            if (GlobalGame.Instance.ToolMgr.GetTool() != null)
            {
                ToolBase toolBase = GlobalGame.Instance.ToolMgr.GetTool().GetComponent<ToolBase>();
                if (toolBase != null)
                {
                    if (toolid == toolBase.G_SelfTool.Id.ToString())
                    {
                        SetOutLine(false);
                        OperateEnd(true);
                    }
                }


            }
        }


        /// <summary>
        /// 释放
        /// </summary>
        public override void Release()
        {
            m_go.SetActive(false);
            base.Release();
            SetOutLine(false);



        }

        public override void Update()
        {
            base.Update();
        }

        public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            base.OnExecute(wEventID, bSrcType, dwSrcID, pContext);
            switch (wEventID)
            {
                case (ushort)GameEvent.GameUseTool:
                    {
                        int id = (int)pContext;
                        // pContext must be a boxed int. The outline turns on only when that id, as
                        // text, equals toolID and the event's source id equals this step's task
                        // id.
                        if (id.ToString() == toolID && m_id == (int)dwSrcID)
                        {
                            SetOutLine(true);
                        }
                        else
                        {
                            
                        }

                    }
                    break;

            }
        }





    }
}
