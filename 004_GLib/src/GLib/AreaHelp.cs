/*
 * Drives a camera rig from mouse input and script events. Start calls Init. Init hands the camera
 * to the quality settings, stores a combination manager through GHelp, records the starting field
 * of view and subscribes to six event ids. OnDestroy unsubscribes the same six. OnExecute turns
 * those events into state that Update reads each frame: whether input is live, the pan centre and
 * scale, and whether the wheel may zoom. Update pans this transform with the right mouse button
 * and changes the camera's field of view with the wheel.
 */
using GLib.Common;
using GLib.Render;
using GLib.UI;
using UnityEngine;

namespace GLib
{
	public class AreaHelp : MonoBehaviour, IEventExecuteSink
	{
		/// <summary>
		/// Event ids subscribed in Init and handled in OnExecute; this one's bool context switches
		/// Update on or off through CanMove.
		/// </summary>
		private const ushort T_SENCECANMOVE = 72;

		/// <summary>
		/// Handled by restoring the field of view to beginView.
		/// </summary>
		private const ushort T_SENCERESETVIEW = 73;

		/// <summary>
		/// Handled by resetting beginView and the field of view to 35 and setting both clip planes.
		/// </summary>
		private const ushort T_SENCEBEGIN = 74;

		/// <summary>
		/// Its Vector3 context becomes beginCameraPos, the centre of the pan limits.
		/// </summary>
		private const ushort T_TRACKER = 75;

		/// <summary>
		/// Its int context picks the pan scale, and the field of view is set to 55.
		/// </summary>
		private const ushort T_CHANGESENCE = 76;

		/// <summary>
		/// Its bool context turns wheel zoom on or off.
		/// </summary>
		private const ushort T_UITCANCHANGE = 29071;

		public int yRotationMinLimit = -20;

		public int yRotationMaxLimit = 80;

		public float xRotationSpeed = 250f;

		public float yRotationSpeed = 120f;

		public float MoveMax = 2f;

		public float m_movspeed = 10f;

		/// <summary>
		/// Half-width of the pan box around beginCameraPos on x and z, in local units; with 0.2 the
		/// transform stays inside a band 0.4 units wide on each axis.
		/// </summary>
		public float m_moveR11 = 0.2f;

        /// <summary>
        /// Zoom limit on each side of beginView: with 35 and 20 the field of view stays within
        /// 15..55.
        /// </summary>
        public int addFieldOfView = 20;

		public int MouseWheelSensitivity = 10;

		float xRotation, yRotation;

		public Camera MianCamera;

		private bool isPresssMRing = false;

		private Vector3 mOffset;

        private bool CanMove = false;

        private bool isMoveX = false;
		
        /// <summary>
        /// Mouse position of the previous pan frame; it is reset every frame, so the pan delta is
        /// per frame, not since the press.
        /// </summary>
        private Vector3 beginPos = Vector3.zero;

		private Vector3 beginCameraPos = Vector3.zero;

		/// <summary>
		/// Accumulated pan target in local space; it keeps moving even while a clamped axis is not
		/// written to the transform.
		/// </summary>
		private Vector3 currentPos = Vector3.zero;

        private Vector2 maxPos = Vector2.zero;

		private Vector2 minPos = Vector2.zero;

		/// <summary>
		/// Multiplier on the pan step: 1 by default, and 0.01 after a scene-change event whose
		/// context is 30.
		/// </summary>
		private float m_moveView = 1;

		private bool m_CanChangeView = true;

        /// <summary>
        /// Centre of the zoom range; read from the camera in Init and forced to 35 by the
        /// scene-begin event.
        /// </summary>
        private float beginView = 35;

        /// <summary>
        /// Must run before Update touches MianCamera; every subscription made here is undone one
        /// for one in OnDestroy, so an id added here needs a matching UnSubscibe there.
        /// </summary>
        public virtual void Init(G_CombinactionManager g_CombinactionManager, IG_Input g_Input)
		{
			MonoBehaviourEX<GlobalQualitySetting>.Instance.SetMainCamera(MianCamera);
			GHelp.SetCombinactionManager(g_CombinactionManager);
			beginView = MianCamera.fieldOfView;

            GlobalGame.Instance.EventEngine.Subscibe(this, T_SENCECANMOVE, (byte)EventEngine.EEventSourceType.ESET_SCRIPT, 0, "");

            GlobalGame.Instance.EventEngine.Subscibe(this, T_SENCERESETVIEW, (byte)EventEngine.EEventSourceType.ESET_SCRIPT, 0, "");

            GlobalGame.Instance.EventEngine.Subscibe(this, T_SENCEBEGIN, (byte)EventEngine.EEventSourceType.ESET_SCRIPT, 0, "");

            GlobalGame.Instance.EventEngine.Subscibe(this, T_TRACKER, (byte)EventEngine.EEventSourceType.ESET_SCRIPT, 0, "");

            GlobalGame.Instance.EventEngine.Subscibe(this, T_CHANGESENCE, (byte)EventEngine.EEventSourceType.ESET_SCRIPT, 0, "");

            GlobalGame.Instance.EventEngine.Subscibe(this, T_UITCANCHANGE, (byte)EventEngine.EEventSourceType.ESET_SCRIPT, 0, "");
		}

		public virtual void Start()
		{
			// Builds a fresh manager on each Start; the manager's constructor makes only the first
			// one its static Instance. The input component is looked up on this same GameObject.
			Init(new G_CombinactionManager(), GetComponent<G_Input>());
		}

        public virtual void Update ()
		{
            // Nothing pans or zooms until a T_SENCECANMOVE event arrives with true.
            if (!CanMove)
            {
                return;
            }

            #region 左右上下平移视角
            // A right-button press starts a pan from the current mouse position and local
            // position.
            if (Input.GetMouseButtonDown(1))
            {
                beginPos = Input.mousePosition;

                currentPos = transform.localPosition;

                isMoveX = true;
            }
            if (Input.GetMouseButton(1) && isMoveX)
            {
                float finx = Input.mousePosition.x - beginPos.x;

                float finy = Input.mousePosition.y - beginPos.y;

                // Pixel delta times 0.001 times m_moveView: 100 pixels to the right at scale 1
                // moves 0.1 units along transform.right, and at scale 0.01 only 0.001.
                currentPos += transform.right.normalized * finx * 0.001f * m_moveView;

                currentPos += transform.up.normalized * finy * 0.001f * m_moveView;

                // Each axis is written only while the target stays within m_moveR11 of
                // beginCameraPos. The y axis is never written, so a vertical drag moves the
                // transform only as far as transform.up leans into x or z.
                if ((currentPos.z <= beginCameraPos.z + m_moveR11) && (currentPos.z >= beginCameraPos.z - m_moveR11))
                {
                    transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, currentPos.z);
                }

                if ((currentPos.x <= beginCameraPos.x + m_moveR11) && (currentPos.x >= beginCameraPos.x - m_moveR11))
                {
                    transform.localPosition = new Vector3(currentPos.x, transform.localPosition.y, transform.localPosition.z);
                }

                maxPos.x += finx * 0.005f;

                maxPos.y += finy * 0.005f;

                beginPos = Input.mousePosition;
            }

            if (Input.GetMouseButtonUp(1))
            {
                isMoveX = false;
            }
            #endregion

            #region 滚轮变换视野
            // Positive scroll narrows the field of view: 0.1 of scroll at sensitivity 10 lowers it
            // by 1 degree, and the result is then clamped to beginView ± addFieldOfView.
            if (Input.GetAxis("Mouse ScrollWheel") != 0 && m_CanChangeView)
            {
                float fieldOfView = Input.GetAxis("Mouse ScrollWheel") * MouseWheelSensitivity;

                MianCamera.fieldOfView -= fieldOfView;

                if (MianCamera.fieldOfView >= beginView + addFieldOfView)
                {
                    MianCamera.fieldOfView = beginView + addFieldOfView;
                }
                else if (MianCamera.fieldOfView <= beginView - addFieldOfView)
                {
                    MianCamera.fieldOfView = beginView - addFieldOfView;
                }
            }
            #endregion
        }

		
		public virtual void SendPressEvent(EventType triggerKeyMapp, KeyState state)
		{

		}

        public virtual void SendRayEvent(EventType triggerKeyMapp, EventCallBackParameter param)
		{
		}

        public virtual void EventGrabOrRelease(SEventGrabPrefab sEventGrabPrefab)
		{
		}

        public virtual void EventSelect(SEventSelectPrefab sEventSelectPrefab)
		{

		}
		
        public void OnDestroy()
		{
            GlobalGame.Instance.EventEngine.UnSubscibe(this, T_SENCECANMOVE, (byte)EventEngine.EEventSourceType.ESET_SCRIPT, 0);

            GlobalGame.Instance.EventEngine.UnSubscibe(this, T_SENCERESETVIEW, (byte)EventEngine.EEventSourceType.ESET_SCRIPT, 0);

            GlobalGame.Instance.EventEngine.UnSubscibe(this, T_SENCEBEGIN, (byte)EventEngine.EEventSourceType.ESET_SCRIPT, 0);

            GlobalGame.Instance.EventEngine.UnSubscibe(this, T_TRACKER, (byte)EventEngine.EEventSourceType.ESET_SCRIPT, 0);

            GlobalGame.Instance.EventEngine.UnSubscibe(this, T_CHANGESENCE, (byte)EventEngine.EEventSourceType.ESET_SCRIPT, 0);

			GlobalGame.Instance.EventEngine.UnSubscibe(this, T_UITCANCHANGE, (byte)EventEngine.EEventSourceType.ESET_SCRIPT, 0);
		}

		public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
		{
            // Each cast assumes the sender boxed the matching type (bool, Vector3 or int); any
            // other context throws InvalidCastException.
            if (wEventID == T_SENCECANMOVE)
            {
                CanMove = (bool)pContext;
            }
            else if (wEventID == T_SENCERESETVIEW)
            {
                MianCamera.fieldOfView = beginView;
            }
            else if (wEventID == T_SENCEBEGIN)
            {
                maxPos = new Vector2(0, 0);

                // beginView is reset as well, so later zoom clamping centres on 35 rather than on
                // the camera's value from Init.
                beginView = 35;

                MianCamera.fieldOfView = 35;

                MianCamera.nearClipPlane = 0.01f;

                MianCamera.farClipPlane = 1000000;
            }
            else if (wEventID == T_TRACKER)
            {
                beginCameraPos = (Vector3)pContext;
            }
            else if (wEventID == T_CHANGESENCE)
            {
                // Unboxing to int means this context must be a boxed int.
                if((int)pContext == 30)
                {
                    m_moveView = 0.01f;
                }
                else
                {
					m_moveView = 1;
                }

                // Only the field of view changes and beginView stays; with 35 and 20 this is the
                // upper zoom limit.
                MianCamera.fieldOfView = 55;
            }
			else if (wEventID == T_UITCANCHANGE)
			{
                m_CanChangeView = (bool)pContext;
			}
        }
    }
}
