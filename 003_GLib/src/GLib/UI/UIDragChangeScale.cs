/*
 * Resizes a panel by uniform scale while the pointer is dragged horizontally on this object.
 * OnPointerDown records the panel's scale and the press point in the panel's local space. Each
 * OnDrag turns the horizontal offset from that point into a scale clamped between minScale and
 * maxSize, and applies it on all three axes. It then updates the left area of a TextureDrag found
 * under this object's parent and broadcasts the scale through GHelp.FireExecute. Start must run
 * first to capture the base size.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace GLib.UI
{
    public class UIDragChangeScale : MonoBehaviour, IPointerDownHandler, IDragHandler
    {
        [Header("控制的面板")]
        public RectTransform panelRectTransform;
        private Vector2 panleSize;

        private Vector2 originalLocalPointerPosition;

        /// <summary>
        /// Holds the panel's localScale captured at pointer down, and only its x is read.
        /// </summary>
        private Vector3 originalSizeDelta;
        //大小系数
        private float sizeCoefficient;

        [Header("最小缩放(不会小于0)")]
        public float minScale = 1;
        [Header("最大缩放")]
        public float maxSize = 1.7f;

        [Header("是否鼠标往左是放大")]
        public bool isleftScaleMax = false;
        private Vector3 setScale = Vector3.one;
        private float bigWidth = 338;

        void Start()
        {
            panleSize = panelRectTransform.sizeDelta;
            // A zero or negative minimum is replaced by 0.1, which keeps the scale positive.
            minScale = minScale <= 0 ? 0.1f : minScale;
        }
        
        //TextureDrag
        private TextureDrag moveScript;
        public void OnPointerDown(PointerEventData data)
        {
            originalSizeDelta = panelRectTransform.localScale;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(panelRectTransform, data.position, data.pressEventCamera, out originalLocalPointerPosition);
        }

        public void OnDrag(PointerEventData data)
        {
            if (panelRectTransform == null)
                return;

            var localPointerPosition = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(panelRectTransform, data.position, data.pressEventCamera, out localPointerPosition);
            
            Vector2 offsetToOriginal = localPointerPosition- originalLocalPointerPosition;
            
            // Horizontal width is the width in pixels when the pointer went down. With panleSize.x 400
            // at scale 1.2, that is 480.
            float curPanleXscale = panleSize.x * originalSizeDelta.x;
            float curPanleYscale = panleSize.y * panelRectTransform.localScale.y;
            
            // Pointer offset is added to the scaled width at pointer down, then divided by the base width.
            // Dragging 40 units with 480 at pointer down gives (480+40)/400 = 1.3.
            float targetScale = ((isleftScaleMax ? -offsetToOriginal.x: offsetToOriginal.x) +curPanleXscale)/panleSize.x;
            // With minScale 1 and maxSize 1.7, a computed 0.8 becomes 1 and 2.0 becomes 1.7.
            if (targetScale <= minScale)
            {
                targetScale = minScale;
            }

            if(targetScale >= maxSize)
            {
                targetScale = maxSize;   
            }
            setScale.x = targetScale;
            setScale.y = targetScale;
            setScale.z = targetScale;
            panelRectTransform.localScale = setScale;
            sizeCoefficient = targetScale;
            if (moveScript == null)
            {
                // Looked up on the first drag and cached for later drags.
                moveScript = transform.parent.GetComponentInChildren<TextureDrag>();
            }
            // With bigWidth 338 and scale 1.3, this is 219.7 - 169 + 219.7 = 270.4, truncated to
            // 270.
            moveScript.m_LeftArea = (int)(bigWidth * setScale.x / 2f - bigWidth / 2f + bigWidth * setScale.x / 2f);
            Common.GHelp.FireExecute(IGMsg.MSG_CHANGE_MODELSCALE_UI, (byte)FormDepend.FormDepEntityManager, 0, sizeCoefficient);

        }
    }
}
