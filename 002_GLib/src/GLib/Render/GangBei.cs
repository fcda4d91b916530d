/*
 * Runs a task step that waits for the right tool and then plays a timed finish. Init stores the
 * task's tool id and task id, and a tool-use event naming that tool for that task outlines the
 * object. Opening the collider shows m_YinBan1 and moves the camera. MoveEnd then starts a
 * two-second coroutine that hides the object and ends the step as a success. Release hides the
 * object again.
 */
using GLib.Common;
using System.Collections;
using UnityEngine;

namespace GLib.Render
{

    /// <summary>
    /// 根据任务条目的工具Id判断是否能使用该工具
    /// </summary>
    public class GangBei : OperateBase
    {
        public GameObject m_YinBan1;
        private string toolID = "";
        private int m_id = 0;

        public override void Init(TaskInfo info)
        {
            base.Init(info);
            // Kept as a string because the tool-use handler compares it with the event's integer
            // id converted by ToString.
            toolID = info.TaskUseTool;
            m_id = info.Id;
        }
        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable == true)
            {
                m_YinBan1.SetActive(true);
                // MoveEnd is handed to SetCamera as its completion callback, so the two-second
                // finishing timer starts from there rather than from this method.
                GHelp.SetCamera((int)(POSTITVEType._26), 1, true, MoveEnd);
            }
        }
        public override void OperateEnd(bool isSuccess)
        {
            base.OperateEnd(isSuccess);

            SetOutLine(false);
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
            SetOutLine(false);
        }

        private IEnumerator End()
        {
            yield return new WaitForSeconds(2f);
            m_YinBan1.SetActive(false);
            OperateEnd(true);
        }
        public void MoveEnd()
        {
            StartCoroutine(End());

        }

        /// <summary>
        /// 释放
        /// </summary>
        public override void Release()
        {
            base.Release();

            m_YinBan1.SetActive(false);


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
                        // pContext must be a boxed int, or the cast throws. Both checks must pass:
                        // for example, tool 5 reported for task 12 outlines the object only when
                        // toolID is "5" and m_id is 12.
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
