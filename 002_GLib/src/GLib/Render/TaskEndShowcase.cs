/*
 * Shows a completion display when the collider opens: it raises the showcase event, activates m_Go
 * and moves the camera. OnPress adds nothing to the base handling. OperateEnd clears the outline
 * and hides m_Go before the base end, and Release hides m_Go after the base release.
 */
using GLib.Common;
using System.Collections;
using UnityEngine;

namespace GLib.Render
{
    /// <summary>
    /// 任务完成展示
    /// </summary>
    public class TaskEndShowcase : OperateBase
    {
        public GameObject m_Go;

        public override void Init(TaskInfo info)
        {
            base.Init(info);
        }
        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable == true)
            {
                GHelp.FireExecute((ushort)GameEvent.GameTaskEndShowcase, (byte)MessageSrcType.UI, 0, null);
                m_Go.SetActive(true);
                GHelp.SetCamera((int)(POSTITVEType._30), 1, true);
            }
        }
        public override void OperateEnd(bool isSuccess)
        {
            SetOutLine(false);
            m_Go.SetActive(false);
            base.OperateEnd(isSuccess);

        }

        public override void OnPress()
        {
            base.OnPress();

        }

        /// <summary>
        /// Waits the given number of seconds, then ends the step as a success.
        /// </summary>
        private IEnumerator PalyEnd(float time)
        {
            yield return new WaitForSeconds(time);
            OperateEnd(true);
        }


        /// <summary>
        /// 释放
        /// </summary>
        public override void Release()
        {
            base.Release();
            m_Go.SetActive(false);
        }  

    }
}
