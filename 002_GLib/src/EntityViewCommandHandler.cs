/*
 * Routes view commands from the logic side to entity views by event ID, applying movement,
 * animation, lighting, titles, chat bubbles, skins, mounting and camera setup. Each event is
 * registered twice: with the base class for its handler and payload cache, and in
 * commandExtraInfos for how it is held while the entity's model is still loading. onCommand finds
 * the entity by view ID and lets position sync and move-to through early. Every other command
 * either runs its handler at once or is parked on the entity, either queued in full or in a slot
 * that keeps only the latest command per hash key. Parked commands come back through
 * DisposeDelayCommand, which runs them and returns the command objects and payloads to their
 * pools.
 */
using System.Collections.Generic;
using GLib;
using GLib.Render;
using GLib.Common;
using UnityEngine;
using System;
using Cinemachine;

/// <summary>
/// Builds on CommandHandlerBase's commandHandlers table and its RegHandler and
/// RecycleObjectToCaches. Every handler shares the CommandHandler signature, so onCommand and
/// ExecuteCMD can call any of them through one cast.
/// </summary>
public class EntityViewCommandHandler : CommandHandlerBase<EntityViewCommandHandler>
{
    /// <summary>
    /// Per-event settings that decide how a command is held while its entity has no model. The
    /// default value (both flags false, no hash handler) means the command is queued in full and
    /// replayed later.
    /// </summary>
    public struct CommandExtraInfo
    {
        public bool onlyCacheLastCommand;    // 缓存不完整的Model时，是否需要只保留(更新)最后一个消息。
        public bool isHeadInfoCommand;
        /// <summary>
        /// When set, computes the key CacheLastOneCMD matches on. When null, the event ID is the
        /// key, which gives one slot per event per entity.
        /// </summary>
        public CommandHashCodeHandler hashHandler;
    }
    /// <summary>
    /// Keyed by event ID and filled only by the two RegHandler overloads below. onCommand rejects
    /// any event that has no entry here, even if the base class holds a handler for it.
    /// </summary>
    public Dictionary<ushort, CommandExtraInfo> commandExtraInfos;
    private const float ZOOM_IN_MULTIPLE = 10000;
    /// <summary>
    /// id is the view ID and ptrParam the payload. Neither onCommand nor ExecuteCMD looks at the
    /// bool a handler returns.
    /// </summary>
    public delegate bool CommandHandler(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam);
    /// <summary>
    /// Maps a command to the integer key used to find its slot in the entity's last-only cache.
    /// </summary>
    public delegate int CommandHashCodeHandler(int cmdID, int nParam, string strParam, object ptrParam);

    /// <summary>
    /// The dictionary must exist before Start registers anything. Unity calls Awake before Start,
    /// so that order holds.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        commandExtraInfos = new Dictionary<ushort, CommandExtraInfo>();
    }

    public void Start()
    {
        // Sets the pool's maximum amount for the EntityViewCommand wrappers that hold commands
        // parked on entities whose models are loading.
        GSpawnPool.Instance.SetObjectItemMaxAmount<EntityViewCommand>(20);
        // The two registration groups use distinct event IDs. A repeated ID would only log an
        // error in RegHandler and keep the first extra info.
        RegModelCMD();
        RegOnlyCacheLastCMD();
    }

    private void RegModelCMD()
    {
        // Shared by the NPC symbol, title, chat and top-info commands: queued in full while the
        // model loads, so each one is replayed later rather than collapsed.
        CommandExtraInfo entityviewExtraInfo = new CommandExtraInfo
        {
            isHeadInfoCommand = true,
            onlyCacheLastCommand = false,
        };
        // Registrations without an extra-info argument get default(CommandExtraInfo), so they are
        // also queued in full while the model loads. The trailing number is passed to the base
        // class as nMaxObjectCacheAmount.
        RegHandler((ushort)EntityLogicDef.ENTITY_TOVIEW_MOVE_POS, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_MovePos));
        RegHandler((ushort)EntityLogicDef.ENTITY_MOVE_END, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_MoveEnd));
        // Sync-pos and move-to are also caught by checkSpecialCmd, which applies them directly
        // when the model is not loaded, so they never reach the parking code.
        RegHandler<cmd_creature_rigidbody_sync>((ushort)EntityLogicDef.ENTITY_TOVIEW_SYNC_POS, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_PositionSync), 2);
        RegHandler<cmd_creature_MoveTo>((ushort)EntityLogicDef.ENTITY_TOVIEW_MOVETO, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_MoveTo), 2);
        RegHandler<cmd_creature_Visible>((ushort)EntityLogicDef.ENTITY_TOVIEW_VISABLE, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_Visible), 2);
        RegHandler<cmd_creature_game>((ushort)EntityLogicDef.ENEITY_GAME, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_GetGameObject), 2);
        RegHandler<cmd_EntityView>((ushort)EntityLogicDef.ENTITY_TOVIEW_SHOWNPCSYMBOL, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_ShowNPCSymbol), 0, entityviewExtraInfo);
        RegHandler<cmd_EntityView>((ushort)EntityLogicDef.ENTITY_TOVIEW_HIDENPCSYMBOL, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_HideNPCSymbol), 0, entityviewExtraInfo);
        RegHandler((ushort)EntityLogicDef.ENTITY_TOVIEW_TITLEPART_FORMAT, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_SetTitleFormat), 0, entityviewExtraInfo);
        RegHandler((ushort)EntityLogicDef.ENTITY_TOVIEW_TITLEPART_FORMAT_LIST, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_SetTitleFormatList), 0, entityviewExtraInfo);
        RegHandler((ushort)EntityLogicDef.ENTITY_TOVIEW_TITLEPART_VISIABLE, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_SetTitleVisiable), 0, entityviewExtraInfo);
        RegHandler<cmd_creature_mainsystem_currency>((ushort)EntityLogicDef.ENTITY_TWEENPLAYER_STOP, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_TweenPlayer_Stop), 2);
        RegHandler<cmd_entity_TitleChatText>((ushort)EntityLogicDef.ENTITY_TOVIEW_SHOW_CHAT, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_ShowChat), 0, entityviewExtraInfo);
        RegHandler<cmd_EntityView>((ushort)EntityLogicDef.ENTITY_TOVIEW_HIDE_CHAT, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_HideChat), 0, entityviewExtraInfo);
        RegHandler<ChangePartContextEx>((ushort)EntityLogicDef.ENTITY_TOVIEW_CHANGE_SKIN, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommond_ChangeSkin));
        RegHandler<cmd_EntityView>((ushort)EntityLogicDef.ENTITY_TOVIEW_REMOVE_LIGHTING, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_RemoveLighting), 2);
        RegHandler<cmd_EntityView>((ushort)EntityLogicDef.ENTITY_TOVIEW_ENTITY_DEAD, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommond_EntityDead), 2);
        RegHandler<EnterTankContext>((ushort)EntityLogicDef.ENTITY_TOVIEW_ENTER_TANK, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommond_EnterTank), 2);
        RegHandler<cmd_entity_TopInfoChange>((ushort)EntityLogicDef.ENTITY_TOPINFO_CHANGE, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_TopInfoChange), 0, entityviewExtraInfo);
        RegHandler<cmd_RotateAngle>((ushort)EntityLogicDef.ENTITY_ROTATION, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommond_EntityRotation), 2);
        RegHandler<cmd_RotateAngle>((ushort)EntityLogicDef.ENTITY_ROTATION_BY_ONE, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommond_EntityRotationByOne), 2);
        RegHandler<cmd_creature_turn_to_direction>((ushort)EntityLogicDef.ENTITY_TOVIEW_TURN_TO_DIRECTION, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_TurnToDirection), 2);
        RegHandler<cmd_EntityView>((ushort)EntityLogicDef.ENTITY_SET_CAMERA_FOLLOW, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_SetCameraFollow), 2);
        RegHandler<cmd_Stevedorings_install>((ushort)EntityLogicDef.ENTITY_STEVEDOINGS_INSTALL, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_Stevedorings_install));
        RegHandler<cmd_Stevedorings_remove>((ushort)EntityLogicDef.ENTITY_STEVEDOINGS_REMOVE, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_Stevedorings_remove));
    }

    private void RegOnlyCacheLastCMD()
    {
        // Last-only with no hash handler, so the entity keeps one pending command per event ID.
        CommandExtraInfo onlyCacheLastExtraInfo = new CommandExtraInfo
        {
            isHeadInfoCommand = false,
            onlyCacheLastCommand = true,
        };

        // Last-only with GetLightEffectCMDHashCode as the key function, so the key ignores the
        // event ID and the payload.
        CommandExtraInfo onlyCacheLastCmdExtraInfo = new CommandExtraInfo
        {
            isHeadInfoCommand = false,
            onlyCacheLastCommand = true,
            hashHandler = GetLightEffectCMDHashCode
        };

        // Every add-lighting command gets hash 0 here. Each new one on a loading entity overwrites
        // the slot found for that key, and the earlier payload is recycled.
        RegHandler<SkillEffectContext>((ushort)EntityLogicDef.ENTITY_TOVIEW_ADD_LIGHTING, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_AddLighting), 2, onlyCacheLastCmdExtraInfo);
        // Keyed by event ID, so if three animation requests arrive before the model loads, the
        // second and third each overwrite the slot and only the third plays once the model is
        // ready.
        RegHandler<PlayAnimationContext >((ushort)EntityLogicDef.ENTITY_TOVIEW_PLAY_ANIMATION, (byte)(SrcType.SRC_FRONTEND), new CommandHandler(this.onCommand_PlayAnimation), 2, onlyCacheLastExtraInfo);
    }

    /// <summary>
    /// Returns 0 whatever the command and payload, so all commands using this handler share one
    /// key.
    /// </summary>
    public int GetLightEffectCMDHashCode(int cmdID, int nParam, string strParam, object ptrParam)
    {
        return 0;
    }

    /// <summary>
    /// The base registration runs first; the extra info is recorded after it.
    /// </summary>
    public void RegHandler(ushort wEventID, byte bSrcType, System.Delegate handler, int nMaxObjectCacheAmount = 0, CommandExtraInfo extraInfo = default(CommandExtraInfo))
    {
        base.RegHandler(wEventID, bSrcType, handler, nMaxObjectCacheAmount);
        // A duplicate event ID logs an error and leaves the first extra info in place, but the
        // base registration above has already run again for it.
        if (commandExtraInfos.ContainsKey(wEventID))
        {
            GLib.TRACE.ErrorLn("commandExtraInfos add failed! already exists. wEventID = " + wEventID);
            return;
        }
        commandExtraInfos.Add(wEventID, extraInfo);
    }

    /// <summary>
    /// Same as the overload above, but passes TItem to the base class as the payload type for that
    /// event's object cache.
    /// </summary>
    public void RegHandler<TItem>(ushort wEventID, byte bSrcType, System.Delegate handler, int nMaxObjectCacheAmount = 0, CommandExtraInfo extraInfo = default(CommandExtraInfo)) where TItem : cmd_Base
    {
        base.RegHandler<TItem>(wEventID, bSrcType, handler, nMaxObjectCacheAmount);
        if (commandExtraInfos.ContainsKey(wEventID))
        {
            GLib.TRACE.ErrorLn("commandExtraInfos add failed! already exists. wEventID = " + wEventID);
            return;
        }
        commandExtraInfos.Add(wEventID, extraInfo);
    }

    /// <summary>
    /// Returns true when the command was applied or consumed by checkSpecialCmd. Returns false when
    /// the event is unregistered, the entity is unknown, or the command was parked until the model
    /// loads.
    /// </summary>
    public override bool onCommand(ushort wEventID, cmd_Base info)
    {
        // Every payload routed here must derive from cmd_EntityView; the explicit cast throws for
        // any other type.
        cmd_EntityView data = (cmd_EntityView)info;
        uint id = data.nViewID;
        int nParam = data.nParam;
        string strParam = data.strParam;
        if (!commandExtraInfos.TryGetValue(wEventID, out CommandExtraInfo extraInfo))
        {
            TRACE.TraceLn("commandExtraInfos not reg:" + (EntityLogicDef)wEventID);
            return false;
        }

        // Lookup is by the view ID carried in the payload. A missing entity drops the command
        // without parking it.
        EntityView entity = EntityFactory.Instance.getEntityViewByID(id);
        if (entity == null)
        {
            return false;
        }

        // A false result means checkSpecialCmd has already applied the command to a model-less
        // entity, so this counts as handled.
        if (!checkSpecialCmd(entity, wEventID, id, nParam, data))
        {
            return true;
        }

        // Past this point the model is absent only for commands checkSpecialCmd left alone, and
        // these are held for later.
        if (!entity.IsModleLoad)
        {
            if (extraInfo.onlyCacheLastCommand)
            {
                // Keeps only the latest command for its hash key instead of growing the entity's
                // queue.
                CacheLastOneCMD(entity, wEventID, nParam, strParam, data, extraInfo.hashHandler);
            }
            else
            {
                // A pooled wrapper keeps references to the fields and payload, so the payload must
                // not be recycled until the command is disposed.
                EntityViewCommand cmd = GSpawnPool.Instance.GetObjectItem<EntityViewCommand>();
                cmd.Set(wEventID, nParam, strParam, data);
                entity.AddModelCMD(cmd);
            }
            // False marks the command as deferred rather than executed.
            return false;
        }

        ((CommandHandler)(this.commandHandlers[wEventID].Handler))(entity, id, wEventID, nParam, strParam, data);
        // Reports success whatever the handler returned.
        return true;
    }

    /// <summary>
    /// Finds the entity's slot for the command's hash key, overwriting it if present and creating
    /// it if not. Each entity ends up with at most one pending command per key.
    /// </summary>
    public void CacheLastOneCMD(EntityView ev, ushort wEventID, int nParam, string strParam, object evInfo, CommandHashCodeHandler HashCal)
    {
        // Without a hash function the event ID is the key, e.g. play-animation's own ID.
        int hashcode = wEventID;
        if(HashCal != null)
            hashcode = HashCal(wEventID, nParam, strParam, evInfo);
        // -1 means the entity has no pending command under this key yet.
        int index = ev.GetCachedLastCMDIndexbyHashCode(hashcode);
        if (index != -1)
        {
            EntityViewCommandEx cachedLastCMD = ev.GetModelCacheLastCMD(index);
            EntityViewCommand cachedCMD = cachedLastCMD.CMD;
            // The payload of the command being replaced goes back to its cache under the incoming
            // event ID before the wrapper is reused, so only the new payload stays referenced.
            if (cachedCMD.ptrParam is cmd_Base)
            {
                RecycleObjectToCaches(wEventID, (cmd_Base)cachedCMD.ptrParam);
            }

            // Reuses the existing wrapper in place; its hashCode is unchanged because the key
            // matched.
            cachedCMD.Set(wEventID, nParam, strParam, evInfo);
        }
        else
        {
            // A new slot needs two pooled objects: the command itself and the Ex wrapper that
            // carries its hash key.
            EntityViewCommand cmd = GSpawnPool.Instance.GetObjectItem<EntityViewCommand>();
            cmd.Set(wEventID, nParam, strParam, evInfo);

            EntityViewCommandEx exCmd = GSpawnPool.Instance.GetObjectItem<EntityViewCommandEx>();
            exCmd.CMD = cmd;
            exCmd.hashCode = hashcode;
            ev.AddModelCacheLastCMD(exCmd);
        }
    }

    /// <summary>
    /// Returns false only when the model is not loaded and the command is sync-pos or move-to,
    /// after applying it directly. All other cases return true and continue in onCommand.
    /// </summary>
    private bool checkSpecialCmd(EntityView ev, int cmd_id, uint id, int nParam, object ptrParam)
    {
        if (!ev.IsModleLoad)
        {
            // Records parent, position and the not-grounded state on the view and forwards the
            // payload to entry_syncEntry, so the view's state follows the logic even with no model
            // to move.
            if (cmd_id == (int)EntityLogicDef.ENTITY_TOVIEW_SYNC_POS)
            {
                cmd_creature_rigidbody_sync data = (cmd_creature_rigidbody_sync)ptrParam;
                ev.Parent = data.nParent;
                ev.Position = new Vector3(data.fPosition_x, data.fPosition_y, data.fPosition_z);
                ev.bNotGround = data.bNotGround;
                EntityFactory.Instance.entry_syncEntry(id, (cmd_creature_rigidbody_sync)ptrParam);
                return false;
            }
            if (cmd_id == (int)EntityLogicDef.ENTITY_TOVIEW_MOVETO)
            {
                cmd_creature_MoveTo data = (cmd_creature_MoveTo)ptrParam;
                // Move-to goes to the view's move part, which does not depend on the model.
                ev.movePart.MoveTo(data);
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Finishes one parked command. It runs against the entity unless needExecute is false, then it
    /// is recycled. Running must come first because recycling hands the payload back to its cache.
    /// </summary>
    public void DisposeDelayCommand(EntityView ev, EntityViewCommand command, bool needExecute = true)
    {
        if (needExecute)
        {
            ExecuteCMD(ev, command);
        }

        RecycleCMD(command);
    }

    /// <summary>
    /// For last-only slots: the inner command is run and recycled, then the Ex wrapper itself goes
    /// back to the pool.
    /// </summary>
    public void DisposeDelayCommand(EntityView ev, EntityViewCommandEx commandEx, bool needExecute = true)
    {
        EntityViewCommand command = commandEx.CMD;
        DisposeDelayCommand(ev, command, needExecute);

        GSpawnPool.Instance.RecycleObjectItemToCaches(commandEx);
    }

    /// <summary>
    /// Looks up the handler by the stored cmdID and takes the view ID from the entity, because the
    /// wrapper stores only cmdID, nParam, strParam and ptrParam.
    /// </summary>
    private void ExecuteCMD(EntityView ev, EntityViewCommand command)
    {
        ushort cmdID = command.cmdID;
        ((CommandHandler)(this.commandHandlers[cmdID].Handler))(ev, ev.ID, cmdID, command.nParam, command.strParam, command.ptrParam);
    }

    private void RecycleCMD(EntityViewCommand command)
    {
        ushort cmdID = command.cmdID;
        // Only cmd_Base payloads have a per-event cache to return to; other objects are just
        // dropped with the wrapper.
        if (command.ptrParam is cmd_Base)
        {
            RecycleObjectToCaches(cmdID, (cmd_Base)command.ptrParam);
        }

        GSpawnPool.Instance.RecycleObjectItemToCaches(command);
    }

    /// <summary>
    /// Writes the synced position to the view, then moves the physical object. A rider's position
    /// goes to its tank's controller, an entity with no controller has its transform set directly.
    /// </summary>
    private bool onCommand_PositionSync(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        cmd_creature_rigidbody_sync data = (cmd_creature_rigidbody_sync)ptrParam;
        entity.Position = new UnityEngine.Vector3(data.fPosition_x, data.fPosition_y, data.fPosition_z);
        CreatureController controller = entity.creature.controller;
        if (controller != null)
        {
            // While riding, the entity's own controller is bypassed. The tank is looked up through
            // m_TankCreatureID and positioned instead.
            if (entity.creature.stateMachine.GetState() == EntityState.Rider)
            {
                Creature Tank = CreatureFactory.Instance.GetCreature(controller.m_TankCreatureID);
                controller = Tank.controller;

                controller.SetPosition(entity.Position, data.bNotGround);
                return true;
            }
            controller.SetPosition(entity.Position, data.bNotGround);
        }
        else
        {
            // No controller means there is no grounding logic, so bNotGround is not used on this
            // path.
            entity.creature.transform.SetPosition(entity.Position);
        }
        return true;
    }

    /// <summary>
    /// Returns false when the payload is null or there is no controller.
    /// </summary>
    private bool onCommand_MovePos(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        cmd_MovePos data = (cmd_MovePos)ptrParam;
        if (data == null)
        {
            TRACE.ErrorLn("onCommand_MovePos failed! data == null.");
            return false;
        }
        // A non-empty path snaps the view to its first point before the controller starts moving.
        if ((null != data.listPath) && (data.listPath.Count > 0))
        {
            entity.SetPosition(data.listPath[0].x, data.listPath[0].y, data.listPath[0].z);
        }
        CreatureController controller = entity.creature.controller;
        if (controller == null)
            return false;
        // Under a parent, only the Rider state moves anything: the entity's own path is cleared
        // and the move goes to the tank. With a parent in any other state nothing moves, yet the
        // method still returns true.
        if (controller.m_Parent != null)
        {
            if (entity.creature.stateMachine.GetState() == EntityState.Rider)
            {
                controller.ClearPath();
                Creature Tank = CreatureFactory.Instance.GetCreature(controller.m_TankCreatureID);
                controller = Tank.controller;
                controller.MoveTo(data);
                return true;
            }
        }
        else
            controller.MoveTo(data);
        return true;
    }

    /// <summary>
    /// Returns true only in the rider case. Ending the move on the entity's own controller, or
    /// doing nothing under a non-rider parent, both give false. The controller is assumed non-null.
    /// </summary>
    private bool onCommand_MoveEnd(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        CreatureController controller = entity.creature.controller;
        if (controller.m_Parent != null)
        {
            if (entity.creature.stateMachine.GetState() == EntityState.Rider)
            {
                Creature Tank = CreatureFactory.Instance.GetCreature(controller.m_TankCreatureID);
                controller = Tank.controller;
                controller.MoveEnd();
                return true;
            }
        }
        else
        {
            controller.MoveEnd();
        }
        
        return false;
    }

    /// <summary>
    /// Same routing as onCommand_MovePos without the snap to the first path point: riders clear
    /// their own path and move their tank, and parented non-riders are left alone.
    /// </summary>
    private bool onCommand_MoveTo(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        cmd_creature_MoveTo data = (cmd_creature_MoveTo)ptrParam;
        CreatureController controller = entity.creature.controller;
        if (controller.m_Parent != null)
        {
            if (entity.creature.stateMachine.GetState() == EntityState.Rider)
            {
                controller.ClearPath();
                Creature Tank = CreatureFactory.Instance.GetCreature(controller.m_TankCreatureID);
                controller = Tank.controller;
                controller.MoveTo(data);

                return true;
            }

        }
        else
        {
            controller.MoveTo(data);
        }

        return true;
    }

    private bool onCommand_Visible(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        // The visibility flag from the payload goes straight to the creature.
        cmd_creature_Visible data = (cmd_creature_Visible)ptrParam;
        entity.creature.SetVisable(data.bVisable);
        return true;
    }

    private bool onCommand_TweenPlayer_Stop(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        // Returns false when the creature has no TweenPlayer, so there is nothing to stop.
        TweenPlayer tweenPlayer= entity.creature.GetComponent<TweenPlayer>();
        if (tweenPlayer == null)
        {
            return false;
        }
        tweenPlayer.Stop();
        return true;
    }

    private bool onCommand_GetGameObject(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        // Fills the request payload with this entity's ID and root GameObject, then fires it
        // through the event engine so listeners of that event receive the filled payload.
        cmd_creature_game data = (cmd_creature_game)ptrParam;
        data.EntityId = (int)entity.ID;
        data.obj = entity.gameObject;
        GlobalGame.Instance.EventEngine.FireExecute(17008, 0x02, 0, data);
        return true;
    }

    private bool onCommand_PlayAnimation(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        // A null or wrong-typed payload is logged and rejected.
        PlayAnimationContext playAnimationContext = ptrParam as PlayAnimationContext;
        if (playAnimationContext == null)
        {
            TRACE.ErrorLn("onCommand_PlayAnimation faild! context == null");
            return false;
        }

        // An empty animation name plays nothing. For any entity other than the hero with bhide
        // set, it only clears the Hide flag, and it returns false either way.
        if (playAnimationContext.name.Length == 0)
        {
            if (id != DataProvider.Instance.HeroViewID)
            {
                if (playAnimationContext.bhide)
                {
                    EntityFactory.Instance.removeFlag(id, (uint)(EntityViewFlag.Hide));
                    EntityView entityView = EntityFactory.Instance.getEntityViewByID(id);
                }
            }
            return false;
        }

        CreatureStateMachine sm = entity.creature.stateMachine;
        if (sm == null)
        {
            TRACE.ErrorLn("onCommand_PlayAnimation faild! sm == null");
            return false;
        }

        // Hide, robot and robot-part values travel to the state machine as named arguments
        // alongside the animation name.
        EntityStateArgs args = new EntityStateArgs();
        args.Set("HideRole", playAnimationContext.bhide);
        args.Set("IsRobot", playAnimationContext.isRobot);
        args.Set("RobotPartUID", playAnimationContext.nRobotPartUID);
        // ActionJump is set to the same name before PlayAnim is called.
        sm.ActionJump = playAnimationContext.name;
        // A zero transition duration leaves the key out, so the state machine's own default
        // applies.
        if ((0 != playAnimationContext.transitionDuration))
        {
            args.Set("AnimTransitionDuration", playAnimationContext.transitionDuration);
        }
        sm.PlayAnim(playAnimationContext.name, args);
        return true;
    }

    private bool onCommand_SetTitleFormat(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        // Uses the display info found by view ID, not the entity passed in; returns false when
        // none exists.
        CreatureDisplayInfo displayInfo = DisplayInfoManager.Instance.GetDisplayInfo(id);
        if (displayInfo == null) { return false; }

        cmd_titlepart param = ptrParam as cmd_titlepart;
        displayInfo.SetTitle(param.index, param.titleInfo);
        return true;
    }
    private bool onCommand_SetTitleFormatList(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        CreatureDisplayInfo displayInfo = DisplayInfoManager.Instance.GetDisplayInfo(id);
        if (displayInfo == null) { return false; }

        // Replaces all titles and their visibility at once from the two lists in the payload.
        cmd_titlepartlist param = ptrParam as cmd_titlepartlist;
        displayInfo.SetTitles(param.titleInfos, param.visiables);
        return true;
    }
    private bool onCommand_SetTitleVisiable(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        // Returns true even when the entity has no display info and nothing was changed.
        cmd_titlepart_visiable param = (cmd_titlepart_visiable)ptrParam;
        CreatureDisplayInfo displayInfo = DisplayInfoManager.Instance.GetDisplayInfo(id);
        if (displayInfo != null)
        {
            displayInfo.SetTitleVisable(param.index, param.visiable);
        }
        return true;
    }
    private bool onCommand_ShowNPCSymbol(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        // strParam carries the symbol to show; no payload fields are read.
        CreatureDisplayInfo creatureInfo = DisplayInfoManager.Instance.GetDisplayInfo(id);
        if (creatureInfo != null)
        {
            creatureInfo.ShowSymbolView(strParam);
        }
        return true;
    }
    private bool onCommand_HideNPCSymbol(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        // Hides the symbol when display info exists; returns true either way.
        CreatureDisplayInfo creatureInfo = DisplayInfoManager.Instance.GetDisplayInfo(id);
        if (creatureInfo != null)
        {
            creatureInfo.HideSymbolView();
        }
        return true;
    }

    //头顶创建聊天框
    private bool onCommand_ShowChat(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        // A missing payload is traced with nParam and rejected before any lookup.
        if (ptrParam == null)
        {
            TRACE.TraceLn(string.Format("==================onCommand_ShowChat=================== : {0}", nParam));
            return false;
        }
        CreatureDisplayInfo creatureInfo = DisplayInfoManager.Instance.GetDisplayInfo(id);
        if (creatureInfo == null) { return false; }

        // The payload must be a chat-text command; text, display time, callback name and
        // multi-display flag are passed on unchanged.
        cmd_entity_TitleChatText chatInfo = ptrParam as cmd_entity_TitleChatText;
        if (chatInfo == null) { return false; }

        creatureInfo.ShowGridChatView(chatInfo.strText, chatInfo.nTime, chatInfo.strFunc, chatInfo.bMultyDiaplay);
        return true;
    }

    //隐藏聊天框
    private bool onCommand_HideChat(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        // Returns false only when the entity has no display info.
        CreatureDisplayInfo creatureInfo = DisplayInfoManager.Instance.GetDisplayInfo(id);
        if (creatureInfo == null) { return false; }
        creatureInfo.HideChat();
        return true;
    }

    /// <summary>
    /// nParam is the lighting ID, and this entity is always the source. Without a skill context
    /// only the source fields and speed 1 are set.
    /// </summary>
    private bool onCommand_AddLighting(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        SkillEffectContext effectContext = ptrParam as SkillEffectContext;
        LightingEffectManager lightingManager = entity.creature.effectManager;
        if (lightingManager != null)
        {
            // 获得创建光效的释放者的模型
            LightEffectParam lightingParam = new LightEffectParam();
            lightingParam.nSrcEntityID = id;
            lightingParam.srcObject = entity.creature.gameObject;
            lightingParam.speed = 1.0f;

            if (effectContext != null)
            {
                // A source in the context that differs from this view is only logged; the lighting
                // is still added on this entity. A source of 0 is not compared.
                if (id != effectContext.src && effectContext.src != 0)
                {
                    TRACE.ErrorLn(StringEx.Format("onCommand_AddLighting ViewID({0}) != effectContext.src({1})", id.ToString(), effectContext.src));
                }
                lightingParam.nFeedbackID = (int)effectContext.feedbackID;

                lightingParam.sourcePos = effectContext.ptCenter;
                lightingParam.coordSpace = effectContext.coordSpace;
                lightingParam.nTargetEntityID = (int)effectContext.target;
                // The target GameObject is resolved only for a non-zero target; the target
                // position is copied in every case.
                if (effectContext.target != 0)
                {
                    lightingParam.targetObject = EntityFactory.Instance.getEntityGameObjectByID(effectContext.target);
                }
                lightingParam.targetPos = effectContext.ptTarget;
            }
            lightingManager.AddLighting(nParam, lightingParam);
        }
        return true;
    }

    /// <summary>
    /// nParam is the lighting ID to remove. Without a skill context the feedback ID passed is 0.
    /// </summary>
    private bool onCommand_RemoveLighting(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        int lightingid = nParam;
        LightingEffectManager lightingManager = entity.creature.effectManager;
        if (lightingManager != null)
        {
            SkillEffectContext effectContext = ptrParam as SkillEffectContext;
            int feedbackid = 0;
            if (effectContext != null)
            {
                feedbackid = (int)effectContext.feedbackID;
            }
            lightingManager.RemoveLighting(lightingid, feedbackid);
        }
        return true;
    }

    private bool onCommond_ChangeSkin(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        ChangePartContextEx context = ptrParam as ChangePartContextEx;
        SkinCtrl skinCtrl = entity.creature.skinCtrl;

        // A skeleton change replaces the base model; every other part ID goes through
        // ChangeExtraPart.
        if (context.partID == EntityParts.Skeleton)
        {
            skinCtrl.ChangeSkeleton(context);
        }
        else
        {
            skinCtrl.ChangeExtraPart(context);
        }
        return true;
    }

    private bool onCommond_EntityDead(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        // Rejects the command if the view ID is no longer registered, even though an entity was
        // passed in.
        EntityView curEntity = EntityFactory.Instance.getEntityViewByID(id);
        if (curEntity == null) { return false; }

        BaseStateMachine stateMachine = entity.creature.stateMachine;
        // A state machine is required; without one the death is not applied and the controller is
        // not stopped.
        if (!stateMachine) { return false; }
        if (entity != null)
        {
            // Stops the controller in place before the state machine handles death, so no movement
            // carries on into the death state.
            CreatureController control = entity.creature.controller;
            if (control != null)
            {
                control.StopOnOnePos();
            }
        }
        stateMachine.OnEntityDead(nParam);


        return true;
    }

    /// <summary>
    /// Turns the entity by a relative angle. For example, with the current yaw at -170 and an angle
    /// of -30, the target is -200. The direction is (sin, 0, cos) of that angle, which equals 160
    /// degrees, and -200 % 360 = -200 plus 360 stores 160 on the main camera.
    /// </summary>
    private bool onCommond_EntityRotation(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {

        EntityView curEntity = EntityFactory.Instance.getEntityViewByID(id);
        if (curEntity == null) { return false; }

        cmd_RotateAngle data = ptrParam as cmd_RotateAngle;
        float angle = data.Angle;


        // m_fcurRotationY plus the angle can exceed 180 in size, which the wrap below handles.
        float iDestRotation = curEntity.movePart.m_fcurRotationY + angle;//值是正负180之内的

        double fDestToPI = (iDestRotation * Math.PI / 180.0);

        // When timeCount is above 1, nothing is applied, but the result is still true.
        if (data.timeCount > 1) { return true; }

        // Yaw 0 gives +Z and yaw 90 gives +X, so sin feeds x and cos feeds z.
        Vector3 perDir = new Vector3(Convert.ToSingle(Math.Sin(fDestToPI)), 0, Convert.ToSingle(Math.Cos(fDestToPI)));
        // C# float % keeps the sign of the dividend, so negative results need the +360 below to
        // land in [0, 360).
        iDestRotation = iDestRotation % 360;
        if (iDestRotation < 0)
        {
            iDestRotation += 360;
        }
        // The camera keeps the wrapped yaw, while the entity gets only the direction vector.
        MainCamera.MainInstance.m_LatestRotate = iDestRotation;

        curEntity.movePart.SetSoldierRotation(perDir);

        return true;
    }

    /// <summary>
    /// Same as onCommond_EntityRotation, but the angle is absolute rather than added to the current
    /// yaw. For example, -90 gives direction (-1, 0, about 0) and stores 270 on the camera.
    /// </summary>
    private bool onCommond_EntityRotationByOne(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        EntityView curEntity = EntityFactory.Instance.getEntityViewByID(id);
        if (curEntity == null) { return false; }

        cmd_RotateAngle data = ptrParam as cmd_RotateAngle;
        float angle = data.Angle;

        float iDestRotation = angle;//值是正负180之内的

        double fDestToPI = (iDestRotation * Math.PI / 180.0);

        if (data.timeCount > 1) { return true; }

        Vector3 perDir = new Vector3(Convert.ToSingle(Math.Sin(fDestToPI)), 0, Convert.ToSingle(Math.Cos(fDestToPI)));

        //由于旋转小轮盘的时候，再把它摆正的时候没有最终的方向，故特别设置下
        iDestRotation = iDestRotation % 360;
        if (iDestRotation < 0)
        {
            iDestRotation += 360;
        }
        MainCamera.MainInstance.m_LatestRotate = iDestRotation;

        curEntity.movePart.SetSoldierRotation(perDir);

        return true;

    }

    /// <summary>
    /// Mounts the entering entity on this one at the "Bip_horse" node. When the entering ID is the
    /// hero's view ID, this entity's state machine is first marked controllable and as the hero.
    /// </summary>
    private bool onCommond_EnterTank(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        EnterTankContext context = (EnterTankContext)ptrParam;
        MountCtrl mountCtrl = entity.creature.mountCtrl;
        if (mountCtrl != null)
        {
            if (DataProvider.Instance.HeroViewID == context.EnterID)
            {
                entity.creature.stateMachine.canControl = true ;
                entity.creature.stateMachine.isHero = true;
            }
            ExtData extData = new ExtData();
            extData.bindNode = "Bip_horse";
            mountCtrl.MountEntity(context.EnterID, extData);
        }

        return true;
    }

    /// <summary>
    /// Only the show case does anything: the display info's visibility flags are refreshed from the
    /// factory flags for this ID, then the HP image flags are updated. Hiding changes nothing here.
    /// </summary>
    public bool onCommand_TopInfoChange(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        cmd_entity_TopInfoChange topInfo = (cmd_entity_TopInfoChange)ptrParam;
        EntityView curEntity = EntityFactory.Instance.getEntityViewByID(id);
        if (curEntity == null) { return false; }
        if (topInfo.IsShow)
        {
            CreatureDisplayInfo displayInfo = DisplayInfoManager.Instance.GetDisplayInfo(id);
            if (displayInfo != null)
            {
                displayInfo.SetVisableFlags(GHelp.GetEntityFactory().getFlag(id));

                displayInfo.SetHPImageFlags();
            }
        }
        
        return true;
    }

    /// <summary>
    /// If a state machine exists, it breaks the attack animation with 0.1 and strParam. The
    /// skill-context lookup above has no effect on the result.
    /// </summary>
    private bool onCommand_BreakAttackAnimation(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        if (ptrParam != null)
        {
            SkillEffectContext skillContext = ptrParam as SkillEffectContext;
            if ((skillContext != null) && skillContext.bhide)
            {
                EntityView ev = EntityFactory.Instance.getEntityViewByID(id);
            }
        }

        BaseStateMachine sm = entity.creature.stateMachine;
        if (sm != null)
        {
            sm.BreakAttackAnim(0.1f, strParam);
        }
        return true;
    }

    /// <summary>
    /// Turns the controller to face the point in ptLoc (x, y, z order), then stores in m_dir the
    /// unit vector from that point to the entity's position.
    /// </summary>
    private bool onCommand_TurnToDirection(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        cmd_creature_turn_to_direction data = (cmd_creature_turn_to_direction)ptrParam;

        Vector3 pos = new Vector3(data.ptLoc[0], data.ptLoc[1], data.ptLoc[2]);
        CreatureController control = entity.creature.controller;
        control.FaceTo(pos);

        EntityView ev = EntityFactory.Instance.getEntityViewByID(id);
        if (ev != null)
        {
            entity.m_dir = (entity.Position - pos).normalized;
        }

        return true;
    }

    /// <summary>
    /// Jumps to the payload position with its height and duration. It follows the same rider
    /// routing as the move handlers: riders clear their own path and jump the tank, and parented
    /// non-riders are left alone.
    /// </summary>
    private bool onCommand_EntityJump(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        cmd_Jump jump = (cmd_Jump)ptrParam;
        CreatureController control = entity.creature.controller;
        if (control.m_Parent != null)
        {
            if (entity.creature.stateMachine.GetState() == EntityState.Rider)
            {
                control.ClearPath();
                Creature Tank = CreatureFactory.Instance.GetCreature(control.m_TankCreatureID);
                control = Tank.controller;
                control.JumpTo(1, jump.Position, jump.Height, jump.JumpDuration);
                return true;
            }

        }
        else
        {
            control.JumpTo(1, jump.Position, jump.Height, jump.JumpDuration);
        }

        return true;
    }

    /// <summary>
    /// Applies the payload scale through the controller, which is assumed non-null.
    /// </summary>
    private bool onCommand_EntityZoom(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        cmd_Zoom zoom = (cmd_Zoom)ptrParam;
        CreatureController control = entity.creature.controller;

        control.SetScale(zoom.Scale);

        return true;
    }

    /// <summary>
    /// Colours the skin only when the creature has a skin controller.
    /// </summary>
    private bool onCommand_SetColor(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        cmd_SetColor color = (cmd_SetColor)ptrParam;
        CreatureController control = entity.creature.controller;
        SkinCtrl skin = entity.creature.skinCtrl;
        if (skin)
        {
            skin.SetColor(color);
        }
        return true;
    }

    private bool onCommand_EntityLoading(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        cmd_Loading loading = (cmd_Loading)ptrParam;
        CreatureController control = entity.creature.controller;

        return true;
    }

    // 装载相机预制
    private bool onCommand_SetCameraFollow(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        // 设置相机预制
        cmd_SetCameraFollow camera = (cmd_SetCameraFollow)ptrParam;
        // 查找是否已经存在火箭筒的镜头
        Transform existCamera = MainCamera.MainInstance.transform.parent.Find("RocketCamera(Clone)");
        // Instantiate names the copy with a "(Clone)" suffix, so a later command finds a rocket
        // camera made earlier and returns without loading another one.
        if (existCamera != null)
        {
            // 如果已经存在镜头则直接返回
            return true;
        }
        // The rest runs later in the load callback, so entity and camera state are read at that
        // time, not when the command arrived. The payload goes back to its cache when this
        // handler returns, so the callback keeps copies of its fields.
        string paths = camera.Paths;
        uint entityId = camera.EntityId;
        GResources.LoadAsync<GameObject>(paths, (string path, GameObject asset) => 
        {
                // The loaded prefab is placed beside the main camera under the same parent, which
                // is also where the existence check above looks.
                GameObject rock = UnityEngine.Object.Instantiate(asset);
                rock.transform.SetParent(MainCamera.MainInstance.transform.parent);
                CinemachineBrain brain = CameraMgr.Instance.GetDefaultMainCamera().gameObject.GetComponent<CinemachineBrain>();
                if (brain == null)
                { brain = CameraMgr.Instance.GetDefaultMainCamera().gameObject.AddComponent<CinemachineBrain>(); }

                // A Cut blend with zero time makes the brain switch between virtual cameras
                // instantly. A CinemachineBrain is added to the default main camera first if it
                // has none.
                brain.m_DefaultBlend = new CinemachineBlendDefinition(CinemachineBlendDefinition.Style.Cut, 0);

                MixingCameraBlend mixingCamera = rock.GetComponent<MixingCameraBlend>();
                Transform LookCamera = entity.gameObject.transform;
                // The look target is the entity root, or the "LookCamera" node under its first
                // child when that node exists.
                if (entity.gameObject.transform.childCount > 0)
                {
                    if (entity.gameObject.transform.GetChild(0).Find("LookCamera") != null)
                    {
                        LookCamera = entity.gameObject.transform.GetChild(0).Find("LookCamera");
                    }
                    if (mixingCamera != null)
                    {
                        mixingCamera.Init(LookCamera, paths, entityId);
                    }
                }
                else
                {
                    // An entity with no child objects gets the SetCamera property set, and the
                    // mixing camera is initialised with no look target.
                    entity.Properties["SetCamera"] = true;
                    if (mixingCamera != null)
                    {
                        mixingCamera.Init(null, paths, entityId);
                    }
                }
        });
        return true;
    }

    private bool onCommand_Stevedorings_install(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        cmd_Stevedorings_install steved = (cmd_Stevedorings_install)ptrParam;
        // Adds the stevedoring data to the creature's property component; with no property
        // component the payload is ignored.
        if (entity.creature.property!= null)
        {
            entity.creature.property.AddStevedorings(steved);
        }
        return true;
    }

    private bool onCommand_Stevedorings_remove(EntityView entity, uint id, int cmdID, int nParam, string strParam, object ptrParam)
    {
        cmd_Stevedorings_remove steved = (cmd_Stevedorings_remove)ptrParam;

        // Removes the stevedoring data the same way; a missing property component makes this do
        // nothing and still return true.
        if (entity.creature.property != null)
        {
            entity.creature.property.RemoveStevedorings(steved);
        }
        return true;
    }
}
