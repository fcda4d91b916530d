/*
 * Resizes a panel by changing its sizeDelta as the pointer is dragged, keeping the panel's
 * proportions tied to minSize. Start captures the base size and scales maxSize from a 1920×1080
 * reference to the current screen. OnPointerDown records the starting size and press point. Each
 * OnDrag turns the pointer offset into a clamped size, reduces it to one coefficient and
 * broadcasts that through GHelp.FireExecute.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using GLib.Common;

namespace GLib.UI
{
    public class UIDragChangeSize : MonoBehaviour, IPointerDownHandler, IDragHandler
    {
        [Header("控制的面板")]
        public RectTransform panelRectTransform;
        private Vector2 panleSize;

        private Vector2 originalLocalPointerPosition;

        private Vector2 originalSizeDelta;
        //大小系数
        private float sizeCoefficient;

        [Header("最小缩放")]
        public Vector2 minSize = new Vector2(378,274);
        [Header("最大缩放")]
        public Vector2 maxSize = new Vector2(1518, 1080);

        [Header("限制的距离,比如离左侧、右侧的距离(拼装用到,没用到填0)")]
        public int leftDistance = 402;
        
        [Header("是否鼠标往左是放大")]
        public bool isleftScaleMax = false;

        void Start()
        {
            panleSize = panelRectTransform.sizeDelta;
            // On a 2560-wide screen the ratio is 1.333, so x becomes 1.333 * 1518 + 0.333 * 402 ≈
            // 2158.
            maxSize = new Vector2(Screen.width / 1920f * maxSize.x + (Screen.width / 1920f - 1) * leftDistance, Screen.height / 1080f * maxSize.y);
        }
        
        public void OnPointerDown(PointerEventData data)
        {
            originalSizeDelta = panelRectTransform.sizeDelta;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(panelRectTransform, data.position, data.pressEventCamera, out originalLocalPointerPosition);
        }

        public void OnDrag(PointerEventData data)
        {
            if (panelRectTransform == null)
                return;

            Vector2 localPointerPosition;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(panelRectTransform, data.position, data.pressEventCamera, out localPointerPosition);
            Vector3 offsetToOriginal =  localPointerPosition- originalLocalPointerPosition;

            // Dragging down gives a negative y offset, which enlarges height, and dragging right
            // enlarges width unless isleftScaleMax flips it.
            Vector2 sizeDelta = originalSizeDelta + new Vector2(isleftScaleMax ? -offsetToOriginal.x : offsetToOriginal.x, -offsetToOriginal.y);
            sizeDelta = new Vector2(Mathf.Clamp(sizeDelta.x, minSize.x, maxSize.x), Mathf.Clamp(sizeDelta.y, minSize.y, maxSize.y));

            // The smaller axis ratio wins, so ratios 1.2 and 1.5 give 1.2.
            sizeCoefficient = sizeDelta.x / panleSize.x < sizeDelta.y / panleSize.y ? sizeDelta.x / panleSize.x : sizeDelta.y / panleSize.y;
            
            //转为按面板固定最小尺寸进行计算
            panelRectTransform.sizeDelta = minSize * sizeCoefficient;
            
            GHelp.FireExecute(IGMsg.MSG_CHANGE_MODELSIZE_UI, (byte)FormDepend.FormDepEntityManager, 0, sizeCoefficient);
        }
    }
}
