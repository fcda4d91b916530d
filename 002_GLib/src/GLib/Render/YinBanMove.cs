/*
 * When the collider is enabled, shows m_YinBan and m_YinSi with the board at its saved start
 * position and outlines the object. Any press ends the step without checking a tool. Ending hides
 * both objects, moves the board to the local origin and clears the outline; Release puts the board
 * back at its start position.
 */
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    public class YinBanMove :OperateBase
    {
        public GameObject m_YinBan;
        public GameObject m_YinSi;
        private Vector3 pos;

        public override void Awake()
        {
            base.Awake();
            // Captured once in Awake, so m_YinBan must be assigned before then. Later moves never
            // change the saved value.
            pos = m_YinBan.transform.localPosition;
        }

        public override void Init(TaskInfo info)
        {
            base.Init(info);
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable)
            {
                m_YinBan.SetActive(true);
                m_YinSi.SetActive(true);
                // Restores the start position, because OperateEnd left the board at the local
                // origin.
                m_YinBan.transform.localPosition = pos;
                SetOutLine(true);
            }
        }

        public override void OperateEnd(bool isSuccess)
        {
            m_YinSi.SetActive(false);
            m_YinBan.SetActive(false);
            m_YinBan.transform.localPosition = Vector3.zero;
            SetOutLine(false);
            base.OperateEnd(isSuccess);
        }

        public override void OnPress()
        {
            base.OnPress();
            OperateEnd(true);
            SetOutLine(false);
        }

        public override void Release()
        {
            m_YinBan.transform.localPosition = pos;
            base.Release();
            m_YinBan.SetActive(false);
            m_YinSi.SetActive(false);
            SetOutLine(false);
        }

        // Update is called once per frame
        public override void Update()
        {
            base.Update();
        }
    }
}
