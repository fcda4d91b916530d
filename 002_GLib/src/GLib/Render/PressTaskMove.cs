/*
 * Handles a step finished by a single press that moves m_GO to its parent's origin. Awake records
 * m_GO's starting local position. Opening the collider restores that position and shows m_GO, and
 * Release restores it and hides m_GO.
 */
using GLib.Common;
using UnityEngine;
using UnityEngine.Events;

namespace GLib.Render
{
    /// <summary>
    /// 点击到位置
    /// </summary>
    public class PressTaskMove : OperateBase
    {
        public GameObject m_GO;

        private Vector3 m_pos;

        public override void Awake()
        {
            base.Awake();
            // Captured once in Awake, so every later reopen or release returns m_GO to this same
            // starting position.
            m_pos = m_GO.transform.localPosition;
        }
        public override void Init(TaskInfo info)
        {
            base.Init(info);
            GHelp.SetCamera((int)(POSTITVEType._21), 1, true);
        }
        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable == true)
            {
                m_GO.transform.localPosition = m_pos;
                m_GO.SetActive(true);
            }
        }
        public override void OperateEnd(bool isSuccess)
        {

           
            SetOutLine(false);
            base.OperateEnd(isSuccess);
        }



     
        public override void OnPress()
        {
            base.OnPress();
            m_GO.transform.localPosition = new Vector3(0, 0, 0);
            // The moved object is sent as the context of a UI game-message event before the step
            // ends; ObjectTaskManger counts such messages.
            GHelp.FireExecute((ushort)GameEvent.GameMessage, (byte)MessageSrcType.UI, 0, m_GO);
            OperateEnd(true);
        }


        /// <summary>
        /// 释放
        /// </summary>
        public override void Release()
        {
            m_GO.transform.localPosition = m_pos;
            m_GO.SetActive(false);
            base.Release();
        }

        public override void Update()
        {
            base.Update();

        }



    }
}
