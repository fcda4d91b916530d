/*
 * Handles a task step finished by clicking with the tool the task names. Opening the collider
 * moves the camera, shows m_GO and copies the base's task info into m_info. A tool-use event for
 * the matching tool and task outlines the object. A press with a matching current tool clears the
 * outline and ends the step. Ending and releasing hide m_GO and clear m_info.
 */
using GLib.Common;
using UnityEngine;
using UnityEngine.Events;

namespace GLib.Render
{
    /// <summary>
    /// 使用指定工具点击完成任务
    /// </summary>
    public class PressNextTask : OperateBase
    {
        public GameObject m_GO;

        /// <summary>
        /// Set only when the collider is opened and cleared on end or release, so it also marks
        /// whether the step is active.
        /// </summary>
        private TaskInfo m_info = null;

        public override void Init(TaskInfo info)
        {
            base.Init(info);
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable == true)
            {
                GHelp.SetCamera((int)(POSTITVEType._21), 1, true);
                m_GO.SetActive(true);
                m_info = G_operateInfo;
            }
        }
        public override void OperateEnd(bool isSuccess)
        {

            m_GO.SetActive(false);
            m_info = null;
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
            if (GlobalGame.Instance.ToolMgr.GetTool() != null)
            {
                ToolBase toolBase = GlobalGame.Instance.ToolMgr.GetTool().GetComponent<ToolBase>();
                if (toolBase != null)
                {
                    // Depends on m_info having been set by OpenCollider. The current tool's
                    // numeric Id is compared with TaskUseTool as text.
                    if (m_info.TaskUseTool == toolBase.G_SelfTool.Id.ToString())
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
            m_GO.SetActive(false);
            m_info = null;
            base.Release();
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
                        // Tool-use events that arrive before the collider opens, or after the step
                        // ends, are ignored because m_info is null then.
                        if (m_info == null)
                        {
                            return;
                        }
                        if (id.ToString() == m_info.TaskUseTool && m_info.Id == (int)dwSrcID)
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
