/*
 * Tool-checked timed step. Opening the collider fires event 29086 with 32 as its last argument,
 * switches to camera 32 and shows m_go. A press with the tool whose id equals TaskUseTool shows
 * m_go1 and starts a 3 s coroutine that ends the operation as a success. OperateEnd and Release
 * both fire 29086 again with 0 as the last argument and hide both optional objects.
 */
using UnityEngine;
using GLib.Common;
using System.Collections;

namespace GLib.Render
{
    public class TuiHuo_BXG : OperateBase
    {

        public GameObject m_go;
        public GameObject m_go1;

        public override void Init(TaskInfo info)
        {
            base.Init(info);
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable)
            {
                GHelp.FireExecute(29086, 4, 0, 32);
                GHelp.SetCamera(32, 1);
                if (m_go != null)
                {
                    m_go.SetActive(true);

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
            GHelp.FireExecute(29086, 4, 0, 0);
            SetOutLine(false);
            base.OperateEnd(isSuccess);
        }
        public override void OnPress()
        {
            base.OnPress();

            // Read from G_operateInfo at press time rather than cached in Init.
            string toolid = G_operateInfo.TaskUseTool; ;
            if (GlobalGame.Instance.ToolMgr.GetTool() == null)
            {
                return;

            
            }
            //使用1个工具情况
            ToolBase tl = GlobalGame.Instance.ToolMgr.GetTool().GetComponent<ToolBase>();
            if (tl != null)
            {
                // String comparison: tool Id 15 matches TaskUseTool "15". A non-matching tool
                // leaves the press without effect.
                if (toolid == tl.G_SelfTool.Id.ToString())
                {

                    if (m_go1 != null)
                    {
                        m_go1.SetActive(true);
                    }
                    // Each matching press starts its own 3 s wait, and each one calls
                    // OperateEnd(true) when it finishes.
                    StartCoroutine(wait());

                }

            }
        }

        IEnumerator wait()
        {
            yield return new WaitForSeconds(3);
            OperateEnd(true);
        }

        public override void Release()
        {
            GHelp.FireExecute(29086, 4, 0, 0);
            base.Release();
            if (m_go != null)
            {
                m_go.SetActive(false);
            }
            if (m_go1 != null)
            {
                m_go1.SetActive(false);
            }

            SetOutLine(false);
        }

        public override void Update()
        {
            base.Update();
        }
    }
}
