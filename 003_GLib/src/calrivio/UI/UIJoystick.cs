/*
 * On-screen joystick that turns a dragged thumb into a movement direction. Dragging moves the
 * thumb under the pointer, clamped to maxRadius. Releasing, disabling or re-enabling snaps the
 * holder and thumb back to the position captured in Start. It registers with InputManager for
 * joystick events, and each OnUpdate writes the current direction into the JoyStickEvent unless
 * the event asks for a reset. While the thumb sits at rest, the keyboard axes supply the
 * direction.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using GLib;
using GLib.Common;
using GLib.Render;

namespace calrivio.UI
{
    public class UIJoystick : MonoBehaviour , IDragHandler, IPointerDownHandler, IPointerUpHandler ,IInputEvent,IBeginDragHandler,IEndDragHandler 
    {
        public GameObject holder;
        public GameObject thumb;

        public Vector2 testDir;

        public float maxRadius = 80f;
        public float maxFixedRadius = 120f;

        public float followAreaMaxRaduis = 70f;
        public float followAreaMinRaduis = 40f;

        public bool alwaysFollow = false;


        public bool alwaysShow = true;

        public float alphaDefault = 0.5f;

        /// <summary>
        /// Set by SetEnable(false); drags and presses are ignored while it is true, but a release
        /// still resets.
        /// </summary>
        bool mDisable = false;

        Vector2 mOriginHolderPosition;
        RectTransform holderRect;
        RectTransform thumbRect;
        RectTransform containerRect;

        Vector3 vec = Vector3.zero;

        bool mInitFinish = false;

        JoyStickEvent ev;

        bool mIsFreeCam = false;

        void Awake()
        {
            holderRect = holder.GetComponent<RectTransform>();
            thumbRect = thumb.GetComponent<RectTransform>();
            containerRect = GetComponent<RectTransform>();

            MonoBehaviourEX<InputManager>.Instance.RegEventHandler(InputEventType.TypeJoyStick, this);
        }

        public void OnDestroy()
        {
            MonoBehaviourEX<InputManager>.Instance.UnRegEventHandler(this);
        }

        void OnEnable()
        {
            // On first activation OnEnable runs before Start, when no origin has been captured
            // yet, so reset waits for mInitFinish.
            if (mInitFinish)
                reset();
        }

        void OnDisable()
        {
            if (mInitFinish)
            {
                reset();
            }
        }

        void Start()
        {
            // A world-space position, stored before the first reset so reset has a place to return
            // to.
            mOriginHolderPosition = holderRect.position;
            mInitFinish = true;
            reset();
        }

        Vector3 tmpPosition;
        public bool OnUpdate(InputEvent inputevent)
        {
            // Always returns false; on a reset event the previous m_Direct is left unchanged.
            ev = (JoyStickEvent)inputevent;

            if (ev.m_Reset)
            {
                return false;
            }

            ev.m_Direct = getDirection();
            return false;
        }

        public Vector3 getDirection()
        {
            tmpPosition = thumbRect.localPosition;
            // Below 0.1 local units the thumb counts as centred. Screen x and y map to world x and
            // z, and normalizing gives length 1 or 0: a thumb at (40, 0) with maxRadius 80 gives
            // (0.5, 0, 0) and then (1, 0, 0).
            if (tmpPosition.magnitude < 0.1f)//可能是用键盘上下左右在操作
            {
                vec.x = Input.GetAxis("Horizontal");
                vec.z = Input.GetAxis("Vertical");

                return vec.normalized;
            }
            else
            {
                vec.x = tmpPosition.x / maxRadius;
                vec.z = tmpPosition.y / maxRadius;

                return vec.normalized;
            }
        }

        public void SetEnable(bool enabled)
        {
            mDisable = !enabled;

            if (mDisable)
            {
                reset();
            }
        }

        void reset()
        {
            if (holderRect && thumbRect)
            {
                holderRect.position = mOriginHolderPosition;
                thumbRect.position = mOriginHolderPosition;
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (mDisable)
                return;

            Vector3 localPosition;

            RectTransformUtility.ScreenPointToWorldPointInRectangle(containerRect, eventData.position, eventData.pressEventCamera, out localPosition);

            // The world position is set first and the local position is then clamped, so a drag to
            // local (120, 0) leaves the thumb at (80, 0).
            thumbRect.position = localPosition;
            thumbRect.localPosition = Vector3.ClampMagnitude(thumbRect.localPosition, maxRadius);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (mDisable)
                return;

           

            Vector3 localPosition;
            // pressPosition is where the press began, turned into a world point on the container's
            // plane.
            RectTransformUtility.ScreenPointToWorldPointInRectangle(containerRect, eventData.pressPosition, eventData.pressEventCamera, out localPosition);

            Vector3 originholderPos = holder.transform.position;

            // The press point in holder-local space, compared against the follow and fixed radii
            // below.
            Vector3 pos = holder.transform.InverseTransformPoint(localPosition);

            if (alwaysFollow)
            {
                holderRect.position = localPosition;
            }
            else
            {
                
                if (pos.magnitude > followAreaMaxRaduis)
                {

                    if (pos.magnitude > maxFixedRadius)
                    {
                        return;
                    }
                }
                else if (pos.magnitude > followAreaMinRaduis)
                {
                    Vector3 holderPos = holder.transform.parent.InverseTransformPoint(localPosition);
                    if (holderPos.x > maxFixedRadius && holderPos.y > maxFixedRadius)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            reset();
        }

        #region 测试

        void OnDrawGizmos()
        {
            // Packs the three radii into one vector and converts it through the holder's
            // transform; with no rotation and uniform scale, each component is that radius in
            // world units.
            Vector3 vec = holder.transform.TransformVector(followAreaMinRaduis, followAreaMaxRaduis, maxFixedRadius);
            Gizmos.color = Color.green;
            Gizmos.DrawWireSphere(holder.transform.position, vec.x);
            Gizmos.color = Color.blue;
            Gizmos.DrawWireSphere(holder.transform.position, vec.y);
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(holder.transform.position, vec.z);
        }

        #endregion
        #region 自由视角更改
        /// <summary>
        /// 锁定视角
        /// </summary>
        public void LockCameraToggle()
        {
            // Flips the free-camera flag and restores the default camera; LastDistance becomes
            // 11.5 in either state.
            mIsFreeCam = !mIsFreeCam;

            MainCamera.MainInstance.DefaultCamera();
            
            MonoBehaviourEX<InputManager>.Instance.LastDistance = mIsFreeCam ? 11.5f : 11.5f;
        }
        #endregion


        #region interface
        public void OnBeginDrag(PointerEventData eventData)
        {
        }

        public void OnEndDrag(PointerEventData eventData)
        {

        }

        public void HideCameraBtnShowState()
        {
            return;
        }
        #endregion
    }
}
