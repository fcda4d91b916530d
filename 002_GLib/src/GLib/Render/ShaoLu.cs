/*
 * Plays a two-press sequence with timed pauses. Init sets step 1. The first press shows m_Go and
 * starts PalyEnd with half a second; after that wait, it requests the black-screen window and
 * schedules itself again with two seconds. That second pass sets step 2 and restores the outline.
 * The second press then hides m_Go and ends the step.
 */
using GLib.Common;
using System.Collections;
using UnityEngine;

namespace GLib.Render
{
    public class ShaoLu : OperateBase
    {
        public GameObject m_Go;
        private int m_Step;

        public override void Init(TaskInfo info)
        {
            base.Init(info);
            m_Step = 1;

        }
        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable == true)
            {
                GHelp.SetCamera((int)(POSTITVEType._28), 1, true);
                SetOutLine(true);
            }
        }
        public override void OperateEnd(bool isSuccess)
        {
            m_Go.SetActive(false);
            SetOutLine(false);
            base.OperateEnd(isSuccess);
        }


        public override void OnPress()
        {
            base.OnPress();
            if (m_Step == 1)
            {
                Debug.Log("播放动画");
                m_Go.SetActive(true);
                // The outline is cleared at once and returns only when the two-second pass sets
                // step 2. A press in between still counts as step 1 and starts another timer.
                StartCoroutine(PalyEnd(.5f));
                SetOutLine(false);
            }
            if (m_Step == 2)
            {
                Debug.Log("播放动画");
                m_Go.SetActive(false);
                SetOutLine(false);
                End();
            }
        }

        private IEnumerator PalyEnd(float time)
        {
            yield return new WaitForSeconds(time);
            // The time argument tells the two passes apart: 0.5 takes the else branch, and only
            // the 2 scheduled there sets step 2.
            if(time == 2)
            {
                m_Step = 2;
                SetOutLine(true);
            }
            else
            {
                StartCoroutine(PalyEnd(2));
                cmd_BlackScreenWindow cmd_Help = new cmd_BlackScreenWindow();
                cmd_Help.wModel = WindowModel.BlackScreenWindow;
                cmd_Help.aCommandState = AsyncCommandState.CreateCommmand;
                GHelp.FireExecute((ushort)GameEvent.GameHelpStatus, (byte)MessageSrcType.Tool, 0, cmd_Help);
            }
        }

        public void End()
        {
            OperateEnd(true);
        }

        /// <summary>
        /// 释放
        /// </summary>
        public override void Release()
        {
            m_Step = 1;
            base.Release();
            m_Go.SetActive(false);
            SetOutLine(false);

        }

        public override void Update()
        {
            base.Update();
        }




    }
}
