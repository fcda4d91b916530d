/*
 * Tool-checked step that swaps two objects. Opening the collider switches the camera, shows
 * m_YinSi1 and m_GuXing, and hides m_YinSi2. A tool-use event outlines the object when both its
 * tool id and its source id match. A press with the required tool swaps m_YinSi1 for m_YinSi2 and
 * ends the operation as a success. OperateEnd hides only m_GuXing, so m_YinSi2 stays visible after
 * success until Release restores m_YinSi1 and hides the others.
 */
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    public class ZheJing : OperateBase
    {
        public GameObject m_GuXing;
        public GameObject m_YinSi1;
        public GameObject m_YinSi2;
        private string toolID = "";
        /// <summary>
        /// Task id from Init; outline events must carry it as dwSrcID.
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
                m_YinSi1.SetActive(true);
                m_YinSi2.SetActive(false);
                m_GuXing.SetActive(true);
            }
        }

        public override void OperateEnd(bool isSuccess)
        {
            SetOutLine(false);
            m_GuXing.SetActive(false);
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
            if (GlobalGame.Instance.ToolMgr.GetTool() != null)
            {
                tl = GlobalGame.Instance.ToolMgr.GetTool().GetComponent<ToolBase>();

                if (tl != null)
                {
                    if (toolID == tl.G_SelfTool.Id.ToString())
                    {
                        SetOutLine(false);
                        // The swap happens before OperateEnd, so the finished state, with m_YinSi2
                        // shown, remains after the step ends.
                        m_YinSi1.SetActive(false);
                        m_YinSi2.SetActive(true);
                        OperateEnd(true);
                    }
                }
            }
        }

        public override void Release()
        {
            base.Release();
            SetOutLine(false);
            // Puts the objects back to the state OpenCollider sets, except m_GuXing, which is
            // hidden.
            m_YinSi1.SetActive(true);
            m_YinSi2.SetActive(false);
            m_GuXing.SetActive(false);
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


                    int ToolId = (int)pContext;
                    // For toolID "6" and m_id 1, pContext 6 with dwSrcID 1 outlines the object; a
                    // different tool id or source id leaves the outline unchanged.
                    if (ToolId.ToString() == toolID && m_id == (int)dwSrcID)
                    {
                        SetOutLine(true);
                    }


                    break;

            }

        }
    }
}
