/*
 * Lets the user drag dragTarget inside m_tipRobotTextureTF, keeping the pointer's offset from the
 * drag start and clamping the result to the parent rect, narrowed sideways by m_LeftArea and
 * m_RightArea. From Awake to OnDestroy it listens for UITextureDragSize, whose size coefficient
 * shifts both side limits away from their Inspector values. The z position is pinned to
 * m_localtionZ after each drag step.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using SG;
using GLib.Common;

namespace GLib.UI
{
    /// <summary>
    /// 顶部机器人人型拖拽类 默认在Resources下组件放上这个脚本引用后即可拖动相应物体
    /// </summary>
    public class TextureDrag : MonoBehaviour, IPointerDownHandler, IDragHandler, IBeginDragHandler, IEventExecuteSink
    {
        [Header("限制不能拖到右边的区域")]
        public float m_RightArea = 402;
        [Header("限制不能拖到左边的区域")]
        public float m_LeftArea = 0;
        [Header("拼装需要在最前方")]
        public float m_localtionZ = 0;
        private Vector3 afterV3;
        private Vector3 beforeV3;
        public RectTransform m_tipRobotTextureTF;
        private Vector2 m_screen;
        /// <summary>
        /// Copies of the Inspector limits, so each resize event works from the starting values
        /// instead of adding onto the last shift.
        /// </summary>
        private float m_tempRightArea;
        private float m_tempLeftArea;
        private float m_sizeCoefficient;

        //---------------------------------------------------------------------------------
        //保证这个脚本，UInode要比其他listerner先添加，避免 AddListening或removelistener时候还没有subscribe 引擎
        public void Awake()
        {
            m_screen = new Vector2(Screen.width, Screen.height);
            m_tempRightArea = m_RightArea;
            m_tempLeftArea = m_LeftArea;
            GHelp.GetEventEngine().Subscibe(this, (ushort)GameMessageDefine.UITextureDragSize, (Byte)SrcTypeSystemEnum.ESTE_Net_System, 0, "拖拽改变UI的Size系数");
        }

        //-----------------------------------------------------------
        public void OnDestroy()
        {
            GHelp.GetEventEngine().UnSubscibe(this, (ushort)GameMessageDefine.UITextureDragSize, (Byte)SrcTypeSystemEnum.ESTE_Net_System, 0);
        }

        public void OnExecute(UInt16 wEventID, Byte bSrcType, UInt32 dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case (ushort)GameMessageDefine.UITextureDragSize:
                    {
                         // pContext must be a boxed float. Both limits move by the same amount: a
                         // coefficient of 1.5 and a width of 200 give 0.5 * 200 / 2 = 50, so the
                         // right limit becomes 452 and the left 50. m_tipRobotTextureTF must
                         // already be set, from the Inspector or a first drag.
                         m_sizeCoefficient =(float) pContext;
                         float revise = (m_sizeCoefficient -1) * Mathf.Abs(m_tipRobotTextureTF.sizeDelta.x) / 2;
                         m_RightArea = m_tempRightArea + revise;
                         m_LeftArea = m_tempLeftArea + revise; 
                    }
                    break;
            }
        }
        public void OnPointerDown(PointerEventData eventData)
        {

        }

        public void OnBeginDrag(PointerEventData eventData) 
        {
            if (m_tipRobotTextureTF == null)
            {
                // Falls back to the drag target's parent when no container was assigned.
                m_tipRobotTextureTF = dragTarget.parent as RectTransform;
            }

            Vector2 localPointerPosition;
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(
                m_tipRobotTextureTF, eventData.position, eventData.pressEventCamera, out localPointerPosition))
            {
                // Stores the gap between the target and the grabbed point so the target does not
                // jump to the pointer.
                offset = (Vector2)dragTarget.localPosition - localPointerPosition;

            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            Vector2 localPointerPosition;
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(
                m_tipRobotTextureTF, eventData.position, eventData.pressEventCamera, out localPointerPosition))
            {
                // If the point cannot be mapped into the container, the position is left as is but
                // is still clamped below.
                dragTarget.localPosition = localPointerPosition + offset;
            }

            // The first two terms give the lowest position that keeps the target's edge on the
            // container's edge; the side area moves that inward and half the width lets it hang
            // over. Container -500..500 and a centred target 200 wide give xMin -500 and, with
            // m_RightArea 402, xMax 98.
            float xMin = m_tipRobotTextureTF.rect.min.x - dragTarget.rect.min.x + m_LeftArea - dragTarget.sizeDelta.x/2;
            float yMin = m_tipRobotTextureTF.rect.min.y - dragTarget.rect.min.y;
            float xMax = m_tipRobotTextureTF.rect.max.x - dragTarget.rect.max.x - m_RightArea + dragTarget.sizeDelta.x / 2;
            float yMax = m_tipRobotTextureTF.rect.max.y - dragTarget.rect.max.y;

            Vector3 temp = dragTarget.localPosition;
            temp.x = Mathf.Clamp(temp.x, xMin, xMax);
            temp.y = Mathf.Clamp(temp.y, yMin, yMax);
            // Z is replaced every drag so the target stays at the chosen depth.
            dragTarget.localPosition = new Vector3(temp.x, temp.y,m_localtionZ);
        }

        private Vector3 DragRangeLimit(Vector3 pos)
        {
            pos.x = Mathf.Clamp(pos.x, -(m_screen.x / 2) + m_LeftArea, m_screen.x / 2 - m_tipRobotTextureTF.sizeDelta.x - m_RightArea);
            pos.y = Mathf.Clamp(pos.y, m_tipRobotTextureTF.sizeDelta.y - m_screen.y / 2, m_screen.y / 2);
            return pos;
        }

        public RectTransform dragTarget;

        Vector2 offset;

    }
}
