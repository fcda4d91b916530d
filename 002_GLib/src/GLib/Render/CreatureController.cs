/*
 * Drives a creature's on-screen movement and physical reactions by forwarding commands to a
 * MovePart helper that InitMovePart creates or reuses and binds to this transform, the state
 * machine, the NavMeshAgent and the rigidbody. Create subscribes to the owner's mount events, so
 * mounting and dismounting reparent the creature, move the camera target and hand path state
 * between controllers. Each frame Update runs the hero input logic in UpdateSoldier, then snaps
 * the creature onto the ground once after each InitMovePart. Trigger and collision callbacks start
 * casts for soldier, monster and gas creatures and cancel jumps that hit monsters, air walls or
 * obstacles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GLib.Common;
using UnityEngine.AI;

namespace GLib.Render
{
    public class CreatureController : MonoBehaviour
    {
        #region Public Fields

        [System.NonSerialized] public Transform m_Parent = null;
        /// <summary>
        /// Turn rate in degrees per second; UpdateSoldier converts it to radians per frame before
        /// calling RotateTowards.
        /// </summary>
        [System.NonSerialized] public float maxRotationSpeed = 540f;
        /// <summary>
        /// Null until InitMovePart runs and null again after OnRecycle; most wrappers below
        /// dereference it without a check, so they need InitMovePart to have run first.
        /// </summary>
        [System.NonSerialized] public MovePart ccMovePart = null;
        [System.NonSerialized] public Creature owner;
        [System.NonSerialized] public CreatureStateMachine m_pFSM;

    #endregion

    #region Private Fields
        /// <summary>
        /// m_JoyCtrol and m_LastJoyCtrol form an edge detector: UpdateSoldier acts only on the
        /// frame where direction input starts or stops, not on every frame it persists.
        /// </summary>
        bool m_JoyCtrol = false;

        bool m_LastJoyCtrol = false;

        BoxCollider m_SelectCollider = null;

        /// <summary>
        /// When true, Update casts downward and snaps the creature onto the ground, then clears it;
        /// InitMovePart sets it again so each spawn or reuse is snapped once.
        /// </summary>
        bool m_bisGround = true;


    #endregion

        void Awake()
        {
            // The state machine must be on the same GameObject; the coroutine started by
            // SetMoveSpeed waits until this field is non-null.
            m_pFSM = gameObject.GetComponent<CreatureStateMachine>();
        }

        public Rigidbody m_rigidbody;

        public void Create(Creature owner)
        {
            this.owner = owner;
            // Matched by RemoveListener in OnDestroy; without that removal the mount controller
            // would keep calling back into a destroyed component.
            owner.mountCtrl.OnMountStateChanged.AddListener(OnMountStateChanged);
        }

        void OnDestroy()
        {
            // owner is only assigned by Create, so a controller destroyed before Create has no
            // listener to remove.
            if (owner == null)
                return;
            owner.mountCtrl.OnMountStateChanged.RemoveListener(OnMountStateChanged);
        }

        public void InitMovePart(Vector3 originPosition, Vector3 forwardDir, float initSpeed, bool bNotGround)
        {
            m_OgrionPos = originPosition;
            // An existing MovePart is reused instead of replaced, so path lists and flags it
            // already holds carry into the setup below.
            if (ccMovePart == null)
                ccMovePart = new MovePart();

            if (ccMovePart != null)
            {
                ccMovePart.SetTransform(transform);
                ccMovePart.m_pFSM = m_pFSM;
                ccMovePart.SetMoveSpeed(initSpeed);
                ccMovePart.m_bIsJump = false;
                ccMovePart.m_JumpSpeed = 6f;
                ccMovePart.agent = GetComponent<NavMeshAgent>();
                ccMovePart.m_rigidbody = m_rigidbody;
                if (ccMovePart.agent == null)
                    ccMovePart.agent = gameObject.AddComponent<NavMeshAgent>();

                // Vector3.zero means no start position, so the current transform position is kept
                // rather than synced to the origin.
                if (originPosition != Vector3.zero)
                {
                    ccMovePart.SyncPos(originPosition, bNotGround);
                }

                ccMovePart.SetSoldierRotation(forwardDir);
                // If the reused MovePart still has path points, the run state is restored at once
                // so the creature continues along them.
                if (ccMovePart.m_PathList != null && ccMovePart.m_PathList.Count > 0)
                {
                    UpdateState(true);
                }
            }
            // Resetting the input edge flags keeps the next UpdateSoldier from reacting to input
            // state left over from before.
            m_bisGround = true;
            m_JoyCtrol = false;
            m_LastJoyCtrol = false;
        }

        public void OnRecycle()
        {
            if (ccMovePart != null)
            {
                // The MovePart is dropped and the agent disabled so a pooled object is inert until
                // InitMovePart runs again.
                ccMovePart.m_pFSM = null;
                ccMovePart = null;
            }
            NavMeshAgent agent = GetComponent<NavMeshAgent>();
            if (agent != null)
            {
                agent.enabled = false;
            }

            m_Parent = null;
        }

        public void UpdateState(bool run)
        {
            ccMovePart.UpdateState(run);
        }

  

        public void UpdateSelectable(uint flags)
        {
            // Bit 2 requests selectability and bit 256 overrides it: flags 2 gives true, flags 258
            // (2 plus 256) gives false and flags 256 gives false.
            bool wantSelectable = 2u == (flags & 2u);
            bool hidden = 256u == (flags & 256u);

            wantSelectable = wantSelectable && !hidden;
            // The collider is touched only when the value actually changes, so repeated calls with
            // the same flags do nothing.
            if (m_SelectAble != wantSelectable)
            {
                m_SelectAble = wantSelectable;
                if (m_SelectCollider != null)
                {
                    m_SelectCollider.enabled = wantSelectable;
                }
            }
        }

        void Update()
        {
            // Runs before the ground snap, so any position change from input in this frame is
            // applied before the height is corrected.
            UpdateSoldier(0.5f);

            if (m_bisGround)
            {
                Vector3 vFrom = this.transform.position;
                Vector3 vTo = vFrom + Vector3.down * 10f;
                RaycastHit hitInfo;
                // Only the ColliderGround and AirWall layers count as ground; each layer index is
                // turned into a bit and the two bits are ORed into one mask.
                LayerMask mask = 1 << LayerMask.NameToLayer("ColliderGround") | 1<< LayerMask.NameToLayer("AirWall");
                if (Physics.Linecast(vFrom, vTo, out hitInfo, mask.value))
                {
                    m_Height.x = transform.position.x;
                    // The 0.01 lift keeps the creature just above the hit surface; for example, a
                    // hit at y 3.2 places it at y 3.21 while x and z stay unchanged.
                    m_Height.y = hitInfo.point.y + 0.01f;
                    m_Height.z = transform.position.z;
                    gameObject.transform.position = m_Height;
                    // Cleared only on a hit, so if nothing lies within 10 units below, the cast is
                    // retried every frame.
                    m_bisGround = false;
                }
            }
        }

        public bool isFindPath()
        {
            if (ccMovePart == null)
                return false;
            return ccMovePart.isFindPath();
        }

        public void MoveTo(cmd_creature_MoveTo data)
        {
            ccMovePart.MoveTo(data);
        }

        public void MoveTo(cmd_MovePos data)
        {
            ccMovePart.MoveTo(data);
        }
    
        public void MoveEnd()
        {
            ccMovePart.MoveEnd();
        }

        public void setParent(Transform parent)
        {
            m_Parent = parent;
            // The parent is stored both here and in MovePart so the two stay in step.
            ccMovePart.m_Parent = parent;
        }

        public bool isMeOnDrive()
        {
            return ccMovePart.isMeOnDrive();
        }

        public void FaceTo(Vector3 target)
        {
            Transform trans = transform;
            // Flattening the target height limits LookAt to a turn around the vertical axis, so
            // the creature never tilts up or down.
            target.y = trans.position.y;
            trans.LookAt(target);
            FaceTarget = target;
        }

        public void ClearPath()
        {
            ccMovePart.ClearPath();
        }

        public void StopPath()
        {
            ccMovePart.StopPath();
        }


        public void StopOnOnePos()
        {
            ccMovePart.StopOnOnePos();
        }

        Vector3 m_OgrionPos = Vector3.zero;
        // Position 设置玩家逻辑位置
        public void SetPosition(Vector3 target, bool bGround)
        {
            m_OgrionPos = target;
            ccMovePart.SetPosition(target, bGround);
        }
        
        // SyncPos 设置玩家当前位置
        // 用在进入场景时初始化玩家位置使用
        public void SyncPos(Vector3 target, bool bNotGround)
        {
            // MovePart.SyncPos returns the resolved height, which replaces the requested y before
            // it is stored as the logical origin.
            target.y = ccMovePart.SyncPos(target, bNotGround);
            m_OgrionPos = target;
        }

        IEnumerator UpdateEnumerator(float speed)
        {
            // Waits until the state machine is assigned and then applies the speed again, so a
            // speed set before the FSM existed is still applied to whatever MovePart exists by
            // then.
            yield return new WaitUntil(() => m_pFSM != null);
            if (ccMovePart != null) ccMovePart.SetMoveSpeed(speed);
        }

        public void SetMoveSpeed(float speed)
        {
            // The coroutine runs on the global game object, not on this component, so disabling
            // this object does not stop it.
            GlobalGame.Instance.StartCoroutineEx(UpdateEnumerator(speed));
            if (ccMovePart != null) ccMovePart.SetMoveSpeed(speed);
        }

        public void JumpTo(float speed, Vector3 pos, float heightNum = 1f, float jumpDuration = 1)
        {
            ccMovePart.JumpTo(speed, pos, heightNum, jumpDuration);
        }


        public float GetMoveSpeed()
        {
            return ccMovePart.moveSpeed;
        }


        public float GetHeight(Vector3 pos)
        {
            // The position is passed as x, z, then the current y, with false as the last argument.
            return ccMovePart.getHeight(pos.x, pos.z, pos.y, false);
        }

        public void DisableNavAnent()
        {
            ccMovePart.DisableNavAnent();
        }

        public void PathGoOn(List<Vector3> path, List<Vector3> forward, List<float> dist, Vector3 start)
        {
            // Path continuation is skipped when no MovePart exists, unlike most other wrappers,
            // which need one.
            if (ccMovePart != null) ccMovePart.PathGoOn(path, forward, dist, start);
        }

        public List<Vector3> GetPathInfoList()
        {
            if (ccMovePart == null) return null;
            return ccMovePart.GetPathInfoList();
        }

        public List<Vector3> GetPathForwardList()
        {
            if (ccMovePart == null) return null;
            return ccMovePart.GetPathForwardList();
        }

        public List<float> GetPathDistList()
        {
            if (ccMovePart == null) return null;
            return ccMovePart.GetPathDistList();
        }



        GameObject m_curCollision = null;

        /// <summary>
        /// 当发生碰撞时，触发
        /// </summary>
        /// <param name="collision"></param>
        void OnTriggerEnter(Collider collision)
        {
            if (owner == null)
                return;
            // Remembers the last object entered so that OnTriggerExit only ends the gas cast for
            // that same object; entering a second trigger replaces it.
            m_curCollision = collision.gameObject;
            // Soldiers and monsters cast at the hit point Vector3.zero and only against objects
            // that carry a CreatureCast, and each such cast is followed by CastFinish on the
            // target.
            if (owner.creatureType == EMEntityType.SoldierGreen || owner.creatureType == EMEntityType.SoldierBlue || owner.creatureType == EMEntityType.typeMonster)
            {
                CreatureCast creCast = collision.gameObject.GetComponent<CreatureCast>();
                if (creCast != null)
                {
                    MonoBehaviourEX<CreatureFactory>.Instance.CastControl.Cast(owner, creCast.GetCreature(), collision.gameObject, Vector3.zero);
                    creCast.CastFinish();
                }
            }
            else if (owner.creatureType == EMEntityType.Gas)
            {
                Vector3 souPos = transform.position;

                // Gas uses the point on the other collider that is nearest its own center, and it
                // casts even when the other object has no CreatureCast, passing a null creature.
                Vector3 colPos = collision.ClosestPoint(souPos);
                CreatureCast creCast = collision.gameObject.GetComponent<CreatureCast>();

                if (creCast != null)
                {
                    MonoBehaviourEX<CreatureFactory>.Instance.CastControl.Cast(owner, creCast.GetCreature(), collision.gameObject, colPos);
                    creCast.CastFinish();
                }
                else
                {
                    MonoBehaviourEX<CreatureFactory>.Instance.CastControl.Cast(owner, null, collision.gameObject, colPos);
                }

            }

            // A jump that touches any monster-layer object is reversed, and that check comes
            // first; a monster touching another monster without jumping turns off its own cast box
            // collider when it has a cast.
            if (collision.gameObject.layer == LayerMask.NameToLayer("Monster") && ccMovePart.m_bIsJump)
            {
                ccMovePart.JumpBack();
            }
            else if (owner.creatureType == EMEntityType.typeMonster && collision.gameObject.layer == LayerMask.NameToLayer("Monster"))
            {
                CreatureCast creCast = collision.gameObject.GetComponent<CreatureCast>();
                if (creCast != null)
                {
                    if (owner.Cast != null)
                    {
                        owner.Cast.SetCastBoxCollider(false);
                    }

                    SendTaskFailMessage(creCast.GetCreature().Entity.createinfo.ConfigID.ToString());
                }
            }
        }

        /// <summary>
        /// 任务环节失败信息
        /// </summary>
        /// <param name="configId"></param>
        void SendTaskFailMessage(string configId)
        {
        }

        void OnTriggerExit(Collider other)
        {
            if (owner == null)
                return;
            // Only gas creatures end a cast on exit, and only for the object recorded by the
            // latest OnTriggerEnter.
            if (owner.creatureType == EMEntityType.Gas && m_curCollision == other.gameObject)
            {
                MonoBehaviourEX<CreatureFactory>.Instance.CastControl.CastExit(owner, other.gameObject);
            }
        }

        void OnCollisionEnter(Collision otherObj)
        {
            if (otherObj.gameObject.layer == LayerMask.NameToLayer("AirWall") && ccMovePart.m_bIsJump)
            {
                ccMovePart.JumpBack();
            }
            if (otherObj.gameObject.layer == LayerMask.NameToLayer("Obstacle"))
            {
                // An obstacle reverses a jump only in the OverObstacle jump mode and only after at
                // least 0.2 of jump time has passed.
                if (ccMovePart.m_isJumpPos == EntityJumpDef.OverObstacle)
                {
                    if (ccMovePart.m_bIsJump && ccMovePart.m_jumpTime >= 0.2)
                        ccMovePart.JumpBack();
                }
            }
        }

        #region Tank

        /// <summary>
        /// Creature ID and entity ID of the mount; OnMountStateChanged sets both to 0 on dismount.
        /// </summary>
        public int m_TankCreatureID = 0;
        public uint m_TankEntityID = 0;

        public void setTankID(int id, uint entityID)
        {
            m_TankCreatureID = id;
            m_TankEntityID = entityID;
        }

        void OnMountStateChanged(MountCtrl.MountState mountState, Creature other, string action)
        {
            if (mountState == MountCtrl.MountState.OnMounted)
            {
                // On mounting, the mount's IDs are recorded, the nav agent is disabled and the
                // creature is parented to the mount; the parent is cleared first so any previous
                // parent is dropped.
                setTankID(other.creatureID, other.controller.m_pFSM.Entity.ID);
                DisableNavAnent();
                setParent(null);
                setParent(other.transform);
                // A puppet mount halts this creature's own path and marks the MovePart as riding.
                if (other.isPuppet)
                {
                    StopPath();
                    SetMountHorse(true);
                }

                // Only the local hero moves the camera, which follows the mount while riding.
                if (m_pFSM.entityID == Singleton<DataProvider>.Instance.HeroViewID)
                {
                    MainCamera.MainInstance.SetTarget(other.transform);
                }
            }
            else if (mountState == MountCtrl.MountState.OnUnMounted)
            {
                setTankID(0, 0);
                setParent(null);

                if (other.isPuppet)
                {
                    SetMountHorse(false);

                    CreatureController controller = other.controller;
                    if (controller != null)
                    {
                        // On dismounting a puppet, the mount's last position, move time, forward
                        // direction and remaining path are copied in so the rider continues the
                        // mount's movement without a jump.
                        ccMovePart.m_vLastPosition = controller.ccMovePart.m_vLastPosition;
                        ccMovePart.m_fLastMoveTime = controller.ccMovePart.m_fLastMoveTime;
                        ccMovePart.m_fBuChangTime = controller.ccMovePart.m_fBuChangTime;
                        ccMovePart.m_curMoveFarward = controller.ccMovePart.m_curMoveFarward;
                        PathGoOn(controller.GetPathInfoList(), controller.GetPathForwardList(), controller.GetPathDistList(), controller.transform.position);
                    }

                    // The rider is placed at the mount's position and faces the mount's forward
                    // direction flattened to the ground plane, so it stays upright.
                    owner.transform.SetPosition(other.transform.position);
                    Vector3 forwardDir = other.transform.forward;
                    forwardDir.y = 0;
                    owner.transform.forward = forwardDir;
                }

                if (m_pFSM.entityID == Singleton<DataProvider>.Instance.HeroViewID)
                {
                    MainCamera.MainInstance.SetTarget(owner.transform);
                }
            }
            else if (mountState == MountCtrl.MountState.Mount)
            {
                // In the Mount state a puppet owner takes the mount's path state and position,
                // then runs InitMovePart with bNotGround true and the mount's speed.
                if (owner.isPuppet)
                {
                    CreatureController controller = other.controller;
                    if (controller != null)
                    {
                        ccMovePart.m_vLastPosition = controller.ccMovePart.m_vLastPosition;
                        ccMovePart.m_fLastMoveTime = controller.ccMovePart.m_fLastMoveTime;
                        ccMovePart.m_fBuChangTime = controller.ccMovePart.m_fBuChangTime;
                        ccMovePart.m_curMoveFarward = controller.ccMovePart.m_curMoveFarward;
                        ccMovePart.m_MovingPos = other.transform.position;
                        PathGoOn(controller.GetPathInfoList(), controller.GetPathForwardList(), controller.GetPathDistList(), controller.transform.position);
                        InitMovePart(other.transform.position, other.transform.forward, controller.GetMoveSpeed(), true);
                    }
                }
            }
            else
            {
                // Any other mount state only disables the nav agent.
                NavMeshAgent agent = GetComponent<NavMeshAgent>();
                if (agent != null)
                {
                    agent.enabled = false;
                }
            }
        }
#endregion

        public void SetMountHorse(bool bMount)
        {
            ccMovePart.m_isHorse = bMount;
        }
#region UpdateSoldier

        /// <summary>
        /// 布置创建游戏物体的放缩
        /// </summary>
        public void SetScale(float scale)
        {
            // Multiplies the current scale, so effects compound: calling with 2 twice gives four
            // times the starting size.
            transform.localScale = transform.localScale * scale;
        }

        /// <summary>
        /// m_bMountMove and m_bMountDownMove swap values when directional movement starts and when
        /// it stops, so each switch happens once per start or stop.
        /// </summary>
        bool m_bMountMove = false;
        bool m_bMountDownMove = true;


#region soldier logic

        public void UpdateSoldier(float alpha)
        {
            if (m_pFSM == null)
                return;

            // Only a controllable hero reads input; every other creature leaves this method at
            // once.
            if (m_pFSM.isHero && m_pFSM.canControl)
            {
                Vector3 joyDir = Vector3.zero;

                bool canContinue = true;

                IPerson person = null;

                if (GlobalGame.Instance.EntityClient != null)
                {
                    person = GlobalGame.Instance.EntityClient.GetHero();
                }
                // canMove：是否是限制玩家拿枪，跳跃等造成无法移动

                if (person != null)
                {
                    if(joyDir != Vector3.zero)
                    {
                        canContinue = person.CanMove();

                        if (m_pFSM.Entity != null)
                        {
                            if (m_pFSM.Entity.movePart.m_bIsJump)
                            {
                                canContinue = false;
                            }
                        }

                        // When the hero may not move or is mid-jump, the target position is
                        // dropped and the global CanMove flag is cleared before returning.
                        if (!canContinue)
                        {
                            m_JoyCtrol = false;
                            ccMovePart.hasTargetPosition = false;
                            GlobalGame.Instance.EntityFactory.CanMove = false;
                            return;
                        }
                    }
                }

                if (joyDir != Vector3.zero)
                {
                    // The input direction is turned into world space with the camera, then
                    // flattened and normalized, so movement follows the camera's facing.
                    joyDir = MainCamera.MainInstance.CurrentCamera.transform.TransformDirection(new Vector3(joyDir.x, 0f, joyDir.z));
                    joyDir.y = 0f;
                    ccMovePart.m_MoveForward = joyDir.normalized;

                    GlobalGame.Instance.EntityFactory.CanMove = true;

                    // On a tank with a parent, path and target flags are cleared and the tank
                    // keeps control, so this creature does no movement of its own.
                    if (m_pFSM.m_bIsOnTank)
                    {
                        Transform parentTrans = base.gameObject.transform.parent;
                        if (parentTrans != null)
                        {
                            DisableNavAnent();
                            ccMovePart.m_bisPath = false;
                            ccMovePart.m_isPathTarget = false;
                            ccMovePart.hasTargetPosition = false;
                        }
                        return;
                    }

                    if (!isMeOnDrive())
                        return;

                    #region bca move

                    m_JoyCtrol = true;

                    ccMovePart.m_bisPath = false;
                    ccMovePart.m_isPathTarget = false;
                    ccMovePart.hasTargetPosition = true;
                    // On the first frame of direction input, the stored path and forward lists are
                    // cleared so direct movement replaces any path in progress.
                    if (m_LastJoyCtrol != m_JoyCtrol)
                    {
                        m_LastJoyCtrol = m_JoyCtrol;
                        ccMovePart.m_isPathTarget = false;
                        ccMovePart.m_ForwardList.Clear();
                        ccMovePart.m_PathList.Clear();
                    }
                    UpdateState(true);
                    if (m_bMountDownMove && !m_pFSM.m_bIsOnTank)
                    {
                        m_bMountDownMove = false;
                        m_bMountMove = true;
                    }

                    #endregion
                }
                else
                {
                    if (m_pFSM.m_bIsOnTank)
                    {
                        return;
                    }

                    m_JoyCtrol = false;
                    // On the first frame after direction input stops, rotation is handed back to
                    // the FSM, and if no path is active the creature switches to the not-running
                    // state when allowed to move.
                    if (m_LastJoyCtrol != m_JoyCtrol)
                    {

                        m_LastJoyCtrol = m_JoyCtrol;
                        m_pFSM.isHeroRotate = true;
                        if (!ccMovePart.m_bisPath)
                        {
                            ccMovePart.hasTargetPosition = false;
                            canContinue = true;
                            if (person != null)
                            {
                                canContinue = person.CanMove();
                            }

                            if (canContinue)
                                UpdateState(false);
                        }
                    }
                    if (m_bMountMove)
                    {
                        m_bMountMove = false;
                        m_bMountDownMove = true;
                    }
                }

                Vector3 dir = new Vector3(joyDir.x, 0f, joyDir.z);
                if (dir != Vector3.zero)
                {
                    // In the JUMP state the facing is set at once; otherwise it turns gradually,
                    // for example about 9 degrees per frame at 540 degrees per second and 60
                    // frames per second.
                    if (m_pFSM.GetState() == EntityState.JUMP)
                    {
                        // 调整玩家站起来
                        transform.forward = dir;
                    }
                    else
                        transform.forward = Vector3.RotateTowards(transform.forward, dir, Time.deltaTime * maxRotationSpeed * Mathf.PI / 180, 0);
                }
            }
        }
#endregion


#region variable
        bool m_SelectAble = true;

        #endregion

#endregion

        /// <summary>
        /// Last point given to FaceTo, already flattened to the creature's height.
        /// </summary>
        [System.NonSerialized] public Vector3 FaceTarget = Vector3.zero;
        /// <summary>
        /// Scratch vector reused by Update to build the snapped ground position.
        /// </summary>
        Vector3 m_Height = Vector3.zero;
    }
}
