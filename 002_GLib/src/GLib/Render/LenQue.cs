/*
 * Timed step that needs no input. Opening the collider switches the camera, shows m_Go and starts
 * a 3 s coroutine that ends the operation as a success.
 */
using UnityEngine;
using GLib.Common;
using System.Collections;

namespace GLib.Render
{
    /// <summary>
    /// 冷却 
    /// </summary>
    public class LenQue : OperateBase
    {

        public GameObject m_Go;
        /// <summary>
        /// Handle of the coroutine started in OpenCollider, kept so EndStatus can stop it before it
        /// fires.
        /// </summary>
        private Coroutine IEnumeratorEnd;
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

                m_Go.SetActive(true);
                IEnumeratorEnd = StartCoroutine(End());
            }
        }

        /// <summary>
        /// Runs once per open. Unless it is stopped first, OperateEnd(true) follows 3 s after the
        /// collider opened.
        /// </summary>
        IEnumerator End()
        {
            yield return new WaitForSeconds(3);
            OperateEnd(true);
        }

        public override void OperateEnd(bool isSuccess)
        {
            m_Go.SetActive(false);
            SetOutLine(false);
            base.OperateEnd(isSuccess);
        }

        public override void EndStatus()
        {
            base.EndStatus();
            StopCoroutine(IEnumeratorEnd);
        }

        public override void Release()
        {
            base.Release();
            m_Go.SetActive(false);
        }
    }
}
