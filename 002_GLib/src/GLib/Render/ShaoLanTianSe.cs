/*
 * Runs a task step that needs two actions: first the model is clicked, then it is pressed with the
 * right tool. Opening the collider resets isZhanQi, moves the camera, shows m_GO and copies the
 * task info. A model-click event sets isZhanQi and outlines the object; a press before that
 * returns early. A matching tool-use event raises the select event with state 1, and ending or
 * releasing raises it with state 2.
 */
using GLib.Common;
using UnityEngine;
using UnityEngine.Events;

namespace GLib.Render
{
    /// <summary>
    /// 烧蓝填色任务
    /// </summary>
    public class ShaoLanTianSe : OperateBase
    {
        public GameObject m_GO;

        private TaskInfo m_info = null;

        private bool isToolYes = false;

        //专气
        private bool isZhanQi = false;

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
                // Cleared on each opening, so a model click from an earlier run cannot let the
                // first press end this run.
                isZhanQi = false;
                GHelp.SetCamera((int)(POSTITVEType._21), 1, true);

            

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
            // State 2 is sent before the base end, and ModelClick turns its outline off for any
            // state other than 1.
            GHelp.FireExecute((ushort)GameEvent.GameSelect, (byte)MessageSrcType.UI, 0, 2);
            base.OperateEnd(isSuccess);
            isZhanQi = false;
        }



        public override void SubEvent()
        {
            base.SubEvent();

            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GameUseTool, (byte)MessageSrcType.Tool, 0);

            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GameConfirmBasket, (byte)MessageSrcType.UI, 0);
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.ModelClick, (byte)MessageSrcType.UI, 0);


        }
        public override void UnSubEvent()
        {
            base.UnSubEvent();
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GameUseTool, (byte)MessageSrcType.Tool, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GameConfirmBasket, (byte)MessageSrcType.UI, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.ModelClick, (byte)MessageSrcType.UI, 0);
        }
        public override void OnPress()
        {

            base.OnPress();

            // Presses are ignored until a model-click event has arrived since the collider last
            // opened.
            if (isZhanQi == false)
            {
                return;
            }
            if (GlobalGame.Instance.ToolMgr.GetTool() != null)
            {
                ToolBase toolBase = GlobalGame.Instance.ToolMgr.GetTool().GetComponent<ToolBase>();
                if (toolBase != null)
                {
                    // Semicolon entries end the step only after a Yes confirmation; single entries
                    // end it when the held tool's id equals TaskUseTool as text.
                    if (m_info.TaskUseTool.Contains(";"))
                    {
                        if (isToolYes == true)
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
            // Release also sends state 2, so outlines raised through the select event do not
            // outlast the step.
            GHelp.FireExecute((ushort)GameEvent.GameSelect, (byte)MessageSrcType.UI, 0, 2);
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
                        if (id.ToString() == m_info.TaskUseTool && m_info.Id == (int)dwSrcID)
                        {
                            // Rather than outlining itself, this raises the select event with
                            // state 1, which ModelClick handles by turning its outline on.
                            GHelp.FireExecute((ushort)GameEvent.GameSelect, (byte)MessageSrcType.UI, 0, 1);
                        }
                        else
                        {
                            
                        }

                    }
                    break;
                case (ushort)GameEvent.GameConfirmBasket:
                    if ("Yes" == (string)pContext)
                    {
                        isToolYes = true;
                    }
                    break;
                case (ushort)GameEvent.ModelClick:
                    {
                      
                        // Any model-click event is accepted, because ModelClick sends no identity
                        // of the clicked model.
                        isZhanQi = true;
                        SetOutLine(true);

                    }
                    break; 

            }
        }




    }
}
