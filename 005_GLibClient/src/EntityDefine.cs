using GLib.Common;

namespace GLib.Common
{
    /// <summary>
    /// Ids of the creature parts (C3DMoveManager, CCreatureCommonPart). The view commands take the
    /// EntityLogicDef numbers the render side registers, the parts EMENTITYPART's, the property
    /// ids game.common.eEntityProp's and the view flags EntityFlags' bits.
    /// </summary>
    public static class DataDef
    {
        public enum EntityCmd
        {
            ECmdID_Move = EntityLogicDef.ENTITY_TOVIEW_MOVE_POS,
            ECmdID_Death = EntityLogicDef.ENTITY_TOVIEW_ENTITY_DEAD,
            ECmdID_ChangeTopInfoCommand = EntityLogicDef.ENTITY_TOPINFO_CHANGE,
        }

        /// <summary>
        /// Messages of a creature's message slot, which takes ids below 200; 100 is the 3D move
        /// that CCreatureCommonPart subscribes.
        /// </summary>
        public enum CreaturePartMessageID
        {
            CPD_CREATURECOMM_3DMOVE = 100,
            CP_MSGID_OnDie = 101,
        }

        /// <summary>
        /// The locked target, a numeric property after the last one eEntityProp names.
        /// </summary>
        public enum ENTITYPROP
        {
            PROP_OBJECT_AITEM_TARGET = 31,
        }

        public enum EntityPart
        {
            EPD_COMMON = EMENTITYPART.ENTITYPART_CREATURE_COMMON,
            EPD_TANK = EMENTITYPART.ENTITYPART_PERSON_TANK,
        }

        public enum EntityViewFlag : uint
        {
            CVRF_SHOWHP = EntityFlags.flagDrawHP,
            CVRF_SHOWNAME = EntityFlags.flagDrawName,
        }

        public enum EventSourceType
        {
            EVENTSOURCETYPE_CREATURE = EMSOURCE_TYPE.SOURCE_TYPE_PERSON,
        }
    }
}

namespace GLib.Client
{
    /// <summary>
    /// Entity view commands the server messages turn into, by payload: cmd_creature_MoveTo,
    /// cmd_creature_rigidbody_sync, cmd_MovePos, PlayAnimationContext, cmd_RotateAngle,
    /// cmd_SetThrust.
    /// </summary>
    public enum game_entity_command_id
    {
        cmd_creature_setposition = EntityLogicDef.ENTITY_TOVIEW_MOVETO,
        cmd_creature_rigidbody_sync = EntityLogicDef.ENTITY_TOVIEW_SYNC_POS,
        cmd_creature_move = EntityLogicDef.ENTITY_TOVIEW_MOVE_POS,
        cmd_animation_play = EntityLogicDef.ENTITY_TOVIEW_PLAY_ANIMATION,
        cmd_creature_setEuler = EntityLogicDef.ENTITY_ROTATION,
        cmd_creature_setthrust = EntityLogicDef.ENTITY_SETTHRUST,
    }

    /// <summary>
    /// Model commands: controller commands (create and destroy a view, by GameLogicDef) and entity
    /// view commands (by EntityLogicDef).
    /// </summary>
    public enum eModelCommand
    {
        eCMD_MODEL_CREATEVIEW = GameLogicDef.GVT_ENTITYVIEW_CREATE,
        eCMD_MODEL_DESTROY = GameLogicDef.GVT_ENTITYVIEW_DESTROY,
        eCMD_MODEL_RIGIDBODY_SYNC = EntityLogicDef.ENTITY_TOVIEW_SYNC_POS,
        TRANS_SYNCPOS = EntityLogicDef.ENTITY_TOVIEW_SYNC_POS,
        ACTION_SKILL = EntityLogicDef.ENTITY_TOVIEW_PLAY_ANIMATION,
        ACTION_DEFENSE = EntityLogicDef.ENTITY_TOVIEW_ADD_LIGHTING,
        FX_REMOVEFX = EntityLogicDef.ENTITY_TOVIEW_REMOVE_LIGHTING,
    }

    public enum ModelControllerCommand
    {
        ENTITY_CREATE = GameLogicDef.GVT_ENTITYVIEW_CREATE,
        ENTITY_DESTROY = GameLogicDef.GVT_ENTITYVIEW_DESTROY,
        ADDLIGHTING = GameLogicDef.GVT_SHOW_LIGHTING_EFFECT,
    }

    public static class IEntityView
    {
        public enum ENTITYVIEW_EVENT
        {
            CONTROLLER_ENTITY_CREATE = GameLogicDef.GVT_ENTITYVIEW_CREATE,
            CONTROLLER_ENTITY_DESTROY = GameLogicDef.GVT_ENTITYVIEW_DESTROY,
        }
    }

    public enum ENTITY_CMD_VALUE
    {
        CMD_VALUE_RIGIDBODY_SYNC = EntityLogicDef.ENTITY_TOVIEW_SYNC_POS,
    }

    public enum TankEvent
    {
        Enter = EntityLogicDef.ENTITY_TOVIEW_ENTER_TANK,
        MoveToPositon = EntityLogicDef.ENTITY_TOVIEW_MOVE_POS,
    }

    /// <summary>
    /// Entity view flags (EntityFlags bits). The model flags take the bits EntityFlags leaves
    /// free (128, 512).
    /// </summary>
    public enum EntityShowFlag : uint
    {
        SHOW_HERO_SELF = EntityFlags.flagVisible,
        SHOW_NAME = EntityFlags.flagDrawName,
        SHOW_OTHER_HP = EntityFlags.flagDrawHP,
    }

    public enum ModelFlags : uint
    {
        ModelFlagInvisible = EntityFlags.flagHide,
        ModelFlagNotPause = 128,
        ModelFlagHighLight = 512,
    }

    /// <summary>
    /// Entity kinds as CEntityClass reads them (EMtEntity_Class).
    /// </summary>
    public enum EntityClass
    {
        ECLASS_STAND_PERSON = EMtEntity_Class.tEntity_Class_Person,
        ECLASS_MONSTER = EMtEntity_Class.tEntity_Class_Monster,
    }

    public enum MastClass
    {
        MASTER = EMtEntity_Class.tEntity_Class_Mast,
        NPC = EMtEntity_Class.tEntity_Class_Monster,
    }

    public enum EMReplicaTypeID
    {
        REPLICA_HERO = EMtEntity_Class.tEntity_Class_Person,
        REPLICA_BOX = EMtEntity_Class.tEntity_Class_Box,
    }

    /// <summary>
    /// Event sources of the entities (EMSOURCE_TYPE).
    /// </summary>
    public enum EventSourceType
    {
        ESRC_HERO = EMSOURCE_TYPE.SOURCE_TYPE_PERSON,
        ESRC_MONSTER = EMSOURCE_TYPE.SOURCE_TYPE_MONSTER,
        ES_GAMEOBJECT = EMSOURCE_TYPE.SOURCE_TYPE_BOX,
    }

    public enum EntityEventSource
    {
        EVENT_SOURCE_STAND_PERSON = EMSOURCE_TYPE.SOURCE_TYPE_PERSON,
        EVENT_SOURCE_TANK = EMSOURCE_TYPE.SOURCE_TYPE_TANK,
    }

    /// <summary>
    /// Part ids (EMENTITYPART); a creature holds parts 1 to PART_TOTAL_NUMBER - 1.
    /// </summary>
    public enum EntityConstDefine
    {
        PART_TOTAL_NUMBER = EMENTITYPART.ENTITYPART_ENTITY_MAXID,
    }

    public enum Part
    {
        EQUIP_PART_MAXVALUE = EMENTITYPART.ENTITYPART_ENTITY_MAXID,
    }

    public static class EntityPartType
    {
        public const uint EPT_COMMON = (uint)EMENTITYPART.ENTITYPART_CREATURE_COMMON;
        public const uint EPT_BUFF = (uint)EMENTITYPART.ENTITYPART_ENTITY_BUFF;
    }

    public enum CommonEntityPart
    {
        StatePart = EMENTITYPART.ENTITYPART_CREATURE_COMMON,
        BuffPart = EMENTITYPART.ENTITYPART_ENTITY_BUFF,
    }

    public enum ENTITY_PART_ID
    {
        EP_BUFF = EMENTITYPART.ENTITYPART_ENTITY_BUFF,
    }

    /// <summary>
    /// Messages of a creature's message slot (ids below 200, see DataDef.CreaturePartMessageID).
    /// </summary>
    public enum ENTITY_PART_MSG_ID
    {
        ENTITY_MSG_ADDBUFF = 102,
        ENTITY_MSG_REMOVEBUFF = 103,
    }

    public enum PersonVote
    {
        PersonVoteMerge_TankMove = 104,
    }

    public enum MESSAGESLOT_ID
    {
        /// <summary>
        /// Starting capacity of a creature's message slot.
        /// </summary>
        SLOT_CREATURE = 32,
    }

    /// <summary>
    /// Size of the numeric property arrays: the protocol's eEntity_Max.
    /// </summary>
    public enum PROPDATA_CONST
    {
        PROPDATA_MAX = game.common.eEntityProp.EEntityMax,
    }

    public enum EntityProp
    {
        PROPERTY_ALL_COUNT = game.common.eEntityProp.EEntityMax,
    }

    public enum EntityPropId
    {
        PROP_MOVE_SPEED = game.common.eEntityProp.EEntityMoveSpeed,
        PROP_CAMP = game.common.eEntityProp.EEntityCamp,
        PROP_YAW_ANGLE = game.common.eEntityProp.EEntityAngle,
    }

    /// <summary>
    /// Entity events, by DGlobalEvent where it names them.
    /// </summary>
    public enum EVENT_ENTITY
    {
        ENTITY_CREATE_ENTITY = DGlobalEvent.EVENT_ENTITY_CREATEENTITY,
    }

    public enum GAME_EVENT_ID
    {
        CLIENT_EVENT_CREATURE_ADDBUFF = DGlobalEvent.EVENT_CREATURE_ADDBUFF,
        CLIENT_EVENT_CREATURE_REMOVEBUFF = DGlobalEvent.EVENT_CREATURE_REMOVEBUFF,
    }

    public static class EventEngineDef
    {
        public enum EngineEvent
        {
            ENGNEEEVENT_CLICK_MOVE = DGlobalEvent.EVENT_CREATURE_STARTMOVE,
            EVENT_DIE = DGlobalEvent.EVENT_CREATURE_DIE,
            EVENT_LOCK_LOST = 35051,
        }
    }

    /// <summary>
    /// Events for the script side. The property sync is the entity property event
    /// (EM_EVENT.EVENT_ENTITY_UPDATEPROP) fired with the entity's own source.
    /// </summary>
    public enum WD_EVENT_ID
    {
        WD_ENTITY_PROP_SYNC = DGlobalEvent.EVENT_ENTITY_UPDATEPROP,
        WD_ANY_MSG = 35052,
        WD_NPC_TRANS_SUCCESS = 35053,
    }

    public enum EM_TO_LUA_EVENT
    {
        EMEVENTTOLUA_ISCENE = EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
        EMEVENTTOLUA_ISCENE_NPC = EMSOURCE_TYPE.SOURCE_TYPE_MONSTER,
    }

    public enum EVENT_SYTEM
    {
        EVENT_SYSTEM_PRE_CHANGE_SCENE = 35054,
    }

    public enum MtObjType
    {
        OBJ_GAME = EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
    }
}
