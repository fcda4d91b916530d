/*
 * Press-to-finish step. The camera is switched in Init, the object is outlined when the collider
 * opens, and any press clears the outline and ends the operation as a success.
 */
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    public class YaPianJi : OperateBase
    {
        public override void Init(TaskInfo info)
        {
            base.Init(info);
            GHelp.SetCamera(23, 1);
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable)
            {
                SetOutLine(true);
            }
        }

        public override void OperateEnd(bool isSuccess)
        {
            base.OperateEnd(isSuccess);
            SetOutLine(false);
        }

        public override void OnPress()
        {
            base.OnPress();
            SetOutLine(false);
            OperateEnd(true);
        }

        /// <summary>
        /// Public entry that finishes the step with success without a press; it does the same as
        /// the end of OnPress.
        /// </summary>
        public void MoveEnd()
        {
            OperateEnd(true);
        }

        public override void Release()
        {
            base.Release();
            SetOutLine(false);
        }

        public override void Update()
        {
            base.Update();
        }
    }
}
