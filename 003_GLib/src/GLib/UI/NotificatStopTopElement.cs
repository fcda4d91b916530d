/*
 * Shows a tip that pops in, holds, fades and then asks its window for the next tip.
 * SetNotification resets the scale, fills the UBB-formatted text, sizes the background to the text
 * and starts two independent chains. In one, the background scales 0→1, waits m_TweenWaitTime and
 * scales back; in the other, the text fades in from transparent, waits and fades out. Only the end
 * of the text chain returns the element to the pool and calls the def's OverBack.
 */
using GLib.Common;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace GLib.UI
{
    public class NotificatStopTopElement : BaseTipElement
    {
        [SerializeField]
        private RectTransform m_RectItem;
        [SerializeField]
        private Text m_NotificationText;
        [SerializeField]
        private Image m_BackImage;
        [SerializeField]
        private float m_TweenTime = 0.14f;
        [SerializeField]
        private float m_TweenWaitTime = 1.0f;
        private float m_MaxWidth = 880;
        [HideInInspector]
        public NotificationStopTopElementDef m_StopTopElementDef;

        private Color m_StartColor;
        public void Awake()
        {

        }

        public void Start()
        {

        }
        /// <summary>
        /// 设置单个对象
        /// </summary>
        /// <param name="baseElementDef"></param>
        protected override void SetNotification(BaseElementDef baseElementDef)
        {
            base.SetNotification(baseElementDef);
            // Stored for the later callbacks and for subclasses, which read this field after
            // base.SetNotification returns.
            m_StopTopElementDef = baseElementDef as NotificationStopTopElementDef;

            m_RectItem.transform.localScale = Vector3.zero;
            m_NotificationText.text = UBB.UBBStr(m_StopTopElementDef.ContentTxt);
            float sizeX = m_MaxWidth;
            // Width is min(preferredWidth, 880) plus 180. Text 500 wide gives 680, while text 1000
            // wide is capped to 880 and gives 1060.
            if (m_NotificationText.preferredWidth < m_MaxWidth)
            {
                sizeX = m_NotificationText.preferredWidth;
            }
            sizeX += 180;
            m_RectItem.sizeDelta = new Vector2(sizeX, m_RectItem.sizeDelta.y);

            // Same RGB as the target color with alpha 0, used as both the fade-in start and the
            // fade-out end.
            m_StartColor = new Color(m_StopTopElementDef.TxtColor.r, m_StopTopElementDef.TxtColor.g, m_StopTopElementDef.TxtColor.b, 0);
            m_NotificationText.color = m_StartColor;
            SetTextColoTween();
            //背景首次动画 0 - 1
            StartCoroutine(PlayBackImageChangeScale(0, Vector3.zero, Vector3.one, () =>
            {
                //背景二次动画 1 - 0
                StartCoroutine(PlayBackImageChangeScale(m_TweenWaitTime, Vector3.one, Vector3.zero, () =>
                {
                }));
            }));
        }
        /// <summary>
        /// 提示框销毁
        /// </summary>
        public override void SelfDestroy()
        {
            base.SelfDestroy();
        }

        private void SetTextColoTween()
        {
            // With the default times the text waits 0.14 s and then fades in over 0.28 s, ending
            // at about 0.42 s.
            StartCoroutine(ShowTipsMessage(m_TweenTime, m_StartColor, m_StopTopElementDef.TxtColor, OnPlayFinished));
        }

        private System.Collections.IEnumerator PlayBackImageChangeScale(float waitSeconds, Vector3 startVect, Vector3 endVect, UnityAction unityAction)
        {
            yield return new WaitForSeconds(waitSeconds);
            PropertyTween<Vector3>.Tween<TweenScale>(m_RectItem.gameObject, startVect, endVect, m_TweenTime, 0, unityAction);
        }
        //播放字体颜色
        private System.Collections.IEnumerator ShowTipsMessage(float waitSeconds, Color startColor, Color endColor, UnityAction unityAction)
        {
            yield return new WaitForSeconds(waitSeconds);
            PropertyTween<Color>.Tween<TweenTextColor>(m_NotificationText.gameObject, startColor, endColor, m_TweenTime * 2, 0, unityAction);
        }

        private void OnTextPlayFinished()
        {
            // Waits 1.0 s by default, then fades back to the transparent start color over 0.28 s.
            // The element ends at about 1.7 s, after the background has finished shrinking at
            // about 1.28 s.
            StartCoroutine(ShowTipsMessage(m_TweenWaitTime, m_StopTopElementDef.TxtColor, m_StartColor, () =>
            {
                if (m_StopTopElementDef != null)
                {
                    SelfDestroy();
                    m_StopTopElementDef.OverBack();
                }
            }));
        }

        private void OnPlayFinished()
        {
            OnTextPlayFinished();

        }
    }
}
