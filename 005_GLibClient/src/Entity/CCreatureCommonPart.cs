/*
 * Creature entity part that routes movement messages and drives the client-side reaction to death.
 * Create subscribes the part to message 100 on its creature and Release unsubscribes it; while it
 * is subscribed, OnExecute hands those messages to the creature's 3D move manager. OnMessage
 * decodes part-level 3D move packets into a path. OnDie picks a person or monster handler. Each
 * handler clears any lock target, marks the entity dead, sends the death command to its view and
 * fires the die event carrying the murderer's id.
 */
namespace GLib.Client.Entity
{
	using System;
	using System.Collections.Generic;
	using game.schemes;
	using UnityEngine;
	using GLib.Common;
	using GLib;
	using Google.Protobuf;
	using Game;
	using Game.Entity;
	
	class CCreatureCommonPart : GLib.Common.IEntityPart, GLib.Common.IMessageVoteSink {
		
		private GLib.Common.ICreature m_pMaster;
		
		private uint m_dwLastPrepMoveTick;
		
		private int m_nLastPathNeedTime;
		
		private float m_fLastAdjustHeightTime = 0;
		
		public CCreatureCommonPart() {
			this.m_pMaster = null;
			this.m_dwLastPrepMoveTick = 0;
			this.m_nLastPathNeedTime = 0;
		}
		
		/// <summary>
		/// Unsubscribes only while a master is set, so a second Release just resets the counters.
		/// </summary>
		public void Release() {
			this.m_dwLastPrepMoveTick = 0;
			this.m_nLastPathNeedTime = 0;
			this.m_fLastAdjustHeightTime = 0;
			if ((this.m_pMaster != null)) {
				this.m_pMaster.UnSubscibe(100, this);
				this.m_pMaster = null;
			}
		}
		
		public void Restore() {
			this.Release();
		}
		
		/// <summary>
		/// Rejects a null or non-creature entity before the cast, so m_pMaster is always an
		/// ICreature.
		/// </summary>
		public bool Create(GLib.Common.IEntity pMaster, object pszData) {
			if (((pMaster == null) 
						|| (pMaster.GetEntityClass().IsCreature() == false))) {
				return false;
			}
			this.m_pMaster = ((GLib.Common.ICreature)(pMaster));
			this.m_pMaster.Subscibe(100, this, "CCreatureCommonPart::Create");
			return true;
		}
		
		public uint GetPartID() {
			return ((uint)(DataDef.EntityPart.EPD_COMMON));
		}
		
		/// <summary>
		/// Any id other than the 3D move message is logged as a part-parse problem; the return
		/// value is 0 in every case.
		/// </summary>
		public int OnMessage(uint dwMsgID, CPacketRecv pszMsg) {
			uint _enum3 = dwMsgID;
			switch (_enum3) {
				case ((uint)(DataDef.CreaturePartMessageID.CPD_CREATURECOMM_3DMOVE)):
					this.OnMovePartMsg(pszMsg);
					break;
				default:
					GLib.TRACE.ErrorLn("CreatureCommonPart::OnMessage解析异常 解析部件ID=0，但是没有接受到消息，怀疑是解部件数据出错了", null);
					break;
			}
			return 0;
		}
		
		public GLib.Common.IEntity GetMaster() {
			return this.m_pMaster;
		}
		
		public bool onCommand(uint cmdid, int nParam, string strParam, object ptrParam) {
			return false;
		}
		
		/// <summary>
		/// Message 100 goes to the master's 3D move manager, and is dropped when the master or its
		/// manager is null. The die message id takes no action here; death arrives through OnDie.
		/// </summary>
		public void OnExecute(uint dwMsgID, GLib.Common.SGameMsgHead pGameMsgHead, CPacketRecv pszMsg) {
			uint _enum4 = dwMsgID;
			switch (_enum4) {
				case 100:
					GLib.Common.ICreature pMaster = this.m_pMaster;
					if ((pMaster == null)) {
						return;
					}
					GLib.Common.I3DMoveManager pMoveManager = pMaster.Get3DMoveManager();
					if ((pMoveManager != null)) {
						pMoveManager.OnMessage(pGameMsgHead, pszMsg);
					}
					break;
				case ((uint)(DataDef.CreaturePartMessageID.CP_MSGID_OnDie)):
					break;
			}
		}
		
		/// <summary>
		/// Wire order is flag, path length, time offset, a base point, then one Vector3 per node.
		/// The base point is always the first entry, so a valid packet yields wPathLen + 1 points.
		/// A length over 100 is rejected after the base point is read and before any node is read.
		/// Any exception thrown by Pop, such as on a truncated packet, is caught and logged.
		/// </summary>
		private void OnMovePartMsg(CPacketRecv pszMsg) {
			if ((pszMsg == null)) {
				GLib.TRACE.ErrorLn("CreateCommonPart::On3DMove pszMsg == NULL", null);
				return;
			}
			// 旗标
			byte bFlag = 0;
			// 路径长度
			ushort wPathLen = 0;
			// 路径
			List<Vector3> vPath = new List<Vector3>();
			// 消息发送时间
			uint iMoveTimeOffset = 0;
			// 解析包头信息
			try {
				pszMsg.Pop(ref bFlag);
				pszMsg.Pop(ref wPathLen);
				pszMsg.Pop(ref iMoveTimeOffset);
				Vector3 vBasePoint = default(Vector3);
				pszMsg.Pop<Vector3>(ref vBasePoint);
				vPath.Add(vBasePoint);
				// 路径节点长度非法
				if ((wPathLen > 100)) {
					GLib.TRACE.ErrorLn(("CreatureCommonPart::On3DMove 获取路径节点长度异常!!! 路径节点长度=" 
									+ wPathLen), null);
					return;
				}
				for (int i = 0; (i < wPathLen); i = (i + 1)) {
					Vector3 vPos = default(Vector3);
					pszMsg.Pop<Vector3>(ref vPos);
					vPath.Add(vPos);
				}
			}
			catch (Exception e) {
				GLib.TRACE.ErrorLn(("CreatureCommonPart::On3DMove error:" + e.Message), null);
				return;
			}
		}
		
		/// <summary>
		/// Entities that are neither persons nor monsters get no death handling; m_pMaster must be
		/// set, or the class check throws.
		/// </summary>
		public void OnDie(Entity_Die_SC pszMsg) {
			if (this.m_pMaster.GetEntityClass().IsPerson()) {
				this.OnPersonDie(pszMsg);
			}
			else {
				if (this.m_pMaster.GetEntityClass().IsMonster()) {
					this.OnMonsterDie(pszMsg);
				}
			}
		}
		
		/// <summary>
		/// A null message or a view id of 0 returns before any state changes.
		/// </summary>
		private void OnPersonDie(Entity_Die_SC pszMsg) {
			if ((pszMsg == null)) {
				return;
			}
			uint dwCltObjID = this.m_pMaster.GetEntityViewID();
			if ((dwCltObjID == 0)) {
				return;
			}
			long uid = this.m_pMaster.GetUID();
			// 如果有锁定状态，清除掉
			if ((this.m_pMaster.GetNumProp(((uint)(DataDef.ENTITYPROP.PROP_OBJECT_AITEM_TARGET))) 
						!= 0)) {
				// The lock-lost event fires only when a target was actually set.
				this.m_pMaster.SetNumProp(((uint)(DataDef.ENTITYPROP.PROP_OBJECT_AITEM_TARGET)), 0);
				// 发送在掉锁定目标事件
				byte nEventSourceType = this.m_pMaster.GetEventSourceType();
				GLib.Common.GHelp.GetEventEngine().FireExecute(((ushort)(EventEngineDef.EngineEvent.EVENT_LOCK_LOST)), nEventSourceType, GLib.Common.UID_DATA.ANALYZEUID_SERIALNO(uid), null);
			}
			// Assumes every person master is a CPerson; any other type throws InvalidCastException
			// here.
			CPerson pPerson = ((CPerson)(this.m_pMaster));
			pPerson.SetDeathState(true);
			GLib.Common.GHelp.sendEntityCommand(this.m_pMaster.GetEntityViewID(), ((int)(GLib.Common.DataDef.EntityCmd.ECmdID_Death)), 0, "", null);
			// Only the hero's death clears its pending handle commands.
			if ((this.m_pMaster == GLib.Common.GHelp.GetHero())) {
				GLib.Common.IHandleCommandManager pHandleCommandManager = GLib.Common.GlobalGame.Instance.ControlManager.GetHandleCommandManager();
				pHandleCommandManager.clear();
			}
			// 发送死亡事件
			SEventCreatureDie_C pCreature = new SEventCreatureDie_C();
			// 凶手id
			pCreature.uidMurderer = Api.GuidCInt(pszMsg.MurdderGuid);
			GLib.Common.GHelp.GetEventEngine().FireExecute(((ushort)(EventEngineDef.EngineEvent.EVENT_DIE)), this.m_pMaster.GetEventSourceType(), GLib.Common.UID_DATA.ANALYZEUID_SERIALNO(uid), pCreature);
		}
		
		/// <summary>
		/// Unlike the person path, the message is not null-checked here; it is read for the
		/// murderer id near the end.
		/// </summary>
		private void OnMonsterDie(Entity_Die_SC pszMsg) {
			// 怪,交互物队死亡的反应
			uint dwCltObjID = this.m_pMaster.GetEntityViewID();
			// 隐藏模型/头顶信息/死亡阴影 部件还没准备好
			if ((dwCltObjID == 0)) {
				return;
			}
			if (this.m_pMaster.GetEntityClass().IsMonster()) {
				GLib.Common.IMonster pMonster = ((GLib.Common.IMonster)(this.m_pMaster));
				game.schemes.Monster.Types.Item monsterItem = pMonster.GetMonsterInfo();
				if ((monsterItem != null)) {
					// Name and HP flags are removed only when the monster config shows them (value
					// 1); the top-info change is sent whenever config exists.
					if ((monsterItem.ShowName == 1)) {
						GLib.Common.GHelp.GetEntityFactory().removeFlag(this.m_pMaster.GetEntityViewID(), ((uint)(DataDef.EntityViewFlag.CVRF_SHOWNAME)));
					}
					if ((monsterItem.ShowHP == 1)) {
						GLib.Common.GHelp.GetEntityFactory().removeFlag(this.m_pMaster.GetEntityViewID(), ((uint)(DataDef.EntityViewFlag.CVRF_SHOWHP)));
					}
					GLib.Common.cmd_entity_TopInfoChange pCmd = GLib.Common.GHelp.GetObjectItem<GLib.Common.cmd_entity_TopInfoChange>();
					pCmd.IsShow = true;
					GLib.Common.GlobalGame.Instance.RenderViewProxy.sendEntityCommand(this.m_pMaster.GetEntityViewID(), ((int)(GLib.Common.DataDef.EntityCmd.ECmdID_ChangeTopInfoCommand)), 0, "", pCmd);
				}
			}
			// 事件中的在锁定消失
			long uid = this.m_pMaster.GetUID();
			if ((this.m_pMaster.GetNumProp(((uint)(DataDef.ENTITYPROP.PROP_OBJECT_AITEM_TARGET))) 
						!= 0)) {
				this.m_pMaster.SetNumProp(((uint)(DataDef.ENTITYPROP.PROP_OBJECT_AITEM_TARGET)), 0);
				// 发送在掉锁定目标事件
				byte nEventSourceType = this.m_pMaster.GetEventSourceType();
				GLib.Common.GHelp.GetEventEngine().FireExecute(((ushort)(EventEngineDef.EngineEvent.EVENT_LOCK_LOST)), nEventSourceType, GLib.Common.UID_DATA.ANALYZEUID_SERIALNO(uid), null);
			}
			CMonster pCreature = ((CMonster)(this.m_pMaster));
			pCreature.SetDieFlag();
			GLib.Common.GHelp.sendEntityCommand(this.m_pMaster.GetEntityViewID(), ((int)(GLib.Common.DataDef.EntityCmd.ECmdID_Death)), 0, "", null);
			// 发送死亡事件
			SEventCreatureDie_C cDie = new SEventCreatureDie_C();
			// 凶手id
			cDie.uidMurderer = Api.GuidCInt(pszMsg.MurdderGuid);
			GLib.Common.GHelp.GetEventEngine().FireExecute(((ushort)(EventEngineDef.EngineEvent.EVENT_DIE)), this.m_pMaster.GetEventSourceType(), GLib.Common.UID_DATA.ANALYZEUID_SERIALNO(uid), cDie);
			// Restore runs last, after the die event fires, so event handlers still see the master
			// before it is reset.
			this.m_pMaster.Restore();
		}
		
		private void OnTankDie(Entity_Die_SC pszMsg) {
		}
		
		public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext) {
		}
		
		/// <summary>
		/// Always returns true, so this part never vetoes a message.
		/// </summary>
		public bool OnVote(uint dwMsgID, GLib.Common.SGameMsgHead pGameMsgHead, CPacketRecv pszMsg) {
			return true;
		}
		
		public bool Active(object pszContext) {
			return true;
		}
		
		public bool Freeze(object pszContext) {
			return true;
		}
		
		public bool ImportBuildContext(IMessage pszContext, int nLen) {
			return true;
		}
	}
}
