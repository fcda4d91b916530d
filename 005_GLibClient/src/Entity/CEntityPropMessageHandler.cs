/*
 * Handles entity protocol packets from the server. OnMessage switches on the header's key action
 * and hands the packet to one handler; any action not listed is unwrapped and passed to the Lua
 * function OnEntityMessage. Most handlers read a length-prefixed byte block, parse it as a
 * protobuf message, find the entity from the message's guid string, and then send view commands,
 * fire events or call an entity part. Death and destruction share state: OnDie records guids in
 * m_dieGuids, and OnDestroyEntity skips destroying a guid it finds there and removes the record.
 * Property sync stores each value before OnSync reads it back from the entity.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GLib.Common;
using GLib.Client;
using Google.Protobuf;
using Game.Entity;
using Object = System.Object;
using game.common;

namespace GLib.Client.Entity
{
    //实体类相关协议
    public class CEntityPropMessageHandler : IMessageHandler
    {
        CEntityPropMessageHandler g_pEntityPropMessageHandler = null;
        /// <summary>
        /// Guids reported dead by OnDie and not yet matched by a destroy message. Each entry
        /// suppresses exactly one later destroy of that guid, because List.Remove drops only one
        /// occurrence. If a guid dies twice before being destroyed once, one entry stays behind.
        /// </summary>
        List<string> m_dieGuids = new List<string>();
        public CEntityPropMessageHandler()
        {
            g_pEntityPropMessageHandler = this;
        }

        /// <summary>
        /// Each handler reads its own payload from the packet, so no case may read the packet
        /// before dispatching. Action 4022 reads nothing and drops the message.
        /// </summary>
        public void OnMessage(SGameMsgHead head, CPacketRecv package)
        {
            switch(head.wKeyAction)
            {
                case 4004: // KA_ENTITY_CREATE:					// 创建实体
                    OnCreateEntity(package, 1);
                    break;
                case 4005: // KA_ENTITY_BATCH_CREATE:					// 批量创建实体
                    OnBatchCreateEntity(package);
                    break;
                case 4008: // KA_ENTITY_BATCH_DESTROY:
                    OnDestroyEntity(package);					// 删除实体
                    break;
                case 4010: // KA_ENTITY_SYNCMOVE:						// 场景对象同步移动
                    EntitySyncMove(package);
                    break;
                case 4012: // KA_ENTITY_MOVETO:						// 客户端组件移动
                    EntityMoveTo(package);
                    break;
                case 4020: // KA_ENTITY_TELESPORT:					// 场景对象传送
                    EntityTelesport(package);
                    break;
                case 4023: // KA_ENTITY_ADD_BUFF:
                    AddBuff(package);
                    break;

                case 4024: // KA_ENTITY_CANEL_BUFF:
                    CancelBuff(package);
                    break;

                case 4021: // KA_ENTITY_SYNC_PROP:					// 场景对象属性同步
                    EntitySyncProp(package);

                    break;
                case 4022: // KA_ENTITY_PROP_NOTIFY:					// 场景改变属性
                    break;
                case 4025: // KA_ENTITY_DIE:							// 实体死亡
                    OnDie(package);
                    break;
                case 4501:
                    GHelp.FireExecute((ushort)WD_EVENT_ID.WD_ANY_MSG,(byte)EM_TO_LUA_EVENT.EMEVENTTOLUA_ISCENE,0,package);
                    break;
                case 4527: //KA_MESSAGE_BOX
                    MessageBoxSend(package);
                    break;
				
				case 4529: //KA_ENTITY_MOVESTOP
                    EntityStop(package);
                    break;
                default:
                    // Unhandled actions still carry a length-prefixed block: the length is popped
                    // first, then exactly that many bytes are read. The Lua side gets the header
                    // together with the raw bytes.
                    int nLen = 0;
                    package.Pop(out nLen);
                    byte[] arr = null;
                    package.ReadByteBuffer(out arr, nLen);  //使用包的情况下不要直接读封包不然封包读取位置会错误
                    GHelp.ToLuaDataByFunction("OnEntityMessage", new object[] { head, arr});
                    break;
            }
        }


           
           
              

        #region 生成实体(协议相关方法)

        /// <summary>
        /// 创建实体
        /// 
        /// </summary>
        /// <param name="data"></param>
        /// <param name="nIsHero">1是英雄，0不是</param>
        private void OnCreateEntity(CPacketRecv data,int nIsHero)
        {
            // The whole packet goes to BuildEntity with class 1, and the nIsHero flag is passed
            // through. Only case 4004 calls this, always with 1. A null result is simply ignored.
            IEntity entity = ((CEntityClient)GHelp.GetEntityClient()).BuildEntity(1, data,0,nIsHero);
            if (entity == null)
            {
                return;
            }
        }

        /// <summary>
        /// 批量创建角色
        /// </summary>
        /// <param name="data"></param>
        private void OnBatchCreateEntity(CPacketRecv data)
        {
            int nLen = 0;
            data.Pop(out nLen);
            byte[] arr = null;
            data.ReadByteBuffer(out arr, nLen);  //使用包的情况下不要直接读封包不然封包读取位置会错误
            Entity_CreateEntity list = Entity_CreateEntity.Parser.ParseFrom(arr);
            foreach(Entity_CreateEntity.Types.EntityInfo info in list.Items)
            {
                // Each item's entity class is derived from its own EntityType. An item that fails
                // to build is skipped, so the rest of the batch is still created.
                IEntity entity = ((CEntityClient)GHelp.GetEntityClient()).BuildEntity((uint)GHelp.GetClassByEntityType(info.EntityType), info);
                if (entity == null)
                {
                    continue;
                }
            }
        }


        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="data"></param>
        private void OnDestroyEntity(CPacketRecv data)
        {
            int nLen = 0;
            data.Pop(out nLen);
            byte[] arr = null;
            data.ReadByteBuffer(out arr, nLen);  //使用包的情况下不要直接读封包不然封包读取位置会错误
            Entity_DestroyEntity list = Entity_DestroyEntity.Parser.ParseFrom(arr);
            foreach(string guid in list.Items)
            {
                // A guid recorded by OnDie is not destroyed here; the entity stays alive and the
                // record is consumed. Example: die [A], then destroy [A, B] destroys only B and
                // empties m_dieGuids; a second destroy [A] would then destroy A.
                if (!m_dieGuids.Contains(guid))
                {
                    DestroyEntity(Api.GuidCInt(guid));
                }
                else
                {
                    m_dieGuids.Remove(guid);
                }
                
                
            }
          
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="uidEntity"></param>
        public void DestroyEntity(long uidEntity)
        {
            // An unknown uid is ignored. Monsters and non-hero persons are restored, while heroes
            // and all other classes are released. The as-cast to IPerson relies on IsPerson
            // meaning the entity implements IPerson.
            IEntity pEntity = GHelp.GetEntityClient().Get(uidEntity);
            if (pEntity == null)
            {
                return;
            }

            //怪物类型创建打回对象池
            if (pEntity.GetEntityClass().IsMonster())
            {
                pEntity.Restore();
            }
            else if (pEntity.GetEntityClass().IsPerson())
            {
                IPerson pPerson = pEntity as IPerson;
                if (pPerson.IsHero())
                {
                    pEntity.Release();
                }
                else
                {
                    pEntity.Restore();
                }
                
            }
            else
            {
                pEntity.Release();              
            }

            pEntity = null;
        }

        #endregion

        #region 移动(协议相关方法)
        /// <summary>
        ///  同步实体移动
        /// </summary>
        /// <param name="data"></param>
        private void EntitySyncMove(CPacketRecv data)
        {
            int nLen = 0;
            data.Pop(out nLen);
            byte[] arr = null;
            data.ReadByteBuffer(out arr, nLen);  //使用包的情况下不要直接读封包不然封包读取位置会错误

            Entity_SyncMove syncmove = Entity_SyncMove.Parser.ParseFrom(arr);
            //调用位移接口
            cmd_creature_MoveTo pCmdMoveTo = GHelp.GetObjectItem<cmd_creature_MoveTo>();
            // Server positions are copied as-is into a pooled command and applied as an immediate
            // set-position, not a path move. The target is the view ID found from the guid's uid,
            // without checking that the entity exists.
            pCmdMoveTo.fPosition_x = syncmove.Position.X;
            pCmdMoveTo.fPosition_y = syncmove.Position.Y;
            pCmdMoveTo.fPosition_z = syncmove.Position.Z;
            // 直接通知实体位移
            GHelp.sendEntityCommand(GHelp.GetEntityViewIDByUID(Api.GuidCInt(syncmove.Guid)), (int)game_entity_command_id.cmd_creature_setposition, 0, "", pCmdMoveTo);
        }

        /// <summary>
        /// NPC/怪物传送
        /// </summary>
        /// <param name="data"></param>
        private void EntityTelesport(CPacketRecv data)
        {
            int nLen = 0;
            data.Pop(out nLen);
            byte[] arr = null;
            data.ReadByteBuffer(out arr, nLen);

            Entity_Telesport_SC telesport = Entity_Telesport_SC.Parser.ParseFrom(arr);
            // A guid with no local entity makes the whole message a no-op, including the success
            // event.
            IEntity entity = GHelp.GetEntityByUID(Api.GuidCInt(telesport.Playerguid));
            //调用位移接口
            if (entity != null)
            {
                uint EntityId = entity.GetEntityViewID();
                cmd_creature_rigidbody_sync RigidBody = GHelp.GetObjectItem<cmd_creature_rigidbody_sync>();
                // The rigidbody sync marks the entity as grounded at the new position. After it is
                // sent, WD_NPC_TRANS_SUCCESS carries the entity's UID to Lua.
                RigidBody.bNotGround = false;
                RigidBody.nEntityID = EntityId;
                RigidBody.fPosition_x = telesport.Position.X;
                RigidBody.fPosition_y = telesport.Position.Y;
                RigidBody.fPosition_z = telesport.Position.Z;
                GHelp.sendEntityCommand(EntityId, (int)game_entity_command_id.cmd_creature_rigidbody_sync, 0, "", RigidBody);
                //NPC传送成功
                GHelp.FireExecute((UInt16)WD_EVENT_ID.WD_NPC_TRANS_SUCCESS, (byte)EM_TO_LUA_EVENT.EMEVENTTOLUA_ISCENE_NPC, 0, (object)entity.GetUID());
            }


        }

        /// <summary>
        /// 客户端组件位移路径
        /// </summary>
        /// <param name="data"></param>
        private void EntityMoveTo(CPacketRecv data)
        {
            int nLen = 0;
            data.Pop(out nLen);
            byte[] arr = null;
            data.ReadByteBuffer(out arr, nLen);
            Entity_MoveTo_SC moveto = Entity_MoveTo_SC.Parser.ParseFrom(arr);

            IEntity entity = GHelp.GetEntityByUID(Api.GuidCInt(moveto.Playerguid));
            // The portal branch does not use the looked-up entity, so it runs even when that is
            // null. It clears the queued handle commands and leaves a single Close command
            // (distance 1, no auto path-finding).
            if (moveto.TargetType == game.common.eEntityType.Portal)  //如果RTTrans类型承载的 protoid 意味着传送。
            {
                GHelp.GetControlManager().GetHandleCommandManager().clear();
                var closecommand = new SHandleCommand_Close();
                closecommand.fDistance = 1f;
                closecommand.bAutoFindPath = false;
                IHandleCommand command = GHelp.GetControlManager().GetHandleCommandManager().getHandleCommandFactory().CreateCommand_Close(closecommand);
                GHelp.GetControlManager().GetHandleCommandManager().appendCommandTail(command);
            }
            else
            {
                if (entity == null)
                return;

                //调用设置目标地点接口
                switch (entity.GetEntityType())
                {
                    // Only these four entity types accept a path; every other type returns without
                    // sending anything.
                    case EMEntityType.typeHero:
                    case EMEntityType.typeNpc:
                    case EMEntityType.typeMonster:
                    case EMEntityType.PET:
                        break;
                    default:
                        return;
                }
                cmd_MovePos command = GHelp.GetObjectItem<cmd_MovePos>();
                command.listPath = new List<Vector3>();
                // Path points keep the server's order. An empty Position list still sends a move
                // command with an empty path.
                for (int i = 0; i < moveto.Position.Count; i++)
                {
                    command.listPath.Add(new Vector3(moveto.Position[i].X, moveto.Position[i].Y, moveto.Position[i].Z));
                }
                //记录发送移动时间
                command.fSendCmdTime = Time.realtimeSinceStartup;
                GHelp.sendEntityCommand(entity.GetEntityViewID(), (int)game_entity_command_id.cmd_creature_move, 0, "", command);
            }
          

        }


        /// <summary>
        /// entity_movestop_sc
        /// </summary>
        /// <param name="data"></param>
        private void EntityStop(CPacketRecv data)
        {
            int nLen = 0;
            data.Pop(out nLen);
            byte[] arr = null;
            data.ReadByteBuffer(out arr, nLen);
            Entity_MoveStop_SC stop = Entity_MoveStop_SC.Parser.ParseFrom(arr);

            IEntity entity = GHelp.GetEntityByUID(Api.GuidCInt(stop.GameObjectId));
            if (entity != null)
            {
                // Ends the controller's movement for this UID and then fires the same
                // WD_NPC_TRANS_SUCCESS event that EntityTelesport uses.
                GlobalGame.Instance.MoveController.MoveEnd(entity.GetUID());
                GHelp.FireExecute((UInt16)WD_EVENT_ID.WD_NPC_TRANS_SUCCESS, (byte)EM_TO_LUA_EVENT.EMEVENTTOLUA_ISCENE_NPC, 0, (object)entity.GetUID());

            }

        }
        #endregion


        #region 实体属性(协议相关方法)
        private void AddBuff(CPacketRecv data)
        {
            int nLen = 0;
            data.Pop(out nLen);
            byte[] arr = null;
            data.ReadByteBuffer(out arr, nLen);
            Entity_AddBuff_SC syncmove = Entity_AddBuff_SC.Parser.ParseFrom(arr);
            // This is a direct cast, so a found entity that is not an ICreature throws
            // InvalidCastException; a missing entity gives null and the buff is dropped. The whole
            // parsed message goes to the buff part.
            ICreature pCreature = (ICreature)GHelp.GetEntityByUID(Api.GuidCInt(syncmove.Playerguid));
            if (pCreature != null)
            {
                IEntityPart pPartBase = pCreature.GetEntityPart((uint)CommonEntityPart.BuffPart);
                if (pPartBase != null)
                {
                    (pPartBase as IBuffPart).OnAddBuff(syncmove);
                }
            }

            return;
        }

        private void CancelBuff(CPacketRecv data)
        {
            int nLen = 0;
            data.Pop(out nLen);
            byte[] arr = null;
            data.ReadByteBuffer(out arr, nLen);
            Entity_CancelBuff_SC syncmove = Entity_CancelBuff_SC.Parser.ParseFrom(arr);
            // Same lookup as AddBuff; removal is delegated to the buff part with the full message.
            ICreature pCreature = (ICreature)GHelp.GetEntityByUID(Api.GuidCInt(syncmove.Playerguid));
            if (pCreature != null)
            {
                IEntityPart pPartBase = pCreature.GetEntityPart((uint)CommonEntityPart.BuffPart);
                if (pPartBase != null)
                {
                    (pPartBase as IBuffPart).OnRemoveBuff(syncmove);
                }
            }

            return;
        }

        /// <summary>
        /// 同步实体属性
        /// </summary>
        /// <param name="data"></param>
        private void EntitySyncProp(CPacketRecv data)
        {
            int nLen = 0;
            data.Pop(out nLen);
            byte[] arr = null;
            data.ReadByteBuffer(out arr, nLen);
            Entity_SyncProp_SC syncprop = Entity_SyncProp_SC.Parser.ParseFrom(arr);
            IEntity entity = GHelp.GetEntityByUID(Api.GuidCInt(syncprop.Playerguid));
            if (entity != null)
            {
                foreach (ProItem item in syncprop.Items)
                {
                    // 血量判断 减少是显示受击特效
                    if (item.PropType == game.common.eEntityProp.EEntityCurHp)
                    {
                        // The old HP must be read before SetStrProp below overwrites it. Example:
                        // stored 100 and new "80" plays "beaten"; new "120" or "100" does not.
                        // int.Parse throws on a non-integer value, ending the loop for the
                        // remaining items.
                        int curNumProp = entity.GetNumProp((uint)item.PropType);
                        if (curNumProp > int.Parse(item.PropValue))
                        {
                            IEffectViewManager effectViewMgr = GHelp.GetEffectViewManager();
                            if (effectViewMgr != null)
                            {
                                // A view ID of 0 means there is no view to animate, so the hit
                                // animation is skipped.
                                if (entity.GetEntityViewID() != 0)
                                {
                                    PlayAnimationContext pContext = GHelp.GetObjectItem<PlayAnimationContext>();
                                    pContext.name = "beaten";
                                    GHelp.sendEntityCommand(entity.GetEntityViewID(), (int)game_entity_command_id.cmd_animation_play, 0, "", pContext);
                                }
                            }
                        }
                    }

                    // Each item is stored as a string, and OnSync runs right after so it reads the
                    // value just set.
                    entity.SetStrProp((uint)item.PropType, item.PropValue);
                    OnSync(entity, item.PropType);
                }
            }
        }
        /// <summary>
        /// Reacts to one property that has already been stored on the entity. Properties without a
        /// case here produce no reaction.
        /// </summary>
        private void OnSync(IEntity entity, game.common.eEntityProp prop)
        {
            switch (prop)
            {
                case eEntityProp.EEntityCurHp:
                case eEntityProp.EEP_magicpoints:
                case eEntityProp.EEntityAttack:
                    {
                        // HP, magic points and attack all fire the same WD_ENTITY_PROP_SYNC event.
                        // It uses the entity's event source type and the serial number taken from
                        // its UID, with no payload.
                        byte SourceTyp = entity.GetEventSourceType();
                        GHelp.GetEventEngine().FireExecute((UInt16)WD_EVENT_ID.WD_ENTITY_PROP_SYNC, SourceTyp, UID_DATA.ANALYZEUID_SERIALNO(entity.GetUID()), (object)null);
                    }
                    break;
                case eEntityProp.EEntityAngle:
                    uint nEntityId = entity.GetEntityViewID();
                    // Current and target angle are both the stored angle, so the view snaps to it
                    // over a time count of 1.
                    var Anglecmd = new cmd_RotateAngle() { Angle = (int)entity.GetNumProp((int)eEntityProp.EEntityAngle), targetAngle =  (int)entity.GetNumProp((int)eEntityProp.EEntityAngle), timeCount = 1f };
                    GHelp.sendEntityCommand(nEntityId, (int)game_entity_command_id.cmd_creature_setEuler, 0, "", Anglecmd);
                    break;
                case eEntityProp.EEntityMoveSpeed:
                    // The thrust value is GetMoveSpeed() after the new speed has been stored.
                    var speedcmd = new cmd_SetThrust() { ThrustValue = entity.GetMoveSpeed() };
                    GHelp.sendEntityCommand(entity.GetEntityViewID(), (int)game_entity_command_id.cmd_creature_setthrust, 0, "", speedcmd);
                    break;
                case eEntityProp.EEP_herosoul:
                    //战神威慑值;
                    break;
                case eEntityProp.EEP_shengming_value:
                    //身体状态;
                    break;
                case eEntityProp.EEP_jiefang_value:
                    //被捕状态;
                    break;
            }


        }
        #endregion

        #region  实体死亡控制 

        /// <summary>
        /// 实体死亡
        /// </summary>
        /// <param name="data"></param>
        private void OnDie(CPacketRecv data)
        {
            int nLen = 0;
            data.Pop(out nLen);
            byte[] arr = null;
            data.ReadByteBuffer(out arr, nLen);  //使用包的情况下不要直接读封包不然封包读取位置会错误
            Entity_Die_SC die = Entity_Die_SC.Parser.ParseFrom(arr);

            // The guid is recorded before the lookup, so a death for an entity not present locally
            // still suppresses the next destroy of that guid.
            for (int i = 0; i < die.DeathGuids.Count; i++)
            {
                //同步客户端死亡数据
                m_dieGuids.Add(die.DeathGuids[i]);
                IEntity entity = GHelp.GetEntityByUID(Api.GuidCInt(die.DeathGuids[i]));
                if (entity != null)
                {
                    ICreature pCreature = entity as ICreature;
                    if (pCreature != null)
                    {
                        IEntityPart pPartBase = (entity as ICreature).GetEntityPart((uint)CommonEntityPart.StatePart);
                        if (pPartBase != null)
                        {
                            // The state part receives the whole death message, including every
                            // guid in it, once for each dead creature.
                            pPartBase.OnDie(die);
                        }
                    }
                }
            }
        }
        #endregion
        #region MessageBox
        /// <summary>
        /// 服务器通知弹出消息框
        /// </summary>
        /// <param name="data"></param>
        private void MessageBoxSend(CPacketRecv data)
        {
            int nLen = 0;
            data.Pop(out nLen);
            byte[] arr = null;
            data.ReadByteBuffer(out arr, nLen);  //使用包的情况下不要直接读封包不然封包读取位置会错误
            Expend_SC sc = Expend_SC.Parser.ParseFrom(arr);
            int isSuccess = sc.IsSuccess ? 1 : 0;
            // A Lua-style call string is built and run through ItemClick. Example: module 3,
            // action 5, success true gives "CommonMsgBox(3,5,1)".
            string cmd = string.Format("CommonMsgBox({0},{1},{2})", sc.MsgBoxModule, sc.MsgBoxAction , isSuccess);
            GHelp.ItemClick(cmd);
            
        }
        #endregion
    }
}
