/*
 * Tool-checked step. Opening the collider switches the camera, shows m_GO and captures the current
 * operate info. A tool-use event outlines the object when both its tool id and its source id
 * match. A press completes the step only if the tool in hand has the required id. m_info is the
 * shared state: it is set on open, cleared on end or release, and read by both the press and the
 * event handler.
 */
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    public class DiaoJi : OperateBase
    {
        /// <summary>
        /// Null until OpenCollider(true) runs. OnExecute ignores events while it is null, but
        /// OnPress reads it without a check, so a press is expected only after the collider has
        /// opened.
        /// </summary>
        private TaskInfo m_info = null;
        public GameObject m_GO;
        public override void Init(TaskInfo info)
        {
            base.Init(info);
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable)
            {

                GHelp.SetCamera(31, 1);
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

            if (GlobalGame.Instance.ToolMgr.GetTool() != null)
            {
                ToolBase tl = GlobalGame.Instance.ToolMgr.GetTool().GetComponent<ToolBase>();
                if (tl != null)
                {
                    // Ids are compared as strings: tool Id 12 becomes "12" and matches TaskUseTool
                    // "12", but not "012".
                    if (m_info.TaskUseTool == tl.G_SelfTool.Id.ToString())
                    {
                        SetOutLine(false);
                        OperateEnd(true);
                    }
                }
            }
        }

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
                case (ushort)MainGame.EventOne.OneOfAllUseTool:


                    // pContext must carry a boxed int; any other type makes this cast throw.
                    int ToolId = (int)pContext;
                    if (m_info == null)
                    {
                        return;
                    }

                    if (ToolId.ToString() == m_info.TaskUseTool && m_info.Id == (int)dwSrcID)
                    {
                        SetOutLine(true);
                    }


                    break;

            }

        }


    }
}
