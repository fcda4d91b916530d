/*
 * Tool-checked step on m_YinSi. Init caches the required tool id and task id, and opening the
 * collider switches the camera and shows m_YinSi. A tool-use event outlines the object when both
 * its tool id and its source id match. A press ends the operation as a success only when the tool
 * in hand has the required id. Ending or releasing hides m_YinSi and clears the outline.
 */
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    public class QiaSiLiu : OperateBase
    {

        public GameObject m_YinSi;

        private string toolID = "";
        /// <summary>
        /// Task id from Init, compared with dwSrcID so that events for other tasks do not outline
        /// this object.
        /// </summary>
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

                GHelp.SetCamera(21, 1);
                m_YinSi.SetActive(true);
            }
        }

        public override void OperateEnd(bool isSuccess)
        {
            m_YinSi.SetActive(false);
            SetOutLine(false);
            base.OperateEnd(isSuccess);
        }


        public override void SubEvent()
        {
            base.SubEvent();
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)MainGame.EventOne.OneOfAllUseTool, (byte)EventSouceType.UI, 0);
        }

        public override void UnSubEvent()
        {
            base.UnSubEvent();
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)MainGame.EventOne.OneOfAllUseTool, (byte)EventSouceType.UI, 0);
        }

        public override void OnPress()
        {
            base.OnPress();
            ToolBase tl = null;
            // No tool in hand, no ToolBase on it, or a different id all leave the press without
            // effect.
            if (GlobalGame.Instance.ToolMgr.GetTool() != null)
            {
                tl = GlobalGame.Instance.ToolMgr.GetTool().GetComponent<ToolBase>();

                if (tl != null)
                {
                    if (toolID == tl.G_SelfTool.Id.ToString())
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

        public override void Update()
        {
            base.Update();
        }

        public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            base.OnExecute(wEventID, bSrcType, dwSrcID, pContext);
            switch (wEventID)
            {
                case (ushort)MainGame.EventOne.OneOfAllUseTool:


                    // pContext must be a boxed int. For tool 8 and toolID "8", the string forms
                    // match.
                    int ToolId = (int)pContext;
                    if (ToolId.ToString() == toolID && m_id == (int)dwSrcID)
                    {
                        SetOutLine(true);
                    }


                    break;

            }

        }
    }
}
