/*
 * Scrolling tip element: it fills the text and color, plays its anchor-position tween, and after
 * displayTime calls the def's OverBack. It then removes itself through FadeOut, FadeOutCountDown
 * and SelfDestroy. The string overload sets text and color directly and only schedules the hide,
 * leaving the tween as it is.
 */
using UnityEngine;
using UnityEngine.UI;
using GLib.Common;
using System.Collections;

namespace GLib.UI
{
    public class NotificationBaseElement : BaseTipElement
    {
        public Text notificationText;
        public TweenAnchorPosition m_tweenAnchorPosition;
        public NotificationElementDef m_notificationElementDef;
        public virtual void SetNotification(string notification, Color color, float displayTime, float fadeoutTime)
        {

            notificationText.text = UBB.UBBStr(notification);
            notificationText.color = color;

            // Coroutines cannot start on an inactive object, so an inactive element gets no hide
            // scheduled.
            if (isActiveAndEnabled)
                StartCoroutine(HideInTime(displayTime, fadeoutTime));

        }
        protected override void SetNotification(BaseElementDef baseElementDef)
        {
            base.SetNotification(baseElementDef);
            m_notificationElementDef = baseElementDef as NotificationElementDef;
            if (m_notificationElementDef != null)
            {
                // The tween length comes from the def, and TipsWindow sets it to 1.5 s.
                m_tweenAnchorPosition.duration = m_notificationElementDef.duration;
                notificationText.text = UBB.UBBStr(m_notificationElementDef.ContentTxt);
                notificationText.color = m_notificationElementDef.TxtColor;

                m_tweenAnchorPosition.Play();
                if (isActiveAndEnabled)
                {
                    StartCoroutine(HideInTime(m_notificationElementDef.displayTime, m_notificationElementDef.fadeoutTime));
                }
            }
        }

        /// <summary>
        /// 控制淡出 消失元素
        /// </summary>
        /// <param name="fadeTime"></param>
        public virtual void FadeOut(float fadeTime)
        {
            if (isActiveAndEnabled)
                StartCoroutine(FadeOutCountDown(fadeTime));
        }
        protected virtual IEnumerator HideInTime(float displayTime, float fadeoutTime)
        {
            yield return new WaitForSeconds(displayTime);


            // OverBack runs before the fade. In TipsWindow it starts NextScrollNotification, which
            // dequeues and destroys the oldest shown element and then shows the next pending tip.
            if (m_notificationElementDef.OverBack != null)
            {
                m_notificationElementDef.OverBack();
            }

            FadeOut(fadeoutTime);
        }

        /// <summary>
        /// 协成控制淡出
        /// </summary>
        /// <param name="fadeoutTime"></param>
        /// <returns></returns>
        protected virtual IEnumerator FadeOutCountDown(float fadeoutTime)
        {
            // Waits a single frame before returning the object to the pool.
            yield return null;


            SelfDestroy();
        }


        /// <summary>
        /// 横幅结束回调
        /// </summary>
        public virtual void OnFinish()
        {

        }

        /// <summary>
        /// 自身销毁重置
        /// </summary>
        public override void SelfDestroy()
        {
            base.SelfDestroy();
        }
    }
}
