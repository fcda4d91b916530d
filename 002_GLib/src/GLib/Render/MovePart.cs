/*
 * Moves one creature's transform every frame using one of three modes: a server waypoint path
 * walked by elapsed time, a single destination approached with MoveTowards, or a jump along a
 * curve. The MoveTo overloads, JumpTo, PathGoOn and the stop and clear methods fill the path lists
 * and set the flags (m_bisPath, m_isPathTarget, hasTargetPosition, m_bIsJump). Update reads those
 * lists and flags on its next call. Update moves the position, drops it to the ground through
 * getHeight unless flying, keeps facing yaw-only through SetSoldierRotation, and switches the
 * state machine between Run and Stand through UpdateState. When m_Parent is set, several queries
 * and stop calls go to the parent's CreatureController instead.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using System.Collections.Generic;
using GLib.Common;
using GLib;
namespace GLib.Render {
	/// <summary>
	/// Holds the movement state of one creature. Update steps with Time.deltaTime, so it expects to
	/// be called once per frame.
	/// </summary>
	public class MovePart
	{
		/// <summary>
		/// Update and the MoveTo overloads return early while this is null; UpdateState waits in a
		/// coroutine until it is assigned.
		/// </summary>
		public CreatureStateMachine m_pFSM = null;
		/// <summary>
		/// Reused by getHeight as the start point of its downward ray.
		/// </summary>
		public Vector3 m_Height = Vector3.zero;
		public bool m_isHorse = false;
		/// <summary>
		/// Facing directions that run parallel to m_PathList; the single-destination branch of
		/// Update removes an entry here each time it removes a waypoint.
		/// </summary>
		public List<Vector3> m_ForwardList = new List<Vector3> ();
		/// <summary>
		/// Remaining waypoints, where index 0 is the next target. Update removes entries as they
		/// are passed, and MoveTo or PathGoOn may replace the whole list with the caller's list
		/// object.
		/// </summary>
		public List<Vector3> m_PathList = new List<Vector3> ();
		/// <summary>
		/// In this class it is only stored, cleared and returned; nothing here reads it to move.
		/// </summary>
		public List<float> m_PathDist = new List<float> ();
		/// <summary>
		/// Turns on the time-based path walk in Update.
		/// </summary>
		public bool m_bisPath = false;
		public bool m_isPathTarget = false;
		/// <summary>
		/// Turns on the single-destination branch of Update and keeps the creature out of the idle
		/// fallback.
		/// </summary>
		public bool hasTargetPosition = false;
		/// <summary>
		/// The current position as this class sees it. Both movement branches write it, and it is
		/// copied to entityview.
		/// </summary>
		public Vector3 m_MovingPos = Vector3.zero;
		public Vector3 m_DestPosition = Vector3.zero;
		public Vector3 m_MoveForward = Vector3.zero;
		public Transform soldierTransform;
		public float moveSpeed = 1f;
		public Transform m_Parent = null;
		public bool m_isFly = false;
		/// <summary>
		/// Together with m_bAdjust, makes Update face the path direction again once, after 0.7 s of
		/// real time have passed since SetTransform or a hero MoveTo.
		/// </summary>
		float m_bSetTransformTime = 0f;
		bool m_bAdjust = false;
		/// <summary>
		/// Extra seconds that the next path step adds once to its elapsed time, so the creature
		/// catches up with the server's position.
		/// </summary>
		public	float m_fBuChangTime = 0f;
		/// <summary>
		/// Multiplies moveSpeed in the path walk. MoveTo sets it from 1 to a value between 0.9 and
		/// 2, or to 1.1.
		/// </summary>
		float m_fSpeedScale = 1f;
		public Vector3 m_vLastPosition = Vector3.zero;
		public Vector3 m_curMoveFarward = Vector3.zero;
		/// <summary>
		/// The time of the last path step, in seconds (Api.GetTickCount()/1000).
		/// </summary>
		public float m_fLastMoveTime = 0f;
		/// <summary>
		/// Together with m_bSetMoveStopTime, keeps Run for 0.2 s after a path ends, so a follow-up
		/// path can continue without a Stand in between.
		/// </summary>
		float m_fMoveStopTime = 0f;
		public bool m_bIsJump = false;
		public Vector3 m_OgrionPos = Vector3.zero;
		Coroutine stateCoroutine = null;
		bool m_bSetMoveStopTime = false;
		public Vector2 m_Arrive = Vector2.zero;
		/// <summary>
		/// Yaw stored by SetSoldierRotation; Update compares the current yaw with it to decide
		/// whether to face the path again.
		/// </summary>
		public float m_fcurRotationY = 0f;
		public float m_JumpSpeed = 1f;
		public Vector3 m_Movedis=Vector3.zero;
		bool m_isHover = false;
		public NavMeshAgent agent = null;
		LayerMask mask;
		RaycastHit hitInfo;
		/// <summary>
		/// Distance limit on the horizontal plane below which a waypoint counts as reached.
		/// </summary>
		public static float MIN_FLOAT_DIS = 0.01f;

		public const float m_baseSpeed = 5f;
		public float m_jumpGroundHeight; //落地点实际高度
		Vector3 m_orPos = Vector3.zero;//起跳点位置
		float m_jumpHeight = 0;//跳跃高度
		/// <summary>
		/// Update resets a value of zero or less to 1 before dividing by it.
		/// </summary>
		float m_jumpDuration = 1.0f; //跳跃时间
		public Vector3 m_JumpDestPosition=Vector3.zero; //跳跃落地点坐标
		public Rigidbody m_rigidbody=null;
		public float m_jumpTime = 0;//当前跳跃时间
		bool m_jumpStag = false;//是否跳跃过
		public bool m_canJumpPos = false;//是否可跳
		public bool m_jumpInTarget = false;
		public EntityJumpDef m_isJumpPos = EntityJumpDef.None;
		/// <summary>
		/// The jump positions computed frame by frame, pushed in order; JumpBack pops them to
		/// replay the arc backwards to the start point.
		/// </summary>
		Stack<Vector3> m_walkPos = new Stack<Vector3>();
		float tempLastTime = 0f;
		public EntityView entityview = null;

		// Is Arrive To Target?
		public bool IsArriveToTarget(Vector3 start, Vector3 end)
		{ 
			// Uses only x and z, so a height difference never stops arrival. Example: start
			// (0,5,0) and end (0.005,0,0.005) give a length of about 0.007, which is below 0.01,
			// so the result is true.
			m_Arrive.x = end.x - start.x;
			m_Arrive.y = end.z - start.z;
			return m_Arrive.magnitude < MIN_FLOAT_DIS;
		}
		public float getHeight(float x, float z, float h, bool bFlyModel = false)
		{
			// Casts a line from 5 units above h down to 95 units below it, against the
			// "ColliderGround" layer. It returns the hit height plus 0.01, or h itself when
			// nothing is hit. Example: h=10 casts from y=15 down to y=-85.
			m_Height.x = x;
			m_Height.y = h + 5.0f;
			m_Height.z = z;
			Vector3 from = m_Height;

			const float dist = 5.0f + 95.0f;
			Vector3 to = from + Vector3.down * (dist); 

			mask = (1 << LayerMask.NameToLayer ("ColliderGround"));
			if( Physics.Linecast(from, to ,out hitInfo,mask.value) )
			{
				return hitInfo.point.y + 0.01f;
			}
			return h;
		}
		public void Update()
		{
			if (m_pFSM == null)
				return;
			// Nothing moves while the creature is dead or its speed is close to zero. While the
			// speed is zero, m_fLastMoveTime keeps moving forward, so the paused time is not
			// counted as walking once the speed comes back.
			if (m_pFSM.GetState() == GLib.Common.EntityState.Dead || moveSpeed <= 0.001f)
			{
				if(moveSpeed <= 0.001f)
				{
					float time = Api.GetTickCount()/1000.0f;
					m_fLastMoveTime = time;
				}
				return;
			}

			// While a transform exists, the jump owns the frame: the return below skips every
			// other movement and the parent handling.
			if(m_bIsJump) {
				if (soldierTransform != null) {
					if (m_canJumpPos) {
						if (m_jumpInTarget == false) {
							if (m_jumpDuration <= 0) {
								m_jumpDuration = 1;
							}
							// 每帧增加 跳跃时间
							m_jumpTime += Time.deltaTime * (1 / m_jumpDuration); 
							if (m_jumpTime > 1) {
								m_jumpTime = 1;
							}
							Vector3 A = m_orPos;// 起始点
							//计算出 过度点  AC的 中点 并且提升
							Vector3 C = new Vector3((m_JumpDestPosition.x - m_orPos.x) / 3.0f + m_orPos.x,
								m_orPos.y + (m_jumpHeight * 3),(m_JumpDestPosition.z - m_orPos.z) / 3.0f + m_orPos.z);
							Vector3 B = m_JumpDestPosition;//目标点
							
							// This is the quadratic Bezier of A, C and B. It equals B exactly only
							// when m_jumpTime has been clamped to 1.
							Vector3 tmep = Mathf.Pow(1 - (m_jumpTime), 2) * A + 2 * m_jumpTime * (1 - m_jumpTime) * C + Mathf.Pow(m_jumpTime, 2) * B;
							m_walkPos.Push(tmep);
							// On reaching the landing point, gravity is turned back on and pushes
							// the body down, and the landing phase begins.
							if (tmep == B) {
								m_jumpInTarget = true;
								if (m_rigidbody != null) {
									m_rigidbody.useGravity = true;
									m_rigidbody.AddForce(new Vector3(0, -10, 0));
								}
							}
							soldierTransform.SetPosition(tmep);
						} else {
							// Waits until the transform's y is within 0.1 of the ground height
							// recorded by JumpTo, before it reports JumpSuccess. That height can
							// differ from the clamped landing point.
							if (Mathf.Abs(soldierTransform.position.y - m_jumpGroundHeight) <= 0.1) {
								m_bIsJump = false;
								m_isJumpPos = EntityJumpDef.JumpSuccess;
							}
						}
					} else {
						// This is the retrace branch, entered after JumpBack. It restores one
						// recorded position per frame, newest first; the last one is the start
						// point that JumpTo pushed first.
						Vector3 tmep = m_walkPos.Pop();
						soldierTransform.SetPosition(tmep);
						if (m_walkPos.Count > 0) {
						} else {
							m_bIsJump = false;
							m_isJumpPos = EntityJumpDef.JumpSuccess;
							if (m_rigidbody != null) {
								m_rigidbody.useGravity = true;
							}
						}
					}
					return;
				}
			}
			//防止卡在墙里
			//自己主动运动
			if (hasTargetPosition == true) {
				// The y is flattened to 0, so the hero's agent only moves on the horizontal plane.
				Vector3 velocity = ApplyGravity (m_MoveForward * moveSpeed);
				if (m_pFSM.Entity.createinfo.EntityType == (int)CreatureType.CREATURE_HERO) {
					// The hero moves through its NavMeshAgent only while joystick control is on;
					// otherwise this branch does nothing.
					if (agent != null&&MonoBehaviourEX<EntityFactory>.Instance.IsJoyStickCtrol() == true) {
						if (!agent.enabled)
						{
							agent.enabled = true;
						}
						if (agent.isOnNavMesh)
						{
							int areaMask = 16;
							NavMeshHit navHit = new NavMeshHit();
							// When the agent is within 0.01 of the nearest edge for this area
							// mask, the agent is turned off and this frame's Move is skipped. The
							// line above turns it back on next frame.
							bool bRet = NavMesh.FindClosestEdge (agent.transform.position, out navHit, areaMask);
							if (bRet) {
								if (navHit.distance < 0.01f) {
									agent.enabled = false;
								}
							}
							if (agent.enabled)
								agent.Move(velocity * Time.deltaTime);
							if (m_pFSM.GetState ()== GLib.Common.EntityState.Stand)
							{
							    UpdateState (true);
							}

						}
					}
				} else if (m_pFSM.isHero == false) {
					// For non-heroes, the variable holds a target point, not a velocity. It takes
					// m_DestPosition from before this frame's update, so a newly reached waypoint
					// becomes the target one frame later.
					velocity = m_DestPosition;
					if (m_PathList != null && m_PathList.Count > 0)
					{
						m_DestPosition = m_PathList[0];
						// When a waypoint is reached, it is dropped together with its facing, and
						// the creature turns to face the next one, keeping yaw only.
						if (IsArriveToTarget(m_MovingPos, m_PathList[0]))
						{
							if (m_ForwardList != null && m_ForwardList.Count > 0)
							{
								m_ForwardList.RemoveAt(0);
							}
							m_PathList.RemoveAt(0);
							if (soldierTransform != null && m_PathList.Count > 0)
							{
								if (m_ForwardList != null && m_ForwardList.Count > 0)
									soldierTransform.forward = m_ForwardList[0];
								Quaternion qu = soldierTransform.rotation;
								Vector3 rotation = qu.eulerAngles;
								rotation.x = rotation.z = 0;
								soldierTransform.rotation = Quaternion.Euler(rotation.x, rotation.y, rotation.z);
							}
						}
					} 
					// The step per frame is deltaTime×moveSpeed. Example: at speed 5 and a 0.02 s
					// frame, the step is 0.1 units.
					velocity = Vector3.MoveTowards (m_MovingPos, velocity, Time.deltaTime * moveSpeed);
					m_MovingPos = velocity;
					// The move ends only when no waypoints are left and the position is within
					// 0.01 of the destination.
					if (m_PathList != null && m_PathList.Count == 0 && Vector3.Distance (velocity, m_DestPosition) <= 0.01f) {
						hasTargetPosition = false;
						UpdateState (false);
					} 
					if (null != soldierTransform) {
						soldierTransform.SetPosition (velocity);
					}
					if(entityview != null)
						entityview.Position = velocity;
				}
			}


			if(m_bisPath)
			{
				// The elapsed time is measured by the tick clock since the last step. The one-time
				// catch-up time from MoveTo is added once and then cleared.
				float time = Api.GetTickCount()/1000.0f;
				float dt = time - m_fLastMoveTime;
				if(m_fBuChangTime > 0.00001f)
				{
					dt += m_fBuChangTime;
					m_fBuChangTime = 0f;
				}
				if(m_bAdjust && Time.realtimeSinceStartup - m_bSetTransformTime > 0.7f)
				{
					m_bAdjust = false;
					if(m_PathList != null && m_PathList.Count > 0 )
					{
						if(soldierTransform != null)
						{
							if (m_pFSM.GetState() == GLib.Common.EntityState.Stand)
							{
								UpdateState (true);
							}
							SetSoldierRotation(m_curMoveFarward);
						}
					}
				}
				float realMoveSpeed = moveSpeed;
				// Example: moveSpeed 5, dt 0.1 and scale 1.2 give 0.6 units. A step that is too
				// small returns before m_fLastMoveTime is updated, so the time keeps adding up for
				// the next frame. This also skips the rest of Update.
				float needMoveDis = dt * realMoveSpeed * m_fSpeedScale;
				if (needMoveDis < 0.0001f)
					return;
				m_fLastMoveTime = time;
				float needDis = needMoveDis;
				float leftDis = 0f;
				Vector3 vLastPosition = m_vLastPosition;
				Vector3 vTargetPosition = vLastPosition;
				bool hasArrived = false;
				int count = 0;
				tempLastTime += Time.deltaTime;
				bool bChangeRotate = false;
				// Spends the distance along the waypoints on the horizontal plane and removes each
				// waypoint it fully passes. Example: last position (0,0,0), path [(3,0,0),(3,0,4)]
				// and 5 units: the first segment uses 3, the second leaves leftDis 2, so the
				// position ends at (3,0,2). Passing more than 100 waypoints in one step is treated
				// as arrival.
				while (true)
				{//CalculateRoute
					if (m_PathList == null || m_PathList.Count == 0 || count > 100)
					{
						hasArrived = true;
						break;
					}

					vTargetPosition = m_PathList[0];
					Vector3 tmpStart;
					tmpStart.x = vLastPosition.x;
					tmpStart.y = 0.0f;
					tmpStart.z = vLastPosition.z;

					Vector3 tmpEnd;
					tmpEnd.x = vTargetPosition.x;
					tmpEnd.y = 0.0f;
					tmpEnd.z = vTargetPosition.z;
					float dis = Vector3.Distance(tmpStart, tmpEnd);
					needDis -= dis;

					if (needDis < 0.00001f)
					{
						leftDis = dis + needDis;
						break;
					}
					vLastPosition = vTargetPosition;
					m_PathList.RemoveAt(0);
					bChangeRotate = true;
					count++;
					continue;
				}
				if (hasArrived == false)
				{
					if (m_PathList != null && m_PathList.Count > 0)
					{
						// The facing is worked out from the last point passed to the next
						// waypoint.
						m_curMoveFarward = m_PathList[0] - vLastPosition;
						m_curMoveFarward.Normalize();
						if (null != soldierTransform)
						{
							if(m_pFSM.isHero)
								MainCamera.MainInstance.m_LatestRotate = soldierTransform.eulerAngles.y;
							SetSoldierRotation(m_curMoveFarward);
						}
					}
					// leftDis was measured on the horizontal plane, but MoveTowards moves in 3D.
					// The height is then replaced by getHeight below, unless the creature is
					// flying.
					m_vLastPosition = Vector3.MoveTowards(vLastPosition, m_PathList[0], leftDis);
				} else {
					m_vLastPosition = vLastPosition;
					m_bisPath = false;
					hasTargetPosition = false;
					// The stop time is recorded only once per arrival; MoveTo clears the flag for
					// short paths.
					if(m_bSetMoveStopTime == false)
					{
						m_fMoveStopTime = Time.realtimeSinceStartup;
						m_bSetMoveStopTime = true;
					}
					if(soldierTransform != null)
					{
						if(m_pFSM.isHero)
							MainCamera.MainInstance.m_LatestRotate = soldierTransform.eulerAngles.y;
					}
				}
				m_MovingPos = m_vLastPosition;

				if(soldierTransform != null && !m_pFSM.isHero)
				{
					// Only non-heroes are turned back to the path direction, and only when the yaw
					// differs from the stored yaw by more than 5 degrees. Negative angles are
					// moved into the 0–360 range before the comparison.
					float curEy = soldierTransform.localEulerAngles.y;
					if(curEy < -0.00001f)
						curEy += 360.0f;
					float destEy = m_fcurRotationY; 
					if(destEy < -0.00001f)
						destEy += 360.0f;
					if(Mathf.Abs(curEy - destEy) > 5f)
					{
						if(m_PathList != null && m_PathList.Count > 0 )
						{
							SetSoldierRotation(m_curMoveFarward);
						}
					}
				}
				if (m_PathList == null || m_PathList.Count == 0) {
					// During the 0.2 s after arrival the state is left alone, so a path that
					// arrives quickly afterwards continues in Run. After that it switches to
					// Stand.
					if (m_bSetMoveStopTime && Time.realtimeSinceStartup - m_fMoveStopTime < 0.2f) {
						// keep moving
					} else {
						m_isPathTarget = false;
						UpdateState (false);
						if (m_pFSM.isHero) {
							MainCamera.MainInstance.m_bTouchedGround = false;
						}
					}
				} else {
					if (null != soldierTransform) {
						UpdateState (true);
					}
				}
				if(entityview != null)
					entityview.Position = m_MovingPos;
				if (null != soldierTransform) {
					Vector3 pos = m_MovingPos;
					// Ground height is applied to the transform only. m_MovingPos and entityview
					// keep the path height.
					if (!m_isFly) {
						float height = getHeight (pos.x, pos.z, pos.y);
						pos.y = height;
					}
					soldierTransform.SetPosition (pos);
				}
			}
			if( null != soldierTransform)
			{
				if( null != m_Parent)
				{
					// A child of a parent sits at the parent's origin; this overrides any world
					// position set above in this frame.
					soldierTransform.localPosition = Vector3.zero;
				}

				// Idle fallback: if the creature is in Run with no path walk and no target, it
				// returns to Stand.
				if(m_bisPath == false || m_isPathTarget == false)	// not Navigation?
				{
					if(hasTargetPosition == false)	// no target? change to idle
					{
						if (m_pFSM.GetState() == GLib.Common.EntityState.Run) UpdateState(false);
					}
				}
			}
			// 车上固定
			if ( null != m_Parent )
			{
				// When the parent's controller has a movement part whose state machine has no
				// Entity, that movement part is stepped from here as well.
				CreatureController cc = m_Parent.GetComponent<CreatureController>();
				if (cc != null && cc.ccMovePart != null)
				{
					if (cc.m_pFSM != null && cc.m_pFSM.Entity == null)
				    cc.ccMovePart.Update();
				}
			}
		}

		public Vector3 ApplyGravity (Vector3 velocity) {
			// Only removes the vertical part; no gravity is added.
			velocity.y = 0;
			return velocity;
		}

		/// <summary>
		/// 收到move森林 消息
		/// </summary>
		/// <param name="data"></param>
		public void MoveTo(cmd_creature_MoveTo data)
		{
			// A server path that is still running is dropped before the new destination is
			// handled.
			if (m_bisPath == true && m_isPathTarget == true)
			{
				 m_PathList.Clear(); 
			     m_ForwardList.Clear();
			     m_PathDist.Clear();
			     hasTargetPosition = false;
			}
			if (m_pFSM == null || GLib.Common.EntityState.Dead == m_pFSM.GetState())
				return;
			// Heroes ignore this message. Non-heroes switch to the single-destination branch of
			// Update.
			if (m_pFSM.isHero == false) {
				hasTargetPosition = true;
				m_DestPosition = new Vector3 (data.fPosition_x, data.fPosition_y, data.fPosition_z);
				// A destination more than 5 units above the current transform counts as flight,
				// and flight turns off ground snapping in the path walk.
				m_isFly = ((data.fPosition_y - m_pFSM.transform.position.y) > 5);
				Vector3 prePos = soldierTransform.position;
				m_MovingPos = soldierTransform.position;
				m_MoveForward = (m_DestPosition - prePos).normalized;

				//防止蹦着走
				soldierTransform.forward = m_MoveForward;
				Quaternion qu = soldierTransform.rotation;
				Vector3 rotation =qu.eulerAngles;
				rotation.x = rotation.z = 0;
				soldierTransform.rotation = Quaternion.Euler(rotation.x,rotation.y,rotation.z);

				//增加上寻路逻辑
				m_PathList.Add (m_DestPosition);
				m_ForwardList.Add (m_MoveForward);
				m_DestPosition = m_PathList [0];

				UpdateState (true);
			}
		}
		/// <summary>
		/// Also starts the delayed facing adjust that Update runs 0.7 s later.
		/// </summary>
		public void SetTransform(Transform tran)
		{
			soldierTransform = tran;
			m_bSetTransformTime = Time.realtimeSinceStartup;
			m_bAdjust = true;
		}

		/// <summary>
		/// 收到走路消息
		/// </summary>
		/// <param name="data"></param>
		public void MoveTo(cmd_MovePos data)
		{
			// The path needs at least two points: index 0 is the server's start point and the rest
			// are targets. Messages that arrive during a jump are ignored.
			if(data == null || data.listPath == null || data.listPath.Count < 2) return;
			if (m_bIsJump == true) {
				return;
			}
			if (entityview != null)
				moveSpeed = entityview.movespeed;
			// Catch-up time is fMovedTime plus the real time since fSendCmdTime. Example: 0.1
			// moved, sent at 10.0 and received at 10.15 give 0.25 s.
			m_fBuChangTime = data.fMovedTime + Time.realtimeSinceStartup - data.fSendCmdTime;
			m_fSpeedScale = 1.0f;
			Vector3 vNextPos = data.listPath[0];
			Vector3 vNextNextPos = data.listPath[1];
			bool bNeedEaseMove = false;
			int oldCount = m_PathList.Count;
			bool bHero = false;
			if (m_pFSM != null && m_pFSM.isHero ) {
				bHero = true;
			}
			if (bHero && (data.bFlag &(int)EMoveFlag.EMF_Click) == 0) {
				// && binds tighter than ||, so easing happens when there are two points less than
				// 8 units apart with positive catch-up time, or when the click flag is set. A hero
				// without a click never eases.
				bNeedEaseMove = false;
			} else if( m_pFSM!= null && data.listPath.Count == 2 && Vector3.Distance(vNextPos,vNextNextPos) < 8f && m_fBuChangTime > 0.0f || (m_pFSM !=null && (data.bFlag & (int)EMoveFlag.EMF_Click) > 0))
			{
				bNeedEaseMove = true;	
			}
			if(bNeedEaseMove == false)
			{
				// Without easing, every point is dropped to the ground unless the creature is
				// flying. Point 0 is removed when a transform exists, so the creature's real
				// position becomes the start.
				m_PathList.Clear(); 
				m_isPathTarget = false;
				m_bisPath = false;
				hasTargetPosition = false;
				for(int i = 0 ; i < data.listPath.Count ; i ++)
				{
					Vector3 now = data.listPath[i];
					if(!m_isFly)
						now.y = getHeight(now.x,now.z,now.y);
					data.listPath[i] = now;
				}
				if(null != soldierTransform)
				{//当前单位位置作为第0个点，而非服务器点.
					data.listPath.RemoveAt(0);
				}
				// The message's own list object becomes the path, so Update's RemoveAt calls also
				// change data.listPath.
				m_PathList = data.listPath;
			}
			else
			{
				int newCount = data.listPath.Count;
				bool bChange = false;
				Vector3 curFirstPath = Vector3.zero;
				if(m_PathList.Count > 0)
					curFirstPath = m_PathList[0];
				m_PathList.Clear(); 
				m_isPathTarget = false;
				m_bisPath = false;
				hasTargetPosition = false;
				for(int i = 0 ; i < data.listPath.Count ; i ++)
				{
					Vector3 now = data.listPath[i];
					data.listPath[i] = now;
				}   
				// With easing, point 0 is always removed and the points are not dropped to the
				// ground.
				data.listPath.RemoveAt(0);//剔除服务器第0个点		
				m_PathList = data.listPath;
				Vector2 posLast,vNextPosV2;
				posLast.x = curFirstPath.x;
				posLast.y = curFirstPath.z;
				vNextPosV2.x = vNextPos.x;
				vNextPosV2.y = vNextPos.z;
				float lastDis = Vector2.Distance(posLast,vNextPosV2);
				// For a fresh two-point path, the segment is given 0.1 s more than its normal
				// time, so the scale is always below 1. It is accepted only above 0.9, which means
				// the segment must be longer than 0.9×moveSpeed. Example: speed 5 and 6 units give
				// 1.3 s, 4.615 u/s and a scale of 0.923, which is accepted.
				if(newCount == 2 && oldCount == 0 &&m_fBuChangTime >0.0f&& moveSpeed > 0.01f)
				{
					float serverDis = Vector3.Distance(vNextPos,vNextNextPos);
					float needDis = serverDis ;
					float needTime = (needDis) / moveSpeed + 0.1f; //增加0.1s的预留用于缓冲
					float needSpeed = needDis / needTime;
					m_fSpeedScale = needSpeed / moveSpeed;
					if( m_fSpeedScale < 2f && m_fSpeedScale > 0.9f)
					{
						bChange = true;
					}
				}
				else if(newCount == 2 && oldCount == 1 )
				{
					// The single old waypoint matches the server's start point. The speed is set
					// to cover the distance from the creature to that point plus the server
					// segment, in the segment's time. Example: 1 plus 4 units at speed 5 gives 0.9
					// s and a scale of 1.11, so the old point is put back at the front.
					if(lastDis < 0.01f)
					{//停留在寻路过程中
						float curDis = Vector3.Distance(soldierTransform.position,curFirstPath);
						float serverDis = Vector3.Distance(vNextPos,vNextNextPos);
						float needDis = serverDis;
						if(needDis > 0.01f)
						{
							float needTime = (needDis) / moveSpeed + 0.1f; //增加0.1s的预留用于缓冲
							float needSpeed = (curDis + serverDis) / needTime;
							m_fSpeedScale= needSpeed / moveSpeed;
							if( m_fSpeedScale < 2f && m_fSpeedScale > 0.9f)
							{
								m_fSpeedScale = Mathf.Min(2f,m_fSpeedScale);
								bChange = true;
								m_PathList.Insert(0,curFirstPath);
							}
							else if( serverDis < 2f && m_fSpeedScale > 2f && ( data.bFlag &(int)EMoveFlag.EMF_Click) > 0)
							{
								m_fSpeedScale = 1.1f;
								bChange = true;
								m_PathList.Insert(0,curFirstPath);
							}
						}
						else if((data.bFlag &(int)EMoveFlag.EMF_Click) > 0 && serverDis < 2f)
						{
							m_fSpeedScale = 1.1f;
							bChange = true;
							m_PathList.Insert(0,curFirstPath);
						}
					}
				}



				//移动速度改变！！
				if(bChange == false)	// calc speed
				{//发生变化！
					if(oldCount > 0)
					{

						if(null != soldierTransform)
						{//当前坐标立即变化
							soldierTransform.SetPosition(vNextPos); //延时引起！
						}
						m_fSpeedScale = 1.0f;
					}
				}
				else
				{
					m_fBuChangTime = 0f;
				}
			}
			// With two points or fewer, the stop flag is cleared so the next arrival records a new
			// stop time and gets the 0.2 s grace; otherwise the old timestamp stays.
			if(m_PathList.Count <= 2)
			{
				if(m_pFSM == null || (m_pFSM != null && m_pFSM.isHero == false) || (m_pFSM != null && m_pFSM.isHero == true && (data.bFlag & (int)EMoveFlag.EMF_Click) > 0 ))//鼠标点击需要回复loc
				{
				    m_bSetMoveStopTime = false;
				}
			}
			if(m_PathList.Count > 0)
			{
				// With a transform, the walk starts from its real position toward the first
				// waypoint. Without one, it runs from the first waypoint to the second.
				if(null != soldierTransform)
				{
					m_MovingPos = soldierTransform.position;
					m_DestPosition = m_PathList[0];
				}
				else
				{//主角
					if (m_PathList.Count >= 2)
					{
						m_MovingPos = m_PathList[0];
						m_DestPosition = m_PathList[1];
					}
				}
				m_vLastPosition = m_MovingPos;
				m_curMoveFarward = m_DestPosition - m_vLastPosition;
				m_curMoveFarward.Normalize();
				if ( (null != m_pFSM && null != soldierTransform) || (bHero && null != soldierTransform) )//主玩家有走进改造物中
				{
					SetSoldierRotation(m_curMoveFarward);
				}
				else
				{
					m_fcurRotationY-=90;
				}
				hasTargetPosition = true;
				m_bisPath = true;
				m_isPathTarget = true;
				// Resets the step clock, so the first Update counts time from now, plus any
				// catch-up time.
				m_fLastMoveTime = Api.GetTickCount()/1000.0f;
				UpdateState(true);
				// For the hero this also resets camera fields and starts the delayed facing
				// adjust.
				if(null != m_pFSM && m_pFSM.isHero)
				{
					MainCamera.MainInstance.m_bTouchedGround = false;
					MainCamera.MainInstance.m_TotalRotateTime = 0;
					m_bSetTransformTime = Time.realtimeSinceStartup;
					m_bAdjust = true;
				}
			}
		    tempLastTime = 0;
		}

		public void MoveEnd()
		{
			// Stops movement but keeps the path lists; the destination becomes the current
			// transform position, so soldierTransform must be set.
			m_bisPath = false;
			hasTargetPosition = false;
			m_DestPosition = soldierTransform.position;
			UpdateState(false);
		}
		IEnumerator SetRotate() {
			// Waits until a transform is assigned, then faces the first stored direction with
			// pitch and roll set to zero.
			yield return new WaitUntil (() => soldierTransform != null);
			if (m_ForwardList.Count > 0) {
				soldierTransform.forward = m_ForwardList [0];
				Quaternion qu = soldierTransform.rotation;
				Vector3 rotation = qu.eulerAngles;
				rotation.x = rotation.z = 0;
				soldierTransform.rotation = Quaternion.Euler (rotation.x, rotation.y, rotation.z);
			}
		}
		// 等待 controller to init 状态机返回
		IEnumerator UpdateEnumerator(bool run) {
			// Waits until the state machine is assigned, then applies the run flag that was
			// requested.
			yield return new WaitUntil (() => m_pFSM != null);
			UpdateState (run);
		}

		// 调用 StateMachine 切换状态
		public void UpdateState(bool run) {
			// Without a state machine, any pending request is stopped first, so only the latest
			// run flag is applied once one appears.
			if (m_pFSM == null) {
                if (stateCoroutine != null)
                    GlobalGame.Instance.StopCoroutineEx(stateCoroutine);
                stateCoroutine = GlobalGame.Instance.StartCoroutineEx(UpdateEnumerator(run));
            }
			else
			{
				// While in Hurt, state changes are refused unless CanBreak allows them.
				if (m_pFSM.GetState () == GLib.Common.EntityState.Hurt)
				{//受击状态不产生打断！
					if (m_pFSM.CanBreak() == false) 
						return;
				}
				if (run) {
					GLib.Common.EntityState pre = m_pFSM.GetState ();
					m_pFSM.ChangeState (GLib.Common.EntityState.Run);
					// Only when entering Run, non-heroes are turned to face the current path
					// direction.
					if (pre != GLib.Common.EntityState.Run)	// start run? 
					{
						if (m_PathList != null && m_PathList.Count > 0) {
							if (null != soldierTransform && null != m_pFSM && !m_pFSM.isHero) {
								SetSoldierRotation (m_curMoveFarward);
							}
						}
					}
				}
				else
					m_pFSM.ChangeState (GLib.Common.EntityState.Stand);
			}

		}
		public bool isMeOnDrive()
		{
			return true;
		}
		/// <summary>
		/// 强行停在现在的位置
		/// </summary>
		public void StopOnOnePos()
		{
			// Clears jumps, paths and flags. With a parent, the parent's controller also loses its
			// path and is set to Stand. A dead creature keeps its state.
			m_bIsJump = false;
			m_ForwardList.Clear ();
			m_PathList.Clear();
			hasTargetPosition = false;
			m_bisPath = false;
			m_isPathTarget = false;
			if (null != m_pFSM) {
				if( null != m_Parent)
				{//改造物上的处理，，，，
				    CreatureController cpeObj = m_Parent.gameObject.GetComponent<CreatureController>();
				    if(cpeObj != null)
				    {
				 	    cpeObj.ClearPath();
					    cpeObj.UpdateState(false);
				    }
				}
				if(m_pFSM.isHero)
					MainCamera.MainInstance.m_bTouchedGround = false;
				if(m_pFSM.GetState() != GLib.Common.EntityState.Dead )
				    UpdateState(false);
			}
		}
		/// <summary>
		/// 设置位置
		/// </summary>
		/// <param name="target">Target.</param>
		/// <param name="bGround">true地面 false 空中</param>
		public void SetPosition(Vector3 target,bool bGround)
		{
			// When bGround is false, y is replaced by getHeight's ground height; when it is true,
			// the target is used as given. The lists are always cleared, but the flags are reset
			// only when a transform exists.
			m_bIsJump = false;
			m_ForwardList.Clear ();
			m_PathList.Clear();
			if(!bGround)
			{
				target.y = getHeight(target.x,target.z,target.y);
			}
			m_OgrionPos = target;
			if( null != soldierTransform)
			{
				// The agent is turned off before the jump to the new position; the joystick branch
				// of Update turns it back on.
				if( null != agent)
				    agent.enabled = false;
				soldierTransform.SetPosition(target);
				hasTargetPosition = false;
				m_bisPath = false;
				m_isPathTarget = false;
				if(null != m_pFSM )
				    if(m_pFSM.isHero)
					    MainCamera.MainInstance.m_bTouchedGround = false;
			}
		}
		public float SyncPos(Vector3 target,bool bNotGround)
		{
			// When bNotGround is false, the navigation height is used, but only if it is above
			// -10000. The path flags are left unchanged, and the final y is returned.
			if (!bNotGround) 
			{
				float value = GlobalGame.Instance.NavigationManager.GetHeight (target);
				if (value > -10000f) {
					target.y = value;
				}
			}
			m_OgrionPos = target;
			m_MovingPos = target;
			m_DestPosition = m_MovingPos;
			if( null != soldierTransform)
			{
				soldierTransform.SetPosition(target);
			}
			return target.y;
		}

		/// <summary>
		/// Sets the move speed. 设置move速度
		/// </summary>
		/// <param name="speed">Speed.</param>
		public void SetMoveSpeed(float speed) {
			moveSpeed = speed;
			if(entityview != null)
				entityview.movespeed = speed;
			// For a horse with a parent controller, the parent movement part's state machine is
			// replaced with the parent object's CreatureStateMachine, and the speed is passed on.
			// This happens only when that movement part already had a state machine.
			if (m_isHorse) {
				if (m_Parent) {
					CreatureController parent = m_Parent.gameObject.GetComponent<CreatureController> ();
					if (parent != null&&parent.ccMovePart!=null) {
						if (parent.ccMovePart.m_pFSM!=null) {
							parent.ccMovePart.m_pFSM = m_Parent.gameObject.GetComponent<CreatureStateMachine> ();
							parent.SetMoveSpeed (moveSpeed);
						}
					}
				}
			}
		}
		/// <summary>
		/// 是否寻找到路线
		/// </summary>
		public bool isFindPath()
		{
			// A child of a parent reports the parent's path state instead of its own.
			if( null != m_pFSM)
			{//改造物上的处理，，，，
				if( null != m_Parent)
				{
					CreatureController cpeObj = m_Parent.gameObject.GetComponent<CreatureController>();
					if(cpeObj != null)
					{
					    return cpeObj.isFindPath();
					}
				}
			}
			return m_bisPath && m_isPathTarget;
		}
		public void JumpTo(float speed, Vector3 pos,  float heightNum,float jumpDuration) {
			// Needs soldierTransform set.
			m_orPos = soldierTransform.position;
			m_PathList.Clear ();
			m_ForwardList.Clear ();
			m_PathDist.Clear();
			hasTargetPosition = false;
			m_bisPath = false;
			// The landing height is dropped to the ground and stored unclamped. The target y is
			// then kept between the start y and the start y plus heightNum, with a 0.05 tolerance.
			// Example: start 2, heightNum 1 and ground 3.2 give a target y of 3.0.
			pos.y = getHeight (pos.x, pos.z, pos.y);//这里需要使用落地点
			m_jumpGroundHeight = pos.y;
			m_canJumpPos = true;
			m_isJumpPos = EntityJumpDef.Jumping;
			m_jumpDuration = jumpDuration;
			if (pos.y < m_orPos.y) {
				pos.y = m_orPos.y;
			} else if (pos.y > m_orPos.y + heightNum + 0.05f) {
				pos.y = m_orPos.y + heightNum;
			}
			m_DestPosition = pos;//跳跃目标落地点
			m_JumpDestPosition = pos;
			DisableNavAnent ();
			m_isHover = false;
			m_jumpHeight = heightNum;
			if (m_rigidbody != null) {
				m_rigidbody.useGravity = false;
			}
			m_jumpTime = 0;
			m_walkPos.Clear();
			// The start point is pushed first, so JumpBack's replay ends exactly where the jump
			// began.
			m_walkPos.Push(m_orPos);
			m_bIsJump = true;
			m_jumpInTarget = false;
			
		}
		public void JumpBack()
		{
			// Switches Update to the retrace branch, which pops the recorded jump positions.
			m_canJumpPos = false;
			m_DestPosition = m_orPos;
			m_bIsJump = true;
		}
		public void JumpIsFinish(EntityJumpDef state)
		{
			m_isJumpPos = state;
		}
		public void DisableNavAnent()
		{
			if( null != agent)
			agent.enabled = false;
		}
		/// <summary>
		/// 停止路径（停止Path寻找），因为是navmesh寻址自行运动，所以需要时其他控制
		/// </summary>
		public void StopPath()
		{
			// Stops only the path walk; the lists and hasTargetPosition are kept.
			m_bisPath = false;
			m_isPathTarget = false;
			if( null != m_pFSM)
				if(m_pFSM.isHero)
					MainCamera.MainInstance.m_bTouchedGround = false;
		}
		public void ClearPath()
		{
			m_ForwardList.Clear();
			m_PathList.Clear();
			hasTargetPosition = false;
			m_bisPath = false;
			m_isPathTarget = false;
			if( null != m_pFSM)
				if(m_pFSM.isHero)
					MainCamera.MainInstance.m_bTouchedGround = false;
			// Unlike StopPath, this also empties the lists and resets the working position to the
			// origin.
			m_MovingPos = Vector3.zero;
		}
		/// <summary>
		/// 作为另外一个点的继父
		/// </summary>
		/// <param name="path">Path.</param>
		/// <param name="forward">Forward.</param>
		/// <param name="dist">Dist.</param>
		/// <param name="start">Start.</param>
		public void PathGoOn(List<Vector3> path,List<Vector3> forward,List<float> dist,Vector3 start)
		{

		    // A null or empty path is ignored. The caller's lists are kept by reference, so later
		    // changes by either side are shared. hasTargetPosition is not set here.
		    if( path != null && path.Count > 0) {
			    m_bisPath = true;
			    m_isPathTarget = true;
			    m_DestPosition = path[0];
			    m_MovingPos = start;
			    m_ForwardList = forward;
			    m_PathList = path;
			    m_PathDist = dist;
			    if( null != m_pFSM)
                {
				    if(m_pFSM.isHero)
                   {
					   MainCamera.MainInstance.m_TotalRotateTime = 0;
                  }
                }
		    }	
		}
		/// <summary>
		/// Gets the path info list.
		/// </summary>
		/// <returns>The path info list.</returns>
		public List<Vector3> GetPathInfoList() { 
			// Returns the live list, or the parent's list for a child of a parent, not a copy.
			if( null != m_pFSM)
			{//改造物上的处理，，，，
				if( null != m_Parent)
				{
					CreatureController cpeObj = m_Parent.gameObject.GetComponent<CreatureController>();
					if(cpeObj !=  null)
						return cpeObj.GetPathInfoList();
				}
			}
				return m_PathList;
		}
		/// <summary>
		/// Gets the path forward list.
		/// </summary>
		/// <returns>The path forward list.</returns>
		public List<Vector3> GetPathForwardList() { 
			if( null != m_pFSM)
			{//改造物上的处理，，，，
				if( null != m_Parent)
				{
					CreatureController cpeObj = m_Parent.gameObject.GetComponent<CreatureController>();
					if(cpeObj !=  null)
						return cpeObj.GetPathForwardList();
				}
			}
			return m_ForwardList;
		}
		/// <summary>
		/// Gets the path dist list.
		/// </summary>
		/// <returns>The path dist list.</returns>
		public List<float> GetPathDistList() {
			if( null != m_pFSM)
			{//改造物上的处理，，，，
				if( null != m_Parent)
				{
					CreatureController cpeObj = m_Parent.gameObject.GetComponent<CreatureController>();
					if(cpeObj !=  null)
						return cpeObj.GetPathDistList();
				}
			}
			return m_PathDist;
		}
		public void Destory()
		{
            // Stops a pending UpdateEnumerator so it does not run after teardown.
            if (stateCoroutine != null)
                GlobalGame.Instance.StopCoroutineEx(stateCoroutine);
        }

		public void SetSoldierRotation(Vector3 vForward)
		{
			if(soldierTransform == null)return;
			// Sets the facing, then zeroes pitch and roll so the creature stays upright, and
			// stores the yaw that Update compares against.
			soldierTransform.forward = vForward;
			Quaternion qu = soldierTransform.rotation;
			Vector3 rotation =qu.eulerAngles;
			rotation.x = rotation.z = 0;
			soldierTransform.rotation = Quaternion.Euler(rotation.x,rotation.y,rotation.z);
			m_fcurRotationY = soldierTransform.localEulerAngles.y;
		}
	}
}
