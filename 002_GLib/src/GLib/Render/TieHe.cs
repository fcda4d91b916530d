/*
 * Press-to-finish step. Opening the collider switches the camera and shows m_Hua. Any press ends
 * the operation as a success with no tool check, and ending or releasing hides m_Hua and clears
 * the outline.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Render
{
    public class TieHe : OperateBase
    {
        public GameObject m_Hua;

        private int m_id = 0;
        public override void Init(TaskInfo info)
        {
            base.Init(info);
            m_id = info.Id;

        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable)
            {

                GHelp.SetCamera(21, 1);
                m_Hua.SetActive(true);

            }
        }

        public override void OperateEnd(bool isSuccess)
        {
            SetOutLine(false);
            m_Hua.SetActive(false);
            base.OperateEnd(isSuccess);
        }

        public override void OnPress()
        {
            base.OnPress();
            // Completion comes straight from the press; OperateEnd hides m_Hua.
            OperateEnd(true);
        }

        public override void Release()
        {
            base.Release();
            m_Hua.SetActive(false);
            SetOutLine(false);
        }

        public override void Update()
        {
            base.Update();
        }
    }
}
