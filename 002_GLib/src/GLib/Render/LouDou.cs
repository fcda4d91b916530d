/*
 * Tool-triggered animation step. Opening the collider shows m_YinSi6 at posEnd. A tool-use event
 * carrying the id from TaskUseTool then shows m_YinZhiLouShao, jumps m_YinSi6 to posState, waits
 * 1.2 s and tweens it back to posEnd over 1 s. The tween's completion callback is End, which
 * finishes the operation as a success. Pressing adds nothing beyond the base behaviour, so
 * completion comes through the event path.
 */
using UnityEngine;
using GLib.Common;
using System.Collections;

namespace GLib.Render
{
    public class LouDou : OperateBase
    {
        public GameObject m_YinZhiLouShao;
        public GameObject m_YinSi6;
        public Transform posState;
        public Transform posEnd;

        /// <summary>
        /// Required tool id as text, copied from the task in Init and compared with the event's
        /// tool id.
        /// </summary>
        private string toolID = "";
        public override void Init(TaskInfo info)
        {
            base.Init(info);
            toolID = info.TaskUseTool;
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable)
            {
                m_YinSi6.SetActive(true);
                m_YinSi6.transform.localPosition = posEnd.localPosition;
            }
        }

        public override void OperateEnd(bool isSuccess)
        {
            m_YinZhiLouShao.SetActive(false);
            m_YinSi6.SetActive(false);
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
        }

        public override void Release()
        {
            base.Release();
            m_YinZhiLouShao.SetActive(false);
            m_YinSi6.SetActive(false);
            SetOutLine(false);
        }

        public override void Update()
        {
            base.Update();
        }

        private void End()
        {
            OperateEnd(true);
        }

        IEnumerator moveEnd()
        {
            yield return new WaitForSeconds(1.2f);
            // Tweens from wherever m_YinSi6 is now, normally posState, to posEnd over 1 s with no
            // delay and linear easing; End runs when the tween completes.
            PropertyTween<Vector3>.Tween<TweenPosition>(m_YinSi6, m_YinSi6.transform.localPosition, posEnd.localPosition, 1f, 0f, End, Effect.Interpolate.EaseType.Linear);
        }

        public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            base.OnExecute(wEventID, bSrcType, dwSrcID, pContext);
            switch (wEventID)
            {
                case (ushort)MainGame.EventOne.OneOfAllUseTool:
                    int ToolId = (int)pContext;
                    // Only the tool id is checked, not dwSrcID. For example, tool 7 matches when
                    // toolID is "7", and each matching event starts another moveEnd coroutine.
                    if (ToolId.ToString() == toolID)
                    {
                        m_YinZhiLouShao.SetActive(true);
                        m_YinSi6.transform.localPosition = posState.localPosition;
                        StartCoroutine(moveEnd());
                    }
                    break;
            }
        }
    }
}
