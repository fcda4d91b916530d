/*
 * Completes a task step either on a direct press or after the UI has raised the game-message event
 * five times. Init and Release reset the counter to 0. OperateEnd hides every object in m_GOs
 * before the base end runs.
 */
using GLib.Common;
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

namespace GLib.Render
{


    /// <summary>
    /// 配件任务
    /// </summary>
    public class ObjectTaskManger : OperateBase
    {
        public List<GameObject> m_GOs;
        /// <summary>
        /// Counts game-message events received while subscribed. Only the exact value 5 ends the
        /// step, so messages beyond the fifth do not end it again.
        /// </summary>
        private int m_num = 0;
        public override void Init(TaskInfo info)
        {
            base.Init(info);
            m_num = 0;

        }
        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);


        }
        public override void OperateEnd(bool isSuccess)
        {
            foreach (var item in m_GOs)
            {
                item.SetActive(false);
            }
            base.OperateEnd(isSuccess);
        }
        public override void SubEvent()
        {
            base.SubEvent();

            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GameMessage, (byte)MessageSrcType.UI, 0);
        }
        public override void UnSubEvent()
        {
            base.UnSubEvent();

            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GameMessage, (byte)MessageSrcType.UI, 0);
        }


        public override void OnPress()
        {
            base.OnPress();
            OperateEnd(true);

        }

        /// <summary>
        /// 释放
        /// </summary>
        public override void Release()
        {
            m_num = 0;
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
                case (ushort)GameEvent.GameMessage:
                    {
                        // Every game-message event counts, whatever its source id or context. For
                        // example, five PressTaskMove presses raise five messages, and the fifth
                        // ends this step.
                        m_num++;
                        if (m_num == 5)
                        {
                            OperateEnd(true);
                        }
                    }
                    break;

            }
        }




    }
}
