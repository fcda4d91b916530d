/*
 * Handles a task step finished by pressing with a tool. TaskUseTool may name a single tool or hold
 * a list containing semicolons. Opening the collider shows m_GO and copies the task info. Tool-use
 * events outline the object for a matching single tool, and a UI confirm-basket event with the
 * text Yes sets isToolYes. A press ends the step when the current tool matches a single-tool
 * entry, or, for a semicolon entry, once isToolYes is set. Ending and releasing hide m_GO and
 * clear the info and the flag.
 */
using GLib.Common;
using UnityEngine;
using UnityEngine.Events;

namespace GLib.Render
{
    /// <summary>
    /// 点击到工具任务
    /// </summary>
    public class PressToolTask : OperateBase
    {
        public GameObject m_GO;

        private TaskInfo m_info = null;

        /// <summary>
        /// Set only by a confirm-basket event whose context is exactly "Yes"; reset by Init,
        /// OperateEnd and Release.
        /// </summary>
        private bool isToolYes = false;
        public override void Init(TaskInfo info)
        {
            base.Init(info);
            isToolYes = false;
        }
        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable == true)
            {
                m_GO.SetActive(true);
                m_info = G_operateInfo;
            }
        }
        public override void OperateEnd(bool isSuccess)
        {

            m_GO.SetActive(false);
            m_info = null;
            isToolYes = false;
            SetOutLine(false);
            base.OperateEnd(isSuccess);
        }



        public override void SubEvent()
        {
            base.SubEvent();

            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GameUseTool, (byte)MessageSrcType.Tool, 0);
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GameConfirmBasket, (byte)MessageSrcType.UI, 0);
        }
        public override void UnSubEvent()
        {
            base.UnSubEvent();
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GameUseTool, (byte)MessageSrcType.Tool, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GameConfirmBasket, (byte)MessageSrcType.UI, 0);
        }

        public override void OnPress()
        {

            base.OnPress();

            if (GlobalGame.Instance.ToolMgr.GetTool() != null)
            {
                ToolBase toolBase = GlobalGame.Instance.ToolMgr.GetTool().GetComponent<ToolBase>();
                if (toolBase != null)
                {
                    // For a semicolon entry, the held tool's id is never compared; only the
                    // earlier Yes confirmation decides, though some tool must still be held. For
                    // example, "3;4" ends the step only after Yes, while "3" ends it when tool 3
                    // is held.
                    if (m_info.TaskUseTool.Contains(";"))
                    {
                        if(isToolYes == true)
                        {
                            SetOutLine(false);
                            OperateEnd(true);
                        }
                    }
                    else
                    {
                        if (m_info.TaskUseTool == toolBase.G_SelfTool.Id.ToString())
                        {
                            SetOutLine(false);
                            OperateEnd(true);
                        }
                    }
                  
                }
            }
        }


        /// <summary>
        /// 释放
        /// </summary>
        public override void Release()
        {
            isToolYes = false;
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
                        if (m_info == null)
                        {
                            return;
                        }
                        // An int's text never contains a semicolon, so only single-tool entries
                        // can be outlined by this event.
                        if (id.ToString() == m_info.TaskUseTool && m_info.Id == (int)dwSrcID)
                        {
                            SetOutLine(true);
                        }
                        else
                        {
                            
                        }

                    }
                    break;
                case (ushort)GameEvent.GameConfirmBasket:
                    // Any other text leaves the flag as it was rather than clearing it. pContext
                    // must be a string or null for the cast to succeed.
                    if ("Yes" == (string)pContext)
                    {
                        isToolYes = true;
                    }
                    break;

            }
        }




    }
}
