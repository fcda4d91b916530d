/*
 * Press-driven step. Opening the collider outlines the object. A press shows m_Go, removes the
 * outline and starts a timed chain that ends the operation as a success. Release and OperateEnd
 * both hide m_Go and clear the outline.
 */
using UnityEngine;
using GLib.Common;
using System.Collections;

namespace GLib.Render
{
    /// <summary>
    /// 点读仪
    /// </summary>
    public class DianDuYi : OperateBase
    {

        public GameObject m_Go;

        public override void Init(TaskInfo info)
        {
            base.Init(info);
            GHelp.SetCamera(29, 1);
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
            m_Go.SetActive(false);
            base.OperateEnd(isSuccess);
   
            SetOutLine(false);
        }

        public override void OnPress()
        {
            base.OnPress();
            Debug.Log("播放动画");
            m_Go.SetActive(true);
            StartCoroutine(PalyEnd(0.5f));
            SetOutLine(false);
        }

        /// <summary>
        /// OnPress starts this with 0.5, so it waits 0.5 s, sees time is not 2 and restarts itself
        /// with 2. After that 2 s wait it calls End, so the step finishes about 2.5 s after the
        /// press.
        /// </summary>
        IEnumerator PalyEnd(float time)
        {
            yield return new WaitForSeconds(time);
            if (time == 2)
            {
                End();
            }
            else
            {
                
                StartCoroutine(PalyEnd(2f));

            }
        }

        public void End()
        {
            OperateEnd(true);
        }

        public override void Release()
        {
            base.Release();
            m_Go.SetActive(false);
            SetOutLine(false);
        }
    }
}
