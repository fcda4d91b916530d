/*
 * Press-to-finish step for m_YinBan and m_YinSi. m_YinBan's start position is recorded in Awake
 * and restored whenever the collider opens. Opening also shows and outlines both objects, and any
 * press ends the operation as a success.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Render
{
    public class YeZiMove : OperateBase
    {
        public GameObject m_YinBan;

        public GameObject m_YinSi;
        /// <summary>
        /// Local position of m_YinBan taken in Awake; OpenCollider and Release move it back here.
        /// </summary>
        private Vector3 pos;
        public override void Awake()
        {
            base.Awake();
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
                GHelp.SetCamera(21, 1);

                m_YinBan.SetActive(true);
                m_YinSi.SetActive(true);
                m_YinBan.transform.localPosition = pos;
                SetOutLine(true);
            }
        }

        public override void OperateEnd(bool isSuccess)
        {
            m_YinSi.SetActive(false);
            m_YinBan.SetActive(false);
            // Ending leaves the hidden m_YinBan at a fixed offset instead of its Awake position;
            // OpenCollider or Release restores it.
            m_YinBan.transform.localPosition = new Vector3(0, 0.04f, 0);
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

        public override void Update()
        {
            base.Update();
        }
    }
}
