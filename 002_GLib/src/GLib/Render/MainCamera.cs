/*
 * Drives its own transform to follow a target in LateUpdate, orbiting at pitch m_yRot and yaw
 * m_xRot at distance startingDistance around the target position plus m_OffsetHero. CurrentCamera
 * forwards to CameraMgr's main camera, and MainInstance exposes the last awakened instance. Each
 * frame LateUpdate rebuilds cameraEffectOffset from the random scenario shake and the spring
 * shake. It then takes one path: non-follow positioning, a damped move toward EndDistance, turning
 * toward the target's heading after three seconds, or a plain follow. The positioning and follow
 * paths feed cameraRawPosition into UpdateCameraPosition, which eases toward raw position plus
 * effects. Awake registers a broadcast hero-created handler and starts an event-engine
 * subscription, and OnDestroy removes both.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using GLib.Common;
using GLib;

namespace GLib.Render
{
// 主摄像机行为
public class MainCamera : MonoBehaviour, IEventExecuteSink
{
    /// <summary>
    /// Refers to CameraMgr's current main camera, not necessarily a Camera on this GameObject.
    /// </summary>
    public UnityEngine.Camera CurrentCamera
    {
        get { return MonoBehaviourEX<CameraMgr>.Instance.GetMainCamera(); }
    }

    public static MainCamera MainInstance;

    /// <summary>
    /// ID under which OnMainHeroCreated is registered with BroadEventDispatch.
    /// </summary>
    private const uint MainHeroCreatedEventID = 6;

    /// <summary>
    /// Desired position before effects; getPos returns it and UpdateCameraPosition eases toward it.
    /// </summary>
    private Vector3 cameraRawPosition = Vector3.zero;
    private Vector3 cameraEffectOffset = Vector3.zero;

    /// <summary>
    /// Settle threshold for the spring shake and for the shake-revert squared length.
    /// </summary>
    private const float cminPos = 0.001f;

    /// <summary>
    /// Snapshot of m_OffsetHero taken in Awake; ResetHeroOffsetPos restores it.
    /// </summary>
    private Vector3 m_vOriginOffsetPos = Vector3.zero;  //原本监视主角的位置 不包括震动

    public void SetScenarioShakeEnable(bool enable, float roughness = 0f)
    {
        // Returns early when the flag is unchanged, so roughness updates only when enable flips.
        // The spring shake in Shake also scales by roughness.
        if (this.bScenarioShakeEnable == enable) return;
        this.bScenarioShakeEnable = enable;
        this.roughness = roughness;

        if (enable)
        {
        }
        else
            cameraEffectOffset = Vector3.zero;
    }

    #region 初始化

    protected void Awake()
    {
        MainInstance = this;
        m_bTouchedGround = false;
        m_TotalRotateTime = 0;
        m_LatestRotate = 0;

        // Inspector values are captured as defaults before anything changes them.
        m_defXRot = m_xRot;
        m_defYRot = m_yRot;
        m_defaultHeroOffset = m_OffsetHero;
        m_defaultTurnSpeed = m_TurnSpeed;

        m_vOriginOffsetPos = m_OffsetHero;

		global::BroadEventDispatch.Instance.RegEventHandler (MainHeroCreatedEventID, OnMainHeroCreated);
        // Applies the serialized view mode so m_isRock and m_TurnSpeed match it from the start.
        ChangeViewMode( curViewMode );

        StartCoroutine( RegEventAsync() );
    }

    private IEnumerator RegEventAsync()
    {
        IEventEngine pEventEngine = null;

        // Waits frame by frame until the event engine is available, then subscribes.
        do
        {
            if (GlobalGame.Instance != null)
                pEventEngine = GHelp.GetEventEngine();

            yield return null;
        }
        while (pEventEngine == null);

        pEventEngine.Subscibe(this, (ushort)EEventType.ET_SceneLoading, (byte)EEventSrcType.ESES_Client, 0U, "GlobalQualitySetting::InitDataAsync");
    }

    void OnDestroy()
    {
        // Unsubscribes only if an engine exists; the broadcast handler is always removed.
        IEventEngine pEventEngine = GHelp.GetEventEngine();
        if (pEventEngine != null)
            pEventEngine.UnSubscibe(this, (ushort)EEventType.ET_SceneLoading, (byte)EEventSrcType.ESES_Client, 0U);
        
		global::BroadEventDispatch.Instance.UnRegEventHandler (MainHeroCreatedEventID, OnMainHeroCreated);
    }

    public void FlyCameraReset()
    { }

    public void DefaultCamera()
    { }

    public void LockCamera(bool islock)
    { }

    #endregion 初始化

    #region FlyCamera

    public void FlyCamera()
    { }

    public void FlyDownCamera()
    { }

    #endregion FlyCamera

    #region Functions
    public void SetTarget(Transform target)
    {
        m_Target = target;
    }

    /// <summary>
    /// 设置摄像机视角方向
    /// </summary>
    /// <param name="arg"></param>
    void OnMainHeroCreated( global::BroadEventArgs arg )
    {
        // Only a following camera retargets to the hero's transform on hero creation.
        if (m_FollowRole)
        {
            m_Target = Singleton<DataProvider>.Instance.HeroGO.transform;
            if (ProductGlobal.Instance.GetProductGlobal() != GLib.Common.ProductModel.XXX)
                ResetRotate();
            InitAngle();
        }
    }

    public void ResetRotate()
    {
        if (m_Target == null)
            return;

        Vector3 vRotate = m_Target.rotation.eulerAngles;
        // Sets fixed yaw 0 and pitch 45, and records the target's yaw as m_LatestRotate for the
        // later auto-turn comparison. At distance 11.5, forward is (0,-0.707,0.707)·11.5, so the
        // raw position is target + (0,9.44,-8.13).
        m_xRot = 0;
        m_yRot = 45f;
        m_LatestRotate = m_Target.eulerAngles.y;

        Quaternion rotation = Quaternion.Euler(m_yRot, m_xRot, 0);
        transform.rotation = rotation;
        Vector3 cameraDir = (transform.rotation * Vector3.forward) * startingDistance;
        Vector3 cameraRawPosition = m_Target.position + m_OffsetHero - cameraDir;
        this.cameraRawPosition = cameraRawPosition;
        UpdateCameraPosition();
    }

    public void ResetRotateBySelf()
    {
        // Clears the target. LateUpdate reacquires the hero on a later frame if DataProvider has
        // one.
        m_Target = null;
        transform.rotation = Quaternion.Euler(0, 0, 0);
        transform.position = new Vector3(0, 0, 0);
    }

    public void SetJumpOffset( Vector3 offset )
    {
        m_JumpOffset = offset;
        // The jump position is the origin plus offset. A zero offset also snaps the raw position
        // back to the origin.
        JumpCameraPos = JumpCameraOriginPos + offset;

        // 偏移归零时，直接设置下落摄像机
        if( offset == Vector3.zero )
        {
            cameraRawPosition = JumpCameraOriginPos;
            UpdateCameraPosition();
        }
    }

    #endregion Functions


    #region Update Event

    /// <summary>
    /// While true, no spring shake is running and LateUpdate skips Shake.
    /// </summary>
    private bool posover = true;
    private float curDelay = 0.0f;
    private float curTotalTime = 0.0f;
    /// <summary>
    /// Spring stiffness used by Shake.
    /// </summary>
    private float Hooke = 0.0f;
    private Vector3 axis = Vector3.zero;
    /// <summary>
    /// Spring displacement and velocity, integrated by Shake.
    /// </summary>
    private float curPos = 0f;
    private float curPosSpeed = 0.0f;
    private bool m_ShakeRevert = false;
    private Vector3 m_ShakeOffset = Vector3.zero;

    public Vector3 m_JumpOffset = Vector3.zero;
    /// <summary>
    /// When false, LateUpdate stops following and only eases toward externally set or jump
    /// positions.
    /// </summary>
    private bool m_FollowRole = true;

    public Vector3 m_OffsetHero = new Vector3(0, 1.31f, 0);
    public float m_TotalRotateTime = 0;                          //主角移动累计时间
    public float m_LatestRotate = 0;                             //上次旋转角度

    private bool bScenarioShakeEnable = false;                   // 能否震动
    private Vector3 JumpCameraPos = Vector3.zero;                  // 下落摄像机位置
    private Vector3 JumpCameraOriginPos = Vector3.zero;            // 下落摄像机原始位置
    public bool bIsJump = false;                                 // 是否正在下落

    protected void LateUpdate()
    {
        // Rebuilt from zero each frame so effect offsets never accumulate.
        cameraEffectOffset = Vector3.zero;

        if (bScenarioShakeEnable)
        {
            cameraEffectOffset += ScenarioShake();
        }

        // 相机目标为空，尝试获取后直接返回
        if (m_Target == null)
        {
            // With no target, it tries to adopt the hero and returns without moving this frame.
            if( Singleton<DataProvider>.Instance != null && Singleton<DataProvider>.Instance.HeroGO != null )
                m_Target = Singleton<DataProvider>.Instance.HeroGO.transform;

            return;
        }

        // 下落时摄像机计算
        if (m_FollowRole == false)
        {
            if( bIsJump == true )
            {
                // When not following and jumping, the raw position tracks the jump position.
                cameraRawPosition = JumpCameraPos;

                UpdateCameraPosition();
            }
        }

        if (m_ShakeRevert)
        {
            // After a shake ends, the offset slerps toward zero at a rate of 15·dt and stops once
            // its squared length is ≤ 0.001.
            m_ShakeOffset = Vector3.Slerp(m_ShakeOffset, Vector3.zero, Time.smoothDeltaTime * 15.0f);
            if (m_ShakeOffset.sqrMagnitude <= cminPos)
                m_ShakeRevert = false;
        }

        if (!posover)
        {
            Shake();
            cameraEffectOffset += m_ShakeOffset;
        }

        // 下落计算摄像机
        if (m_FollowRole == false)
        {
            // Not following: keeps easing toward whatever raw position was last set.
            UpdateCameraPosition();
        }
        else if( m_DefaultDamping )
        {
            // Rotation slerps and distance lerps toward EndDistance, both with fraction
            // EndDistance·dt. At 11.5 and 60 fps that is about 0.19 per frame. Damping ends,
            // snapping the distance, once within 0.1° and 0.01 units.
            Quaternion _fRotation = Quaternion.Euler(m_yRot, m_xRot, 0);
            transform.rotation = Quaternion.Slerp(transform.rotation, _fRotation, EndDistance * Time.smoothDeltaTime);
            startingDistance = Mathf.Lerp(startingDistance, EndDistance, EndDistance * Time.smoothDeltaTime);
            Vector3 cameraDir = (transform.rotation * Vector3.forward) * startingDistance;
            Vector3 cameraRawPosition = m_Target.position + m_OffsetHero - cameraDir;
            this.cameraRawPosition = cameraRawPosition;
            UpdateCameraPosition();
            float _fValue  = Quaternion.Angle(transform.rotation, _fRotation);
            if(_fValue <=0.1f && Mathf.Abs(startingDistance - EndDistance)<=0.01f)
            {
                m_DefaultDamping = false;
                startingDistance = EndDistance;
            }
        }
        else if (!m_bTouchedGround)
        {
            // The timer accumulates here and is reset only in Awake.
            m_TotalRotateTime += Time.smoothDeltaTime;
            if (m_TotalRotateTime > 3f)
            {
                // After more than 3 s, a target yaw more than 45° from m_LatestRotate turns the
                // camera toward it through SmoothDampAngle. This happens only when the view is not
                // locked, using smooth time 2·dt and a maximum speed of 80.
                if (Mathf.Abs(m_Target.eulerAngles.y - m_LatestRotate) > 45 && m_isRock == false)
                {
                    float currentAngle = m_Target.eulerAngles.y;
                    float myAngle = m_xRot;
                    myAngle = Mathf.SmoothDampAngle(myAngle, currentAngle, ref yVelocity, Time.smoothDeltaTime * 2.0f, 80.0f);
                    m_xRot = myAngle;
                    Quaternion _fRotation = Quaternion.Euler(m_yRot, myAngle, 0);
                    transform.rotation = _fRotation;
                    this.cameraRawPosition = m_Target.position + m_OffsetHero;
                    this.cameraRawPosition -= (_fRotation * Vector3.forward) * startingDistance;

                    UpdateCameraPosition();
                }
                else
                {
                    FollowWithoutRotate();
                }
            }
            else
            {
                FollowWithoutRotate();
            }
        }
        else
        {
            FollowWithoutRotate();
        }
    }

    /// <summary>
    /// 更新摄像机位置
    /// </summary>
    private void UpdateCameraPosition()
    {
        // At 1000 units or more away, for example after a teleport, it snaps. Otherwise it lerps
        // by 5·dt, about 8% of the gap per frame at 60 fps.
        if(Vector3.Distance(transform.position,cameraRawPosition + cameraEffectOffset)>=1000)
        {
             transform.position = cameraRawPosition + cameraEffectOffset;
        }
        else
        {
             transform.position = Vector3.Lerp(transform.position, cameraRawPosition + cameraEffectOffset, Time.deltaTime * 5f);
        }
       
    }

    private void FollowWithoutRotate()
    {
        // With rotation disallowed the camera is not repositioned at all.
        if (m_bAllowCameraRotation == true)
        {
            Quaternion _fRotation = Quaternion.Euler(m_yRot, m_xRot, 0);
            transform.rotation = _fRotation;
            Vector3 cameraDir = (_fRotation * Vector3.forward) * startingDistance;
            Vector3 cameraRawPosition = m_Target.position + m_OffsetHero - cameraDir;
            this.targetPos = m_Target.position;
            // The jump offset is added on top of the normal follow position.
            this.cameraRawPosition = cameraRawPosition + m_JumpOffset;

            UpdateCameraPosition();
        }
    }

    private bool m_bAllowCameraRotation = true;
    public void SetAllowCameraRotation(bool _rotation)
    {
        m_bAllowCameraRotation = _rotation;
    }


    private Vector3 ScenarioShake()
    {
        // A new random point inside the unit sphere, scaled by roughness, on every call.
        return UnityEngine.Random.insideUnitSphere * roughness;
    }
    #endregion Update Event

    #region SetPos and GetPos

    public void setPos(Vector3 pos)
    {
        // Takes one easing step now; LateUpdate continues the move.
        this.cameraRawPosition = pos;
        UpdateCameraPosition();
    }

    public void setOrginPos( Vector3 pos )
    {
        this.JumpCameraOriginPos = pos;
        // Sets both the jump origin and the current jump position to pos.
        this.JumpCameraPos = pos;
    }

    public Vector3 getPos()
    {
        return cameraRawPosition;
    }

    public void SetOffSetHero(Vector3 offset)
    {
        m_OffsetHero = offset;
    }

    public void ResetHeroOffsetPos()    //重置偏移
    {
        m_OffsetHero = m_vOriginOffsetPos;
    }

	public bool isFollowRole()
    {
        return m_FollowRole;
    }

    public void setFollowRole(bool bFollow)
    {
        m_FollowRole = bFollow;
    }

    public void setRotate(Quaternion qu)
    {
        // Ignored while following. Otherwise the yaw m_xRot takes the quaternion's y angle so
        // follow logic stays consistent.
        if (m_FollowRole)
            return;

        m_xRot = qu.eulerAngles.y;
        transform.rotation = qu;
    }

    public void setRotateReal(Quaternion qu)
    {
        // Sets rotation only, without checking the follow flag or updating m_xRot.
        transform.rotation = qu;
    }

    /// <summary>
    /// 传送完毕后设定的摄像机旋转
    /// </summary>
    /// <param name="qu"></param>
    public void LockCameraAndSetPos(Quaternion qu, Vector3 pos)
    {
        bool bRotate = false;           // 判断是否旋转180度
        if (!bRotate)
        {
            // Acts on MainInstance, which may differ from this object: stops following, moves
            // there and rotates.
            MainCamera.MainInstance.setFollowRole(false);
            MainCamera.MainInstance.setPos(pos);
            MainCamera.MainInstance.setRotateReal(qu);
        }
        // 如果旋转180度则延迟一帧执行
        else
            StartCoroutine(LockCameraAndSetPosItor(qu, pos));
    }
    /// <summary>
    /// 传送180度旋转使用，需要延迟一帧
    /// </summary>
    /// <param name="qu"></param>
    /// <returns></returns>
    IEnumerator LockCameraAndSetPosItor(Quaternion qu, Vector3 pos)
    {
        // Waits one frame before applying the same three steps.
        yield return null;

        MainCamera.MainInstance.setFollowRole(false);
        MainCamera.MainInstance.setPos(pos);
        MainCamera.MainInstance.setRotateReal(qu);

    }
    #endregion SetPos and GetPos

    #region Camera shock
    public void Shake()
    {
        float delta = Time.smoothDeltaTime;
        // A pending delay absorbs frame time first; no motion happens until it runs out.
        if (curDelay > 0)
        {
            curDelay -= delta;
            if (curDelay > 0)
            {
                return;
            }
        }

        if (curTotalTime > 0)
        {
            curTotalTime -= delta;
            // When total time runs out, the offset starts reverting, the spring resets and
            // curTotalTime reloads from totalTime.
            if (curTotalTime <= 0)
            {
                m_ShakeRevert = true;

                curPos = 0f;
                curPosSpeed = 0.0f;

                curTotalTime = totalTime;
                posover = true;
            }
        }

        if (!posover)
        {
            // The spring settles once both displacement and speed fall below 0.001, then arms
            // curDelay from lastDelay.
            if (Mathf.Abs(curPos) < cminPos && Mathf.Abs(curPosSpeed) < cminPos)
            {
                m_ShakeOffset = Vector3.zero;
                curPos = 0f;
                curPosSpeed = 0.0f;

                curDelay = lastDelay;
                posover = true;
            }
            else
            {
                // The offset is the displacement along axis times roughness, converted from local
                // to world space.
                m_ShakeOffset = curPos * axis * roughness;
                m_ShakeOffset = transform.TransformDirection(m_ShakeOffset);
                // Semi-implicit spring: velocity gains -pos·Hooke·dt, is scaled by posDamping each
                // call, then moves the position, which is clamped to ±2.5.
                curPosSpeed += -curPos * Hooke * delta;
                curPosSpeed *= posDamping;
                curPos += curPosSpeed * delta;
                curPos = Mathf.Clamp(curPos, -2.5f, 2.5f);
            }
        }
    }
    #endregion Camera shock Event

    #region 特殊情况初始化旋转闭包问题

    private void InitAngle()
    {
    }
    #endregion


    #region 视角配置设定

    [SerializeField]
    private MainCamera.ViewMode curViewMode = MainCamera.ViewMode.Free;

    public enum ViewMode
    {
        Free = 0,
        Lock,
        _2_5D
    }

    public Vector3 targetPos = Vector3.zero;
    public Transform m_Target = null;
    public float m_minRotY = 2f;
    public float m_maxRotY = 60.0f;
    public float m_TurnSpeed = 10.0f;
    /// <summary>
    /// Used as yaw in Quaternion.Euler(m_yRot, m_xRot, 0), while m_yRot is the pitch.
    /// </summary>
    public float m_xRot = 0.0f;
    public float m_yRot = 40.0f;
    /// <summary>
    /// True in Lock and _2_5D; it blocks the heading-based auto-turn in LateUpdate.
    /// </summary>
    public bool m_isRock = false;
    public float startingDistance = 11.5f;

    public float m_defXRot = 0;
    public float m_defYRot = 0;
    private float m_defaultTurnSpeed = 0;
    private Vector3 m_defaultHeroOffset = Vector3.zero;

    private bool m_DefaultDamping = false;
   

    /// <summary>
    /// SmoothDampAngle velocity passed by reference, carried from frame to frame.
    /// </summary>
    private float yVelocity = 70f;
    private float EndDistance = 11.5f;

    public void ChangeViewMode(ViewMode mode)
    {
        switch (mode)
        {
            case ViewMode.Free:
                m_isRock = false;
                break;
            case ViewMode.Lock:
                m_isRock = true;
                // Lock zeroes m_TurnSpeed, and switching back to Free does not restore it.
                m_TurnSpeed = 0f;
                break;
            case ViewMode._2_5D:
                m_isRock = true;
                break;
        }
        curViewMode = mode;
    }

    /// <summary>
    /// 设定一个新的视角值
    /// </summary>
    public void InitCamera(float xRot, float yRot, float startDis, float endDis, Vector3 heroOffset, float turnSpeed)
    {
        // Overwrites the view values directly without starting a damped transition.
        m_xRot = xRot;
        m_yRot = yRot;
        startingDistance = startDis;
        EndDistance = endDis;
        m_OffsetHero = heroOffset;
        m_TurnSpeed = turnSpeed;
    }

    /// <summary>
    /// 设置摄像机的旋转角度范围
    /// </summary>
    /// <param name="xminRot"></param>
    /// <param name="ymaxRot"></param>
    public void SetDefRotation(float xminRot, float ymaxRot)
    {
        m_minRotY = xminRot;
        m_maxRotY = ymaxRot;
    }

    public void SetFOV(float fov)
    {
        // Writes through CameraMgr's current main camera.
        CurrentCamera.fieldOfView = fov;
    }
    #endregion

    #region Member
    // --摄像机震动--
    //弹簧震动参数
    public Vector3 posSpeed = new Vector3(50.0f, 50.0f, 50.0f);
    /// <summary>
    /// Multiplies the spring velocity on every Shake call.
    /// </summary>
    public float posDamping = 0.7f;

    // --遥感震动参数--
    public float roughness = 0.7f;
    public float totalTime = 100000.0f;
    /// <summary>
    /// Copied into curDelay after the spring settles.
    /// </summary>
    public float lastDelay = 0f;


    //是否只是摄像机瞬时冲击震动
    public bool useConfig = true;
    //飞翔摄像机
    public bool isFlyCamera = false;
    //锁定飞翔摄像机
    private bool defalutlock = false;
    //--踩地震动参数--
    [System.NonSerialized]
    public bool m_bTouchedGround = false;    
    #endregion Member


    public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
    {
        switch (wEventID)
        { 
            case (ushort)EEventType.ET_SceneLoading:
                break;
        }
    }
}
}
