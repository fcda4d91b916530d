/*
 * Gives a button press feedback. On pointer down the button shrinks to 95% of its rest scale, and
 * on pointer up a TweenScale animates it back. Shortly after release, the button's click fires
 * only if the pointer is still within the button's bounds. Both scales are captured in Awake, and
 * the tween component is added the first time an interactable button is pressed. OnClick plays a
 * configured sound before the base click handling.
 */
using UnityEngine;
using GLib;
using GLib.UI;
using UnityEngine.UI;
using UnityEngine.Events;

namespace GLib.UI
{
    public class UIButtonScale : ButtonClickBase
    {
        [SerializeField]
        private int m_AudioConfigId = 0;
        private TweenScale m_target = null;
        private Vector3 startScale;
        private Vector3 endScale;
        

        protected override void Awake()
        {
            base.Awake();
            
            // A zero x scale falls back to one so the pressed scale is not zero; a rest scale of
            // 1.2 gives a pressed scale of 1.14.
            Vector3 standScale = Vector3.one;
            if(transform.localScale.x != 0f)
            {
                standScale = transform.localScale;
            }
            startScale = standScale * 0.95f;
            endScale = standScale;
        }

        protected override void Start()
        {
            base.Awake();
            m_listener.onDown += (EventTriggerListener go) =>
            {
                ScaleManager();
                // ScaleManager runs first so m_target exists. For a non-interactable button
                // nothing is created and the scale is left alone.
                if(button.interactable)m_target.transform.localScale = startScale;
            };
            m_listener.onUp += (EventTriggerListener go) =>
            {
                ScaleManager();
                if(button.interactable)m_target.Play(false);
                m_isUp = true;
                // The hit test runs 0.05 seconds after release, the same span as the tween
                // duration.
                Invoke("CheckIsTrigger",0.05f);
            };
        }

        protected override void OnClick() {
            // An id of 0 or below means no sound.
            if (m_AudioConfigId>0)
            {
                UIHelper.Instance.PlayAudio(m_AudioConfigId);
            }
            base.OnClick();
        }
        
        private void CheckIsTrigger()
        {
            if (m_isUp)
            {
                if (button == null)
                    button = gameObject.GetComponent<Button>();
                // A button that has become non-interactable since release fires nothing, but
                // m_isUp stays set.
                if (!button.interactable) return;
                Vector2 position;
                // The pointer position is converted into the local space of the main canvas.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(
                    UIHelper.Instance.m_mainCanvas.transform as RectTransform,
                    Input.mousePosition,
                    UIHelper.Instance.m_mainCanvas.worldCamera,
                    out position);
                var parent = transform.parent;
                int oldSibl = transform.GetSiblingIndex();
                // The button is briefly moved under UIHelper's transform while its position is
                // measured. Its parent and sibling index are then restored, so the layout order is
                // kept.
                transform.SetParent(UIHelper.Instance.transform);
                Vector2 buttonPosition =
                    UIHelper.Instance.m_mainCanvas.worldCamera.WorldToScreenPoint(transform.position);
                Vector2 buttonLocalPoint;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(
                    UIHelper.Instance.m_mainCanvas.transform as RectTransform, buttonPosition,
                    UIHelper.Instance.m_mainCanvas.worldCamera, out buttonLocalPoint);
                RectTransform r = transform as RectTransform;
                // The bounds are a sizeDelta-sized box centred on the button's point, so a 100x40
                // button at (0,0) spans (-50,-20) to (50,20).
                Vector2 leftDown = new Vector2(buttonLocalPoint.x - r.sizeDelta.x / 2,
                    buttonLocalPoint.y - r.sizeDelta.y / 2);
                Vector2 rightUp = new Vector2(buttonLocalPoint.x + r.sizeDelta.x / 2,
                    buttonLocalPoint.y + r.sizeDelta.y / 2);
                transform.SetParent(parent);

                transform.SetSiblingIndex(oldSibl);
                if (position.x >= leftDown.x && position.x <= rightUp.x && position.y >= leftDown.y &&
                    position.y <= rightUp.y)
                {
                    button.onClick.Invoke();
                }

                // Cleared so the check fires at most once per release.
                m_isUp = false;
            }
        }
        protected override void OnEnable() {
            base.OnEnable();
            // Re-enabling the button during a tween stops the tween and snaps back to the rest
            // scale.
            if (m_target != null && m_target.isPlaying) {
                m_target.Stop(false);
                m_target.transform.localScale = endScale;
            }
        }
        private void ScaleManager()
        {
            if (m_target == null && button.interactable)//说明永远只使用TweenScale变化
            {
                m_target = gameObject.AddComponent<TweenScale>();
                m_target.target = transform;
                m_target.duration = 0.05f;
                m_target.startValue = startScale;
                m_target.tweenValue = endScale;
                m_target.revertWhenPlay = true;
                m_target.revertWhenStop = false;
            }
            
        }

    }
}
