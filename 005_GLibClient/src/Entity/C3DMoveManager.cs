/*
 * Turns joystick control of an entity into position-sync messages, and turns incoming move packets
 * into local move commands. A false-to-true edge on JoystickControl starts a move: it sends a
 * START_MOVE sync at once and, for the hero, registers a repeating timer. Each timer callback
 * resends a MOVE sync once MOVE_CHECK_INTERVAL ticks have passed since the last send. A
 * true-to-false edge sends STOP_MOVE and removes the timer. A driver's syncs go to the tank part;
 * on foot, MOVE and STOP_MOVE become a two-point path sent through MoveTo. Create must run first,
 * since these paths dereference m_pMaster.
 */
namespace GLib.Client.Entity
{
	using UnityEngine;
	using System;
	using System.Collections.Generic;
	using Google.Protobuf;
	using game.schemes;
	using GLib.Common;
	using GLib;
	using Game.Entity;
	
	public class C3DMoveManager : GLib.ITimerHandler, GLib.Common.I3DMoveManager {
		
		/// <summary>
		/// Acts only on edges measured against m_bLastJoyStickControl, so setting true twice calls
		/// OnStartMove once, and setting false while already false sends nothing.
		/// </summary>
		public bool JoystickControl {
			get {
				return this.m_bOnJoyStickCtl;
			}
			set {
				this.m_bOnJoyStickCtl = value;
				if (((this.m_bLastJoyStickControl == false) 
							&& (this.m_bOnJoyStickCtl == true))) {
					this.OnStartMove();
				}
				else {
					if (((this.m_bLastJoyStickControl == true) 
								&& (this.m_bOnJoyStickCtl == false))) {
						this.OnStopMove();
					}
				}
				this.m_bLastJoyStickControl = this.m_bOnJoyStickCtl;
			}
		}
		
		/// <summary>
		/// A null entity returns false and leaves any earlier master in place.
		/// </summary>
		public bool Create(GLib.Common.IEntity entity) {
			if ((entity == null)) {
				return false;
			}
			this.m_pMaster = entity;
			return true;
		}
		
		/// <summary>
		/// The timer is removed only for a hero, matching OnStartMove, which adds it only for a
		/// hero; after this, Create must run again before any move call.
		/// </summary>
		public void Release() {
			GLib.Common.IPerson person = (this.m_pMaster as GLib.Common.IPerson);
			if (((person != null) 
						&& person.IsHero())) {
				GLib.Common.GlobalGame.Instance.TimerManager.RemoveTimer(this, ((int)(C3DMoveManager.TimerDef.TimerID_Check)));
				this.m_bStartTimer = false;
			}
			this.m_pMaster = null;
			this.m_nLastSendTick = 0;
			this.m_vLastSynPosition = UnityEngine.Vector3.zero;
			this.m_bLastJoyStickControl = false;
			this.m_bOnJoyStickCtl = false;
			this.m_bFirstMoveFlag = false;
		}
		
		public void Restore() {
			this.Release();
		}
		
		/// <summary>
		/// Only the check timer is handled; any other id is ignored.
		/// </summary>
		public void OnTimer(TimerInfo ti) {
			int id = ti.timerId;
			int _enum1 = id;
			switch (_enum1) {
				case ((int)(C3DMoveManager.TimerDef.TimerID_Check)):
					this.OnMoveStateCheck();
					break;
			}
		}
		
		/// <summary>
		/// Only action 100 is decoded; any other action is logged as unhandled.
		/// </summary>
		public void OnMessage(GLib.Common.SGameMsgHead pGameMsgHead, CPacketRecv pszMsg) {
			int key = pGameMsgHead.wKeyAction;
			int _enum2 = key;
			switch (_enum2) {
				case 100:
					this.On3DMove(pGameMsgHead, pszMsg);
					return;
			}
			GLib.TRACE.ErrorLn(("3DMoveManager::OnMessage 未处理的消息 ModuleID=" 
							+ (pGameMsgHead.wKeyModule + ("actionID=" + pGameMsgHead.wKeyAction))), null);
		}
		
		/// <summary>
		/// Fields are read in wire order: flag byte, path length, time offset, then one x, y, z
		/// float triple per node. When bit 0 of the flag is set, the rest of the packet is left
		/// unread and nothing is sent.
		/// </summary>
		private void On3DMove(GLib.Common.SGameMsgHead pGameMsgHead, CPacketRecv pszMsg) {
			if ((pszMsg == null)) {
				GLib.TRACE.ErrorLn("3DMoveManager::On3DMove error pszMsg == null", null);
				return;
			}
			// 旗标
			byte bFlag = 0;
			pszMsg.Pop(ref bFlag);
			if (((bFlag & 1) 
						== 0)) {
				// 路径长度
				ushort wPathLen = 0;
				pszMsg.Pop(ref wPathLen);
				// 消息发送时间
				uint iMoveTimeOffset = 0;
				pszMsg.Pop(ref iMoveTimeOffset);
				// A zero-length path returns after the header is read, so no command reaches the
				// view.
				if ((wPathLen == 0)) {
					GLib.TRACE.WarningLn("3DMoveManager::On3DMove wPathLen == 0", null);
					return;
				}
				List<Vector3> vPath = new List<Vector3>();
				for (ushort i = 0; (i < wPathLen); i = (ushort)((i + 1))) {
					Vector3 vPos = default(Vector3);
					pszMsg.Pop(ref vPos.x);
					pszMsg.Pop(ref vPos.y);
					pszMsg.Pop(ref vPos.z);
					vPath.Add(vPos);
				}
				GLib.Common.cmd_MovePos cmd = new GLib.Common.cmd_MovePos();
				cmd.listPath = vPath;
				cmd.bFlag = bFlag;
				cmd.fSendCmdTime = UnityEngine.Time.realtimeSinceStartup;
				// Caps the latency part of the moved time: 90 for a two-point path, otherwise 300.
				// With offset 500 and latency 120, a two-point path gives 0.5 + 0.09 = 0.59, and a
				// five-point path gives 0.5 + 0.12 = 0.62.
				int _threshold = C3DMoveManager.MOVE_CHECK_INTERVAL;
				if ((vPath.Count == 2)) {
					_threshold = 90;
				}
				cmd.fMovedTime = ((((float)(iMoveTimeOffset)) / 1000F) + (((float)(Math.Min(_threshold, (long)(GLib.Common.GlobalGame.Instance.NetManager.GetLatency())))) / 1000F));
				// Bit 7 (128) is the same flag value SendPosSynMessage uses for its joystick
				// paths; for these, the moved time is clamped at zero.
				if (((bFlag & 128) > 0)) {
					if ((cmd.fMovedTime < 0)) {
						cmd.fMovedTime = 0;
					}
				}
				GLib.Common.GHelp.sendEntityCommand(this.m_pMaster.GetEntityViewID(), ((int)(GLib.Common.DataDef.EntityCmd.ECmdID_Move)), 0, "", cmd);
			}
		}
		
		/// <summary>
		/// Resetting m_nLastSendTick to 0 lets the elapsed-time check pass, and m_bFirstMoveFlag
		/// turns that first send into START_MOVE. m_bStartTimer stops a second AddTimer if the
		/// timer is still registered.
		/// </summary>
		private void OnStartMove() {
			this.m_nLastSendTick = 0;
			this.m_bFirstMoveFlag = true;
			this.OnMoveStateCheck();
			GLib.Common.GlobalGame.Instance.EventEngine.FireExecute(((ushort)(EventEngineDef.EngineEvent.ENGNEEEVENT_CLICK_MOVE)), ((byte)(DataDef.EventSourceType.EVENTSOURCETYPE_CREATURE)), GLib.Common.UID_DATA.ANALYZEUID_SERIALNO(this.m_pMaster.GetUID()), null);
			GLib.Common.IPerson person = (this.m_pMaster as GLib.Common.IPerson);
			if (((person != null) 
						&& (person.IsHero() 
							&& (this.m_bStartTimer == false)))) {
				GLib.Common.GlobalGame.Instance.TimerManager.AddTimer(this, ((int)(C3DMoveManager.TimerDef.TimerID_Check)), ((int)(C3DMoveManager.TimerDef.TimerID_Check_Interval)), "C3DMoveManager::Create");
				this.m_bStartTimer = true;
			}
		}
		
		/// <summary>
		/// The stop sync is sent before the timer goes, so no later check callback can follow it
		/// with a MOVE.
		/// </summary>
		private void OnStopMove() {
			this.SendPosSynMessage(GLib.Common.EMJoystickCmd.Joystick_Cmd_STOP_MOVE);
			GLib.Common.IPerson person = (this.m_pMaster as GLib.Common.IPerson);
			if (((person != null) 
						&& (person.IsHero() 
							&& (this.m_bStartTimer == true)))) {
				GLib.Common.GlobalGame.Instance.TimerManager.RemoveTimer(this, ((int)(C3DMoveManager.TimerDef.TimerID_Check)));
				this.m_bStartTimer = false;
			}
		}
		
		/// <summary>
		/// Throttles sends: with the 50-interval timer and a 300 threshold, a MOVE goes out about
		/// every sixth callback; any send, including a suppressed repeat STOP, restarts the wait.
		/// </summary>
		private void OnMoveStateCheck() {
			if ((this.m_bOnJoyStickCtl == false)) {
				return;
			}
			int nNow = Api.GetTickCount();
			if (((nNow 
						- this.m_nLastSendTick) 
						< C3DMoveManager.MOVE_CHECK_INTERVAL)) {
				return;
			}
			this.SendPosSynMessage(GLib.Common.EMJoystickCmd.Joystick_Cmd_MOVE);
		}
		
		private void SendPosSynMessage(GLib.Common.EMJoystickCmd nCmd) {
			// The cancel flag is one-shot: the next call clears it whatever the command, but only
			// a STOP_MOVE is actually dropped.
			if (this.m_bCancelNextJoystickStopCmd) {
				this.m_bCancelNextJoystickStopCmd = false;
				if ((nCmd == GLib.Common.EMJoystickCmd.Joystick_Cmd_STOP_MOVE)) {
					return;
				}
			}
			bool bOnTank = false;
			// Tank位置
			Vector3 position = UnityEngine.Vector3.zero;
			GLib.Common.IPerson pPerson = (this.m_pMaster as GLib.Common.IPerson);
			if ((pPerson == null)) {
				return;
			}
			GLib.Common.IPersonTankPart pTankPart = (pPerson.GetEntityPart(((uint)(GLib.Common.DataDef.EntityPart.EPD_TANK))) as GLib.Common.IPersonTankPart);
			if ((pTankPart == null)) {
				return;
			}
			// Only a driver syncs the tank's position; a passenger falls through to the person's
			// own position and the on-foot path.
			if (pTankPart.IsOnTank()) {
				if (pTankPart.IsOnDriver()) {
					GLib.Common.ITank pTank = pTankPart.GetTank();
					if ((pTank != null)) {
						// 获取Tank本身位置
						position = pTank.GetPosition();
						// 移动驾驶载具  服务器要获取出错的坐标数据
						if (((UnityEngine.Mathf.Abs(position.x) < 1E-05F) 
									&& (UnityEngine.Mathf.Abs(position.z) < 1E-05F))) {
							// A position with both x and z within 1E-05 of zero is rejected;
							// returning here leaves m_nLastSendTick unchanged, so the next timer
							// check retries.
							GLib.TRACE.ErrorLn(("严重错误!!3DMoveManager::SendPosSynMessage 遥感移动载具，获取载具位置非法坐标 发送载具坐标数据失败 pos=" 
											+ position.ToString()), null);
							return;
						}
						bOnTank = true;
					}
				}
			}
			if ((bOnTank == false)) {
				// 获取主角自身位置
				position = pPerson.GetPosition();
				// 移动主角  服务器要获取出错的坐标数据
				if (((UnityEngine.Mathf.Abs(position.x) < 1E-05F) 
							&& (UnityEngine.Mathf.Abs(position.z) < 1E-05F))) {
					GLib.TRACE.ErrorLn(("严重错误!! 3DMoveManager::SendPosSynMessage 遥感移动主角，获取主角位置非法坐标 发送主角坐标数据失败 pos=" 
									+ position.ToString()), null);
					return;
				}
			}
			// Only the first MOVE after OnStartMove is upgraded, because the flag is cleared here.
			if ((this.m_bFirstMoveFlag 
						&& (nCmd == GLib.Common.EMJoystickCmd.Joystick_Cmd_MOVE))) {
				nCmd = GLib.Common.EMJoystickCmd.Joystick_Cmd_START_MOVE;
				this.m_bFirstMoveFlag = false;
			}
			// A STOP_MOVE right after another STOP_MOVE is not resent, but the send tick is still
			// refreshed.
			if (((this.m_lastJoystickCmd == ((int)(nCmd))) 
						&& (nCmd == GLib.Common.EMJoystickCmd.Joystick_Cmd_STOP_MOVE))) {
				this.m_nLastSendTick = Api.GetTickCount();
				return;
			}
			SMsgActionJoystick3DMove_CS pMoveMsg = new SMsgActionJoystick3DMove_CS();
			pMoveMsg.bMoveCmd = ((byte)(nCmd));
			pMoveMsg.fPosx = position.x;
			pMoveMsg.fPosy = position.y;
			pMoveMsg.fPosz = position.z;
			Vector3 _dir = this.m_pMaster.GetForward();
			pMoveMsg.fAngle = GLib.Common.Function.Vector2AngleWithXAxis(_dir.x, _dir.z);
			// Tank移动
			if (bOnTank) {
				pTankPart.DriverTankMoveJoystick(pMoveMsg);
			}
			else {
				if (((nCmd == GLib.Common.EMJoystickCmd.Joystick_Cmd_MOVE) 
							|| (nCmd == GLib.Common.EMJoystickCmd.Joystick_Cmd_STOP_MOVE))) {
					List<Vector3> lPath = new List<Vector3>();
					lPath.Add(this.m_vLastSynPosition);
					lPath.Add(position);
					byte bFlag = 128;
					this.MoveTo(lPath, bFlag, false);
				}
			}
			this.m_vLastSynPosition = position;
			this.m_lastJoystickCmd = ((int)(nCmd));
			this.m_nLastSendTick = Api.GetTickCount();
		}
		
		/// <summary>
		/// Returns false only when SendNavMeshPathMessage refuses the path; the click-move event
		/// fires only after a successful send.
		/// </summary>
		public bool MoveTo(List<Vector3> pathList, byte bFlag, bool bFireEvent = true) {
			// 向服务器发送移动消息
			if ((this.SendNavMeshPathMessage(pathList, bFlag) == false)) {
				return false;
			}
			// handle locally
			if (bFireEvent) {
				GLib.Common.GlobalGame.Instance.EventEngine.FireExecute(((ushort)(EventEngineDef.EngineEvent.ENGNEEEVENT_CLICK_MOVE)), ((byte)(DataDef.EventSourceType.EVENTSOURCETYPE_CREATURE)), GLib.Common.UID_DATA.ANALYZEUID_SERIALNO(this.m_pMaster.GetUID()), null);
			}
			return true;
		}
		
		/// <summary>
		/// Paths longer than 200 nodes are refused and logged. The message itself carries the
		/// master's current position as an "x:y:z" string in invariant culture, so the decimal
		/// separator does not depend on the client locale, plus the master's GUID as target.
		/// </summary>
		private bool SendNavMeshPathMessage(List<Vector3> pathList, byte bFlag) {
			if ((pathList.Count > C3DMoveManager.MAX_SYN_PATH_NODE_SIZE)) {
				GLib.TRACE.ErrorLn(("发送移路径节点给服务器 nPathNode >" 
								+ (C3DMoveManager.MAX_SYN_PATH_NODE_SIZE + ",发送失败")), null);
				return false;
			}
			// send to server
			MCSyncPos_CS pMessage = new MCSyncPos_CS();
			string syncPosition = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}:{1}:{2}", this.m_pMaster.GetPosition().x, this.m_pMaster.GetPosition().y, this.m_pMaster.GetPosition().z);
			pMessage.Properties.Add("SyncPosition", syncPosition);
			pMessage.TargetId = this.m_pMaster.GetStrGUID();
			SGameMsgHead header = default(SGameMsgHead);
			header.SerialNumber = GLib.Common.GHelp.GenSerialNumber();
			header.SrcEndPoint = 1;
			header.DestEndPoint = 6;
			header.wKeyModule = 4;
			header.wKeyAction = 4002;
			CPacketSend pkg = new CPacketSend();
			pkg.Push<SGameMsgHead>(header);
			pkg.PushPB<MCSyncPos_CS>(pMessage);
			GLib.Common.GlobalGame.Instance.NetManager.SendMessage(pkg);
			return true;
		}
		
		/// <summary>
		/// Holds both the timer id and the value passed to AddTimer as its interval.
		/// </summary>
		private enum TimerDef : int {
			
			TimerID_Check = 0,
			
			TimerID_Check_Interval = 50,
		}
		
		public const int MOVE_CHECK_INTERVAL = 300;
		
		public const float MIN_STEP_DISTANCE = 0.01F;
		
		public const float MAX_SYN_PATH_NODE_SIZE = 200;
		
		/// <summary>
		/// Pairs AddTimer with RemoveTimer so the hero's check timer is never registered twice.
		/// </summary>
		bool m_bStartTimer = false;
		
		GLib.Common.IEntity m_pMaster = null;
		
		int m_nLastSendTick = 0;
		
		/// <summary>
		/// Start point of the next on-foot two-point path; updated after every sync that gets past
		/// validation.
		/// </summary>
		UnityEngine.Vector3 m_vLastSynPosition = UnityEngine.Vector3.zero;
		
		bool m_bLastJoyStickControl = false;
		
		bool m_bOnJoyStickCtl = false;
		
		bool m_bFirstMoveFlag = false;
		
		/// <summary>
		/// Last command sent, stored as the integer of EMJoystickCmd; used to suppress a repeated
		/// STOP_MOVE.
		/// </summary>
		int m_lastJoystickCmd = 0;
		
		bool m_bCancelNextJoystickStopCmd = false;
	}
}
