/*
 * Drives the hero's transform from event-driven moves and from stick input, as a MonoBehaviourEX
 * singleton that listens for MoveTo and SceneLoad events between Awake and OnDestroy. A MoveTo
 * event either teleports the hero at once, or animates it as move-then-rotate (AnimType 1) or
 * rotate-then-move (AnimType 2). The rotation part works through IsRotateAngle, EndAngle and
 * CallBack, which Update turns toward the target angle and then fires. Update also moves the hero
 * on the horizontal plane from the right-stick value, using m_Target, m_forwardDir and m_rightDir
 * as guides. Teleports save the previous pose so ResetTeleportPlace can restore it.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.Events;
using UnityEngine.AI;
using GLib.Common;

namespace GLib.Render
{
	public class HeroEntity : MonoBehaviourEX<HeroEntity>, IEventExecuteSink, IEventSink
	{

		[SerializeField]
		private Transform _head;
		public Transform Head
		{
			get { return _head; }
		}

		public Transform m_leftGrabParent;
		
		public Transform m_rightGrabParent;

		private bool IsRotateAngle;
		private Vector3 EndAngle;
		private UnityAction CallBack;

		public override void Awake()
		{
			base.Awake();
			
			GHelp.GetEventEngine().Subscibe(this,(ushort)EEventType.Event_MoveTo, (byte)EEventSrcType.System, 0, "quest:heromove");
			GHelp.GetEventEngine().Subscibe(this, (ushort)EEventType.Event_SceneLoad, (byte)EEventSrcType.System, 0, "场景加载");
		}

        private void Start()
        {
            // GetModel runs once, three seconds after Start.
            Invoke("GetModel", 3f);
        }

        private void GetModel()
        {
            CancelInvoke("GetModel");
            // The agent is looked up on the singleton Instance, then turned off and on again
            // within this one call.
            NavMeshAgent navmesh = MonoBehaviourEX<HeroEntity>.Instance.transform.GetComponent<NavMeshAgent>();
            if (navmesh)
            {
                navmesh.enabled = false;
                navmesh.enabled = true;
            }
        }

        /// <summary>
        /// Only Event_MoveTo has handling here.
        /// </summary>
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
		{
			if (wEventID == (UInt16)EEventType.Event_Move)
			{
			}
			else if(wEventID == (UInt16)EEventType.Event_MoveTo)
			{
				if (pContext == null)
					return;
				// Throws InvalidCastException when the context is not an SEventHeroMove.
				SEventHeroMove heroMove = (SEventHeroMove)pContext;

                // Half the straight-line distance is passed to the position tweens as their time
                // argument; for example, a target 6 units away gives 3.
                float distance = Vector3.Distance(heroMove.vTragetPos, transform.position) / 2;
                if (heroMove.bAnimation)
                {
                    targetPos = heroMove.vTragetPos;
                    EndAngle = heroMove.vTragetEul;
                    // A zero duration keeps the previous m_Distance, which Update uses as its
                    // rotation rate.
                    if (heroMove.fAnimationDuration != 0)
                    {
                        m_Distance = heroMove.fAnimationDuration;
                    }
                    if (heroMove.AnimType == 1)
                    {
                        // Below 0.001, meaning closer than 0.002 units, the move is skipped and
                        // the rotation starts at once.
                        if (distance <= 0.001f)
                        {
                            IsRotateAngle = true;
                            CallBack = heroMove.CallBack;
                            return;
                        }
                        PropertyTween<Vector3>.Tween<TweenPosition>(
                            this.gameObject,
                            this.transform.localPosition,
                            heroMove.vTragetPos,
                            distance,
                            0.0f,
                            () =>
                            {
                                IsRotateAngle = true;
                                CallBack = heroMove.CallBack;
                            },
                            Effect.Interpolate.EaseType.Linear);
                    }
                    // Here the rotation comes first. Update calls this CallBack when the rotation
                    // ends, and it then moves the hero only if the halved distance, taken before
                    // rotating, is above 0.01, and calls the caller's callback when the move ends.
                    if (heroMove.AnimType == 2)
                    {
                        IsRotateAngle = true;
                        CallBack = () =>
                        {
                            if (distance <= 0.01f)
                            {
                                heroMove.CallBack?.Invoke();
                            }
                            else
                            PropertyTween<Vector3>.Tween<TweenPosition>(
                                this.gameObject,
                                this.transform.position,
                                heroMove.vTragetPos,
                                distance,
                                0.0f,
                                () =>
                                {
                                    heroMove.CallBack?.Invoke();
                                },
                                Effect.Interpolate.EaseType.Linear);
                        };
                    }
                }
                else
                {
                    // Any pending rotation is cancelled, the tween is stopped at once, and the
                    // pose is set directly. The caller's callback runs before this method returns.
                    IsRotateAngle = false;
                    PropertyTween<Vector3>.Tween<TweenPosition>(
                      this.gameObject,
                      this.transform.position,
                      heroMove.vTragetPos,
                      0.5f,
                      0.0f,
                      null,
                      Effect.Interpolate.EaseType.Linear).Stop(false);
                    SetTeleportPlace(heroMove.vTragetPos, heroMove.vTragetEul);
                    heroMove.CallBack?.Invoke();
                }
			}
			else if (wEventID == (UInt16)EEventType.Event_SceneLoad)
			{
			}
		}

		/// <summary>
		/// The fraction of the remaining turn that the isRotate branch of Update applies each
		/// frame.
		/// </summary>
		float angleSpeed = 0.005f;//设置每次显示帧的转换速度

		/// <summary>
		/// Used by Update as the rotation rate, multiplied by Time.deltaTime, and replaced by a
		/// nonzero fAnimationDuration.
		/// </summary>
		public float m_Distance = 0.5f;
		/// <summary>
		/// 转换视角
		/// </summary>
		/// <returns></returns>
		public System.Collections.IEnumerator SetCamAngle(Vector3 endAngle, System.Action action = null)
		{
			// Adds a tenth of the target angle each step, for ten steps.
			Vector3 addAngle = endAngle / 10;//每次增加这么多角度
			// The ten steps add endAngle to the current angles rather than setting them to it; for
			// example (0,90,0) adds 9 degrees per step.
			for (int step = 0; step < 10; step++)
			{
				transform.localEulerAngles += addAngle;
				yield return new WaitForSeconds(0.01f);
			}
			yield return null;
			// The action runs one frame after the last step.
			if (action != null)
			{
				action?.Invoke();
			}
		}
		

		public void SetTeleportPlace(Vector3 pos, Vector3 rotation)
		{
			// Only the latest pose is kept, so after two teleports ResetTeleportPlace returns to
			// the pose from before the second one.
			tempPos = transform.position;
			tempRot = transform.eulerAngles;
			transform.position = pos;
			transform.eulerAngles = rotation;
		}
		public void ResetTeleportPlace()
        {
			transform.position = tempPos;
			transform.eulerAngles = tempRot;
		}
		/// <summary>
		/// Zero until the first teleport, so resetting before any teleport moves the hero to the
		/// origin with no rotation.
		/// </summary>
		Vector3 tempPos;
		Vector3 tempRot;

		public void SetTeleportAngle(Vector3 angle)
        {
			transform.eulerAngles = angle;
		}

        public void SetHandModelAlpha(bool isLeft,float _a)
        {
        }

		Vector3 targetPos;
		bool isRotate;
		Quaternion rotate;
		Vector3 target;

		public float m_MoveSpeed;

		NavMeshAgent agent;
		public Transform m_rightDir;
		public Transform m_forwardDir;
		public Transform m_Target;
		private void Update()
		{
			if (isRotate)
			{
				target = targetPos - transform.position;
				//当两者的Y角度差小于10度的时候，停止左転身
				if (Vector3.Angle(target, transform.forward) < 10)
				{
					isRotate = false;
				}
				rotate = Quaternion.LookRotation(target);
				transform.localRotation = Quaternion.Slerp(transform.localRotation, rotate, angleSpeed);
			}
			//视角旋转
			if (IsRotateAngle)
			{
				// With m_Distance 0.5 at 60 frames a second, each frame covers about 0.8% of the
				// remaining turn. Below 0.1 degrees the rotation stops and CallBack fires once,
				// although CallBack itself is not cleared.
				transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(EndAngle), m_Distance * Time.deltaTime);
				if (Quaternion.Angle(transform.localRotation, Quaternion.Euler(EndAngle)) < 0.1f)
				{
					IsRotateAngle = false;
					if (CallBack != null)
					{
						CallBack?.Invoke();
					}
				}
			}
			// Walking needs at least one stick axis non-zero.
			if (GHelp.GetCombinactionManager().m_RightScrollValue.x != 0 || GHelp.GetCombinactionManager().m_RightScrollValue.y != 0)
			{
				// Zeroing the x and z angles leaves each guide with yaw only.
				m_Target.eulerAngles = new Vector3(0, m_Target.eulerAngles.y, 0);
				m_forwardDir.eulerAngles = new Vector3(0, m_forwardDir.eulerAngles.y, 0);
				m_rightDir.eulerAngles = new Vector3(0, m_rightDir.eulerAngles.y, 0);
				// Forward points from m_forwardDir to m_Target and right points from m_rightDir to
				// m_Target, and the stick axes scale these.
				Vector3 forward = (m_Target.position - m_forwardDir.position).normalized;
				Vector3 right = (m_Target.position - m_rightDir.position).normalized;
				NavMeshHit hit;
				Vector3 leftRight_move = GHelp.GetCombinactionManager().m_RightScrollValue.x * right;
				Vector3 forwardBack_move = GHelp.GetCombinactionManager().m_RightScrollValue.y * forward;
				// The candidate point keeps the current y and adds both scaled moves in x and z.
				Vector3 pos = new Vector3(this.transform.position.x + leftRight_move.x * m_MoveSpeed * Time.deltaTime + (forwardBack_move * m_MoveSpeed * Time.deltaTime).x, transform.position.y, transform.position.z + forwardBack_move.z * m_MoveSpeed * Time.deltaTime + leftRight_move.z * m_MoveSpeed * Time.deltaTime);
				// Movement happens only when FindClosestEdge finds an edge near the candidate
				// point; the two Translate calls then apply the same offsets as the candidate.
				if (NavMesh.FindClosestEdge(pos, out hit, NavMesh.AllAreas))
				{
					transform.Translate(leftRight_move * m_MoveSpeed * Time.deltaTime, Space.World);
					transform.Translate(forwardBack_move * m_MoveSpeed * Time.deltaTime, Space.World);
				}
			}
		}

		/// <summary>
		/// Unlike the public overload, this one does not save the previous pose.
		/// </summary>
		private void SetTeleportPlace(Vector3 pos)
		{
			transform.position = pos;
		}

		private void OnDestroy()
		{
			// These match the two subscriptions made in Awake.
			GHelp.GetEventEngine().UnSubscibe(this, (ushort)EEventType.Event_MoveTo, (byte)EEventSrcType.System, 0);
			GHelp.GetEventEngine().UnSubscibe(this, (ushort)EEventType.Event_SceneLoad, (byte)EEventSrcType.System, 0);
		}
	}
}
