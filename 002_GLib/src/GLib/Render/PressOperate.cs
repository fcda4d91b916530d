/*
 * Shows m_HuaGao with its outline at Init, and ends as a success on any press, hiding both.
 * Release shows m_HuaGao again rather than hiding it.
 */
using UnityEngine;
using UnityEngine.Events;

namespace GLib.Render
{
    public class PressOperate : OperateBase
    {
        public GameObject m_HuaGao;

        public override void Init(GLib.Common.TaskInfo info)
        {
            base.Init(info);
            m_HuaGao.SetActive(true);
            SetOutLine(true);
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
        }

        public override void OperateEnd(bool isSuccess)
        {
            base.OperateEnd(isSuccess);
            SetOutLine(false);
            m_HuaGao.SetActive(false);
        }

        public override void StartStatus()
        {
            base.StartStatus();
        }

        public override void EndStatus()
        {
            base.EndStatus();
        }

        public override void OnPress()
        {
            // There is no m_CanDraw check, so every press that reaches this method ends the step.
            base.OnPress();
            OperateEnd(true);
        }

        public override void Release()
        {
            base.Release();
            m_HuaGao.SetActive(true);
        }

        public override void Update()
        {
            base.Update();
        }
    }
}
