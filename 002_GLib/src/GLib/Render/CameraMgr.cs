/*
 * Owns the scene's main camera. It keeps a serialized default camera, lets SetMainCamera swap in a
 * replacement, and can return to the default when a level loads. Visibility, culling mask,
 * far-plane scale and close-up mode are stored in fields, so ApplyMainCamera reapplies them to
 * every camera it installs. ApplyMainCamera then raises OnMainCameraChanged. Start runs a
 * coroutine that waits for the event engine and subscribes to scene-start, stage-start and
 * stage-end events. OnExecute routes those events to handlers that restore the default camera,
 * hide the camera, or place the control point and show the camera.
 */
using UnityEngine;
using System.Collections;
using GLib.Common;
using GLib;
using System.Collections.Generic;

namespace GLib.Render
{
    public class CameraMgr : MonoBehaviourEX<CameraMgr>, IEventExecuteSink
    {
        /// <summary>
        /// Flipped together with m_CurrentCullingMask by setMainCameraActive.
        /// </summary>
        private bool m_enablePostProcessing = true;                     // 是否启用后处理
		/// <summary>
		/// Multiplies the recorded original far plane, not the current one. For example, an
		/// original of 1000 with a factor of 0.5 gives 500.
		/// </summary>
		private float m_FarClipPanelScaleFact = 1.0f;                     // 摄像机远裁面缩放因子
        /// <summary>
        /// Kept even while no camera exists, so ApplyMainCamera can pass it to each new camera
        /// through SetActive.
        /// </summary>
        private bool m_MainCameraVisable = true;                        // 当前主摄像机是否可见

        /// <summary>
        /// Captured from each camera as it is applied; ResetCamera restores it.
        /// </summary>
        private float m_defaultFOV;

        private const string MainCameraTag = "MainCamera";              // 主角摄像机标签

        private Camera m_MainCamera = null;                             // 主摄像机引用

        /// <summary>
        /// Read from each camera in ApplyMainCamera before the scale and close-up overrides, so
        /// recomputing from them never compounds earlier changes.
        /// </summary>
        private float m_MainCameraOriginFarClipPlane;                   // 记录主摄像机原始远裁面
        private float m_MainCameraOriginNearClipPlane;                  // 记录主摄像机原始近裁面

        [SerializeField]
        private Transform m_CameraContollPoint;                         // 摄像机控制点
        [SerializeField]
		private Camera m_DefaultMainCamera = null;                      // 默认主摄像机
        [SerializeField]
        private Transform m_CameraContainer = null;                     // 摄像机容器

		private CameraMode m_CameraMode = CameraMode.Normal;			// 主摄像机工作模式

        /// <summary>
        /// Read once in Awake from the default camera; setMainCameraActive(true) restores it.
        /// </summary>
        private int m_MainCameraCullingMask;                            // 主摄像机默认可见透视裁剪属性
        /// <summary>
        /// Becomes 0 while hidden through setMainCameraActive(false); updateCameraState writes it
        /// to each applied camera.
        /// </summary>
        private int m_CurrentCullingMask;                         // 主摄像机当前可见透视裁剪属性


        public delegate void MainCameraChangedDelegate( Camera camera );
        public event MainCameraChangedDelegate OnMainCameraChanged;     // 主摄像机改变回调


		/// <summary>
		/// Near plane forced whenever CloseUp mode is active, replacing the camera's recorded
		/// original.
		/// </summary>
		private const float DefaultNearClipPlaneForCloseUpMode = 0.1f;	// 特写模式近裁切面默认值

        public override void Awake()
        {
            base.Awake();

            // Awake needs m_DefaultMainCamera assigned, because its mask is read here before
            // ApplyMainCamera's null check.
            m_MainCameraCullingMask = m_DefaultMainCamera.cullingMask;
            // Starts equal to the default mask, so the first camera draws every layer the default
            // camera draws.
            m_CurrentCullingMask = m_MainCameraCullingMask;

			ApplyMainCamera( m_DefaultMainCamera );
        }

        public void Start()
        {
             // Subscription is deferred to a coroutine because the event engine may not exist yet
             // when Start runs.
             StartCoroutine(InitDataAsync());
        }

        /// <summary>
        /// 返回当前主摄像机
        /// </summary>
        /// <returns></returns>
        public Camera GetMainCamera()
        {
            return m_MainCamera;
        }

        /// <summary>
        /// 异步初始化
        /// </summary>
        /// <returns></returns>
        private IEnumerator InitDataAsync()
        {
            IEventEngine pEventEngine = null;

            // Polls once per frame until GlobalGame.Instance exists and GHelp returns an engine;
            // the loop has no frame limit.
            do
            {
                if (GlobalGame.Instance != null)
                {
                    pEventEngine = GHelp.GetEventEngine();
                }

                yield return null;
            }
            while (pEventEngine == null);

            // Registers this object as the sink, so the three server-sourced events reach
            // OnExecute.
            pEventEngine.Subscibe(this, (ushort)EEventType.ET_SceneStart, (byte)EEventSrcType.ESES_Server, 0U, "CameraMgr::InitDataAsync");
            pEventEngine.Subscibe(this, (ushort)EEventType.ET_StageStart, (byte)EEventSrcType.ESES_Server, 0U, "CameraManager::InitDataAsync");
            pEventEngine.Subscibe(this, (ushort)EEventType.ET_StageEnd, (byte)EEventSrcType.ESES_Server, 0U, "CameraManager::InitDataAsync");
        }

        /// <summary>
        /// 事件响应函数
        /// </summary>
        /// <param name="wEventID"></param>
        /// <param name="bSrcType"></param>
        /// <param name="dwSrcID"></param>
        /// <param name="pContext"></param>
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
				case (ushort)EEventType.ET_SceneStart:
				{
				    // The cast expects pContext to hold an SEventSceneLoadStart.
				    SEventSceneLoadStart rEvent = (SEventSceneLoadStart)(pContext);
                    OnSceneLoadStart(rEvent.needLoadLevel);
				    break;
				}

                case (ushort)EEventType.ET_StageStart:
                    // A null context on stage start leaves the camera untouched.
                    if (pContext != null)
                    {
                        SEventStageStartData_C data = (SEventStageStartData_C)pContext;
                        OnStageChangeStart(data.bShowProgress);
                    }
                    break;

                case (ushort)EEventType.ET_StageEnd:
                    SEventSenceEndData_C rEvent3 = (SEventSenceEndData_C)pContext;
                    OnStageChangeEnd(rEvent3.position);
                    break;
            }
        }

        /// <summary>
        /// 场景切换回调
        /// </summary>
        /// <param name="needLoadLevel"></param>
        private void OnSceneLoadStart(bool needLoadLevel)
        {
            // Acts only when a level must load and a replacement camera is active. It destroys the
            // replacement's GameObject, and ApplyMainCamera reactivates the default camera through
            // m_MainCameraVisable.
            if ( needLoadLevel && m_MainCamera != m_DefaultMainCamera )
            {
                if ( m_MainCamera != null )
                {
                    GameObject.Destroy( m_MainCamera.gameObject );
                    ApplyMainCamera( m_DefaultMainCamera );
                }
            }       
        }

        /// <summary>
        /// 应用主摄像机作为主摄像机
        /// </summary>
        /// <param name="camera"></param>
        private void ApplyMainCamera( Camera camera )
        {
            // A null camera is ignored and the previous main camera stays in place.
            if ( camera != null )
            {
                m_MainCamera = camera;
                m_defaultFOV = camera.fieldOfView;

                m_MainCamera.gameObject.SetActive( m_MainCameraVisable );

                // The originals are recorded before any override, so later resets and rescaling
                // start from the camera's own values.
                m_MainCameraOriginFarClipPlane = m_MainCamera.farClipPlane;
                m_MainCameraOriginNearClipPlane = m_MainCamera.nearClipPlane;

                updateCameraState( camera );

				// The near plane is overridden only when m_CameraMode is CloseUp.
				// SetMainCameraMode stores m_CameraMode, so the mode carries over to each new
				// main camera.
				if ( m_CameraMode == CameraMode.CloseUp )
				{
					m_MainCamera.nearClipPlane = DefaultNearClipPlaneForCloseUpMode;
				}

                // For example, an original far plane of 800 with a stored factor of 1.5 becomes
                // 1200.
                m_MainCamera.farClipPlane = m_MainCameraOriginFarClipPlane * m_FarClipPanelScaleFact;

                // Handlers receive the camera only after all stored settings are applied.
                if ( OnMainCameraChanged != null )
                {
                    OnMainCameraChanged( m_MainCamera );
                }
            }
        }

        /// <summary>
        /// 更新主摄像机状态
        /// </summary>
        /// <param name="camera"></param>
        private void updateCameraState( Camera camera)
        {
            camera.cullingMask = m_CurrentCullingMask;
        }

        /// <summary>
        /// 设置主摄像机
        /// </summary>
        public void SetMainCamera( Camera camera, bool stayParent = false )
        {
            // Null and the current main camera are skipped, so re-setting the same camera raises
            // no change event.
            if ( camera != null && camera != m_MainCamera )
            {
                // The tag lets Unity's Camera.main lookup find this camera.
                camera.transform.tag = MainCameraTag;
            
                // Unless stayParent is set, the camera moves under the container with an identity
                // local transform, so it follows the container's pose.
                if ( !stayParent )
                {
                    camera.transform.SetParent( m_CameraContainer );
                    camera.transform.localPosition = Vector3.zero;
                    camera.transform.localRotation = Quaternion.identity;
                    camera.transform.localScale = Vector3.one;
                }

                // The default camera is deactivated and given the recorded clip planes. This must
                // happen before ApplyMainCamera overwrites those records with the new camera's
                // values.
                if ( m_DefaultMainCamera != null )
                {
                    m_DefaultMainCamera.gameObject.SetActive( false );

                    m_DefaultMainCamera.farClipPlane = m_MainCameraOriginFarClipPlane;
                    m_DefaultMainCamera.nearClipPlane = m_MainCameraOriginNearClipPlane;
                }

                ApplyMainCamera( camera );
            }
        }

        /// <summary>
        /// 设置主摄像机可见性
        /// </summary>
        /// <param name="active"></param>
        public void setMainCameraActive(bool active)
        {
			// Uses Unity's object truth test, which also fails for destroyed cameras.
			if ( m_MainCamera )
			{
                if (!active)
                {
                    // A mask of 0 draws no layer while the GameObject stays active, unlike
                    // SetMainCameraVisable.
                    m_CurrentCullingMask = 0;
                    m_enablePostProcessing = false;
                }
                else
                {
                    m_CurrentCullingMask = m_MainCameraCullingMask;
                    m_enablePostProcessing = true;
                }
                updateCameraState( m_MainCamera );
			}
        }

        /// <summary>
        /// 返回摄像机容器对象
        /// </summary>
        /// <returns></returns>
        public Transform GetCameraContainer()
        {
            return m_CameraContainer;
        }

        /// <summary>
        /// 取得默认主摄像机
        /// </summary>
        /// <returns></returns>
        public Camera GetDefaultMainCamera()
        {
            return m_DefaultMainCamera;
        }

        /// <summary>
        /// 设置主摄像机可见性
        /// </summary>
        /// <param name="visable"></param>
        public void SetMainCameraVisable(bool visable)
        {
			if ( m_MainCamera != null )
			{
				m_MainCamera.gameObject.SetActive( visable );
			}

            // Stored even with no camera present, so the next ApplyMainCamera uses it.
            m_MainCameraVisable = visable;
        }

        /// <summary>
        /// 设置摄像机视野裁剪距离缩放因子
        /// </summary>
        public void SetCameraCullDistanceScaleFact( float scaleFact )
        {
            m_FarClipPanelScaleFact = scaleFact;

			if ( m_MainCamera != null )
			{
				// Rescaling uses the original plane, so factors 0.5 and then 2.0 leave twice the
				// original, not the original.
				m_MainCamera.farClipPlane = m_MainCameraOriginFarClipPlane * scaleFact;
			}
        }

		/// <summary>
		/// 设置摄像机工作模式
		/// </summary>
		/// <param name="mode"></param>
		public void SetMainCameraMode( CameraMode mode )
		{
			// Stored so ApplyMainCamera carries the mode to later cameras.
			m_CameraMode = mode;

			if ( m_MainCamera != null )
			{
				switch ( mode )
				{
					case CameraMode.Normal:
						// Normal mode restores the near plane recorded when the camera was
						// applied.
						m_MainCamera.nearClipPlane = m_MainCameraOriginNearClipPlane;
						break;
					case CameraMode.CloseUp:
						m_MainCamera.nearClipPlane = DefaultNearClipPlaneForCloseUpMode;
						break;
				}
			}
		}

        /// <summary>
        /// 场景切换开始
        /// </summary>
        /// <param name="showProgress"></param>
        private void OnStageChangeStart(bool showProgress)
        {
            // The camera is hidden only when the stage change shows progress.
            if (showProgress)
                SetMainCameraVisable(false);
        }

        /// <summary>
        /// 场景切换结束
        /// </summary>
        /// <param name="originPosition"></param>
        private void OnStageChangeEnd( Vector3 originPosition )
        {
            // The control point gets pitch 30° and yaw equal to the hero's creation angle, or 0 if
            // the hero view is missing. It sits 10 units back and 1.3 up. With angle 0, forward
            // becomes (0,-0.5,0.866), so the position is origin + (0,6.3,-8.66).
            if ( m_CameraContollPoint != null )
            {
                uint playerid = Singleton<DataProvider>.Instance.HeroViewID;
                EntityView fPlayerView = MonoBehaviourEX<EntityFactory>.Instance.getEntityViewByID(playerid);
                float angle = 0;
                if (fPlayerView != null)
                {
                    angle = fPlayerView.createinfo.Angle;
                }

                Quaternion rotation = Quaternion.Euler(30.0f, angle, 0.0f);

                m_CameraContollPoint.rotation = rotation;
                Vector3 offsetPosition = (rotation * Vector3.forward) * 10.0f;
                Vector3 cameraRawPosition = originPosition + new Vector3(0, 1.3f, 0) - offsetPosition;
                m_CameraContollPoint.position = cameraRawPosition;
            }
            // The camera is shown whether or not a control point exists.
            SetMainCameraVisable( true );
        }

        public void ResetCamera()
        {
            // Restores the FOV captured at apply time and zeroes local rotation; position is
            // unchanged.
            if (m_MainCamera != null)
            {
                m_MainCamera.fieldOfView = m_defaultFOV;
                m_MainCamera.transform.localRotation = Quaternion.identity;
            }
        }

        /// <summary>
        /// 判断OnMainCameraChanged是否设置
        /// </summary>
        public bool IsOnMainCameraChangedSet()
        {
            return OnMainCameraChanged != null;
        }

        public float GetFov()
        {
            // Returns 0 when no main camera is set.
            if (null != m_MainCamera)
            {
                return m_MainCamera.fieldOfView;
            }
            return 0f;
        }

        public void SetFov(float Fov)
        {
            if (null != m_MainCamera)
            {
                m_MainCamera.fieldOfView = Fov;
            }
        }
		#region 摄像机模式
		public enum CameraMode
		{
			Normal = 0,
			CloseUp,
		}
		#endregion
    }
}
