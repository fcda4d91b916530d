/*
 * Step that a press completes only while IsShow is true. Tool-change events set IsShow and the
 * outline when the tool in hand has a name containing a fixed text. Opening the collider takes the
 * camera index from TaskOperateDate, falls back to 21 when it is empty, and shows the optional
 * m_go and m_go1. The subscription made in Init is removed only in OnDestroy, so the handler stays
 * active between tasks, while Release resets IsShow.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Render
{
    public class TuiHuo : OperateBase
    {
        public GameObject m_go;
        public GameObject m_go1;

        /// <summary>
        /// Per instance, so each TuiHuo keeps the value from its own Init.
        /// </summary>
        private string m_TaskOperateDate;
        /// <summary>
        /// Public, so it can also be set from outside; OnPress does nothing while it is false.
        /// </summary>
        public bool IsShow;
        public override void Init(TaskInfo info)
        {
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)MainGame.EventOne.OneToolChanging, (byte)EventSouceType.UI, 0);

            base.Init(info);
            m_TaskOperateDate = info.TaskOperateDate;
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable)
            {
                if (m_TaskOperateDate != "")
                {
                    // The string must be an integer: for example, "25" selects camera 25.
                    // int.Parse throws on anything else, including null.
                    GHelp.SetCamera(int.Parse(m_TaskOperateDate), 1);
                }
                else
                {
                    GHelp.SetCamera(21, 1);
                }
                // Both objects are optional; each null check lets a task use neither, one or both
                // of them.
                if (m_go != null)
                {
                    m_go.SetActive(true);
                }
                if (m_go1 != null)
                {
                    m_go1.SetActive(true);
                }
            }
        }


        public override void OperateEnd(bool isSuccess)
        {
            if (m_go != null)
            {
                m_go.SetActive(false);
            }
            if (m_go1 != null)
            {
                m_go1.SetActive(false);
            }
            SetOutLine(false);
            base.OperateEnd(isSuccess);
        }

        public override void OnPress()
        {
            if (IsShow)
            {
                base.OnPress();
                OperateEnd(true);
            }
        }

        public override void Release()
        {
            base.Release();
            if (m_go != null)
            {
                m_go.SetActive(false);
            }
            if (m_go1 != null)
            {
                m_go1.SetActive(false);
            }
            IsShow = false;
            SetOutLine(false);
        }

        public override void Update()
        {
            base.Update();
        }

        public override void OnDestroy()
        {
            base.UnSubEvent();
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)MainGame.EventOne.OneToolChanging, (byte)EventSouceType.UI, 0);
        }

        public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            base.OnExecute(wEventID, bSrcType, dwSrcID, pContext);

            switch (wEventID)
            {
                case (ushort)MainGame.EventOne.OneToolChanging:
                    ToolInfo handTool = (ToolInfo)pContext;
                    // A null context, or a name without the text, clears both the outline and
                    // IsShow, so switching away from the tool disables pressing again.
                    if (handTool != null && handTool.ToolName.Contains("喷枪"))
                    {
                        SetOutLine(true);
                        IsShow = true;
                    }
                    else
                    {
                        SetOutLine(false);
                        IsShow = false;
                    }
                    break;
            }
        }
    }
}
