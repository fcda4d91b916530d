/*
 * Press-to-finish step. Opening the collider switches the camera, shows m_GO and outlines the
 * object. Any press ends the operation as a success and hides m_GO again, with no check on the
 * tool in hand.
 */
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    /// <summary>
    /// 压平任务
    /// </summary>
    public class PressTask : OperateBase
    {
        public GameObject m_GO;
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
                m_GO.SetActive(true);
                SetOutLine(true);
            }
        }

        public override void OperateEnd(bool isSuccess)
        {
            m_GO.SetActive(false);
            SetOutLine(false);
            base.OperateEnd(isSuccess);
        }

        public override void SubEvent()
        {
            base.SubEvent();
            // Registers for tool-use events from the UI source. UnSubEvent removes the same
            // subscription, so the two calls must keep matching arguments.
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

            OperateEnd(true);

        }

        public override void Release()
        {
            // Cleanup happens before base.Release, the same order OperateEnd uses, where the
            // object is tidied before its base is called.
            SetOutLine(false);
            m_GO.SetActive(false);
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
                case (ushort)MainGame.EventOne.OneOfAllUseTool:
                    break;

            }

        }
    }
}
