/*
 * After a press, runs a chain of stages: the bowl tweens to one point, a coroutine waits one
 * second and swaps the water for the bowl's water, and the bowl tweens again. Two camera moves
 * then run in turn before the step ends as a success. Each stage starts the next from its
 * completion callback, so the callbacks fix the order. Release hides the bowl's water and fires
 * EVENT_ID_HUIFU.
 */
using GLib.Common;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace GLib.Render
{
    public class JieShui : OperateBase
    {
        public GameObject Water;
        public GameObject m_Wan;
        public GameObject m_WanWater;
        public override void Init(TaskInfo info)
        {
            base.Init(info);
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);

            if (isEnable)
            {

                // The outline is turned on only after this camera move finishes, through the
                // OpenGaoLiang callback.
                GHelp.SetCamera(5, 1, true, OpenGaoLiang, 5f);
            }
        }

        public override void OperateEnd(bool isSuccess)
        {
            SetOutLine(false);
            base.OperateEnd(isSuccess);
        }

        private void OpenGaoLiang()
        {
            SetOutLine(true);
        }
        public override void OnPress()
        {
            base.OnPress();
            // Disables the collider so that further presses cannot restart the chain while it
            // runs.
            m_collider.enabled = false;
            SetOutLine(false);
            Water.SetActive(true);
            m_Wan.SetActive(true);
            PropertyTween<Vector3>.Tween<TweenPosition>(m_Wan, m_Wan.transform.localPosition, new Vector3(0.109f, -0.231f, 0), 1, 0, SetPos, Effect.Interpolate.EaseType.Linear);
        }
        public void SetPos()
        {
            StartCoroutine(Open());
        }
        IEnumerator Open()
        {
            yield return new WaitForSeconds(1);
            Water.SetActive(false);
            m_WanWater.SetActive(true);

            PropertyTween<Vector3>.Tween<TweenPosition>(m_Wan, m_Wan.transform.localPosition, new Vector3(0.492f, -0.0713f, 0), 1, 0, CameraMove, Effect.Interpolate.EaseType.Linear);
        }
        public void CameraMove()
        {
            m_Wan.SetActive(false);
            // Announces EVENT_ID_YUANLIU, with no id or context, before the first camera move.
            GHelp.FireExecute(NTGlobal.EVENT_ID_YUANLIU, NTGlobal.ByClientScript, 0, "");
            GHelp.SetCamera(13, 1, true, MoveHover, 5f);
        }
        public void MoveHover()
        {
            Water.SetActive(false);
            GHelp.SetCamera(10, 1, true, MoveEnd, 5f);
        }
        public void MoveEnd()
        {
            OperateEnd(true);
        }
        public override void StartStatus()
        {
            base.StartStatus();
        }

        public override void EndStatus()
        {
            base.EndStatus();
        }

        public override void Release()
        {
            base.Release();
            m_WanWater.SetActive(false);
            SetOutLine(false);
            GHelp.FireExecute(NTGlobal.EVENT_ID_HUIFU, NTGlobal.ByClientScript, 0, "");
        }
    }
}
