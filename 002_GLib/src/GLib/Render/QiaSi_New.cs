/*
 * Tool-checked step with two objects. Init caches the required tool id and task id, shows m_YinSi
 * and hides m_hua. Opening the collider switches the camera and shows m_hua. A tool-use event
 * outlines the object when both its tool id and its source id match. A press ends the operation as
 * a success only when the tool in hand has the required id. Ending or releasing hides both objects
 * and clears the outline.
 */
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    public class QiaSi_New : OperateBase
    {

        public GameObject m_YinSi;

        public GameObject m_hua;
        private string toolID = "";
        /// <summary>
        /// Task id from Init; dwSrcID must equal it for an event to outline this object.
        /// </summary>
        private int m_id = 0;
        public override void Init(TaskInfo info)
        {
            base.Init(info);
            toolID = info.TaskUseTool;
            m_YinSi.SetActive(true);
            // Hidden here so that m_hua appears only once OpenCollider(true) runs, while m_YinSi
            // is visible from Init on.
            m_hua.SetActive(false);
            m_id = info.Id;
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable)
            {

                GHelp.SetCamera(21, 1);
                m_hua.SetActive(true);
            }
        }

        public override void OperateEnd(bool isSuccess)
        {
            SetOutLine(false);
            m_YinSi.SetActive(false);
            m_hua.SetActive(false);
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
                        OperateEnd(true);
                    }
                }
            }
        }

        public override void Release()
        {
            base.Release();
            SetOutLine(false);
            m_hua.SetActive(false);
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


                    int ToolId = (int)pContext;
                    // For example, with toolID "9" and m_id 2, pContext 9 with dwSrcID 2 outlines
                    // the object, but pContext 9 with dwSrcID 5 does not.
                    if (ToolId.ToString() == toolID && m_id == (int)dwSrcID)
                    {
                        SetOutLine(true);
                    }


                    break;

            }

        }
    }
}
