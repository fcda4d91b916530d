namespace GLib.Common
{
    /// <summary>
    /// Event ids of the render side (craft steps, tools, task flow). An event that is fired under
    /// another name elsewhere takes that name's number, so the two sides meet; the others have
    /// their own numbers from 31001 up.
    /// </summary>
    public enum GameEvent
    {
        // Task flow (TaskManager and Task).
        Task_BeginAction = (int)ViewLogicDef.EVENT_TASK_START,
        Task_FinishAction = 31001,
        SY_Task_Finish = 31002,
        Task_FinalyFinish = (int)ViewLogicDef.EVENT_ALLTASK_FFINISH,
        qk_TaskBegin_Sender = (int)ViewLogicDef.EVENT_TASK_STARTSINGELE,
        Open_Score_UI = 31003,
        CJ_SP_FZ_Act = 31004,
        UI_Window_Command = 31005,

        // Craft steps (OperateBase and its subclasses).
        EVENT_GAMEOVER = 31006,
        EVENT_OPERATE_DATE = 31007,
        EVENT_NPC_APPEAR = (int)ViewLogicDef.EVENT_ANPC_OPERATEBYID,
        EVENT_LEFTHAND_MEUN = 31008,
        EVENT_KEYTEACHING_HIGH = 31009,
        EVENT_KEYTEACHING_INVISABLE = 31010,
        EVENT_MEUNSWITCH = 31011,
        EVENT_OUTLINE = (int)ViewLogicDef.EVENT_OUTLINE,
        EVENT_QUESTION = (int)ViewLogicDef.EVENT_QUESTION_FINISH,
        EVENT_CLOSEQUESTIONWINDOW = 31012,
        EVENT_HANDSWITCH = 31013,
        GameMessage = 31014,
        GameSelect = 31015,
        ModelClick = 31016,
        GameOutLine = 31017,
        GameConfirmBasket = 31018,
        GameEmptyClick = 31019,
        GameFire = 31020,
        GameFailure = 31021,
        GameHelpStatus = (int)ViewLogicDef.EVENT_CRATE_BLACKSCREENWINDOW,
        GameTaskEndShowcase = 31023,
        GameChangeModelStatus = (int)ViewLogicDef.EVENT_HANZHUAN_SHOU,

        /// <summary>
        /// A tool used on a step: the context is the tool id and the source id the task id.
        /// </summary>
        GameUseTool = 31024,

        // Tools (ToolBase).
        CloneTool = 31025,
        SetShow = 31026,
        SetFalse = 31027,
        HideObj = 31028,
        YunxuCreat = 31029,
        XQ_ZhenBan_Show = 31030,
        XQ_END_ZB_SHOW = 31031,

        // Painted board (QiBanManager) and spray light. A step registers its board with the task
        // id as source id and the board object as context.
        GaChangePaintableTexture = 31032,
        GameUpdatePrefabMaterial = GaChangePaintableTexture,
        GaChangePaintableTextureURL = (int)ViewLogicDef.EVENT_SWITCH_TEXTURE,
        GaChangePaintableCleanAll = (int)ViewLogicDef.EVENT_TOOLCLEAR,
        GaQipanStepBack = (int)ViewLogicDef.EVENT_UNDO,
        GaQipanStepNext = (int)ViewLogicDef.EVENT_REDO,
        GaExit = 31033,
        GaPCFindSpraySite = 31034,
        GaPCSprayLight = (int)ViewLogicDef.EVENT_LIGHT_SHOU,
        GaSprayFinish = (int)ViewLogicDef.EVENT_PAINT_FINISH,
        GaHeroMove = 31035,

        // Message box answers (CMessageBoxCallBack).
        EVENT_IN_GAMERESTART = 31036,
        EVENT_OUT_GAMERESTART = 31037,
        EVENT_IN_RETRY = 31038,
        EVENT_IN_UPLOAD = 31039,
    }

    /// <summary>
    /// Events ToolBase sends about the tool in hand. ToolInfo, the tool's tip, is the tool detail
    /// window's Event_ShowLabel.
    /// </summary>
    public enum RenderGameEvent
    {
        SetBoxInmage = 31040,
        GamePointPlay = 31041,
        CHangeOutLine = 31042,
        ToolInfo = (int)GlobalEvent.Event_ShowLabel,
    }

    /// <summary>
    /// Event ids of the craft steps, compared with the engine's ushort event id directly.
    /// </summary>
    public static class ConstDefineGM3D
    {
        public const ushort OPERATE_TASK_CLICK_EFFECT = (ushort)GameEvent.GaChangePaintableTexture;
        public const ushort OPERATE_MASk = (ushort)GameEvent.GaChangePaintableTextureURL;
        public const ushort OPERATE_TASK_END_DRAW = 31101;
        public const ushort OPERATE_SHOW = 31102;
        public const ushort OPERATE_WATERHIDE = (ushort)ViewLogicDef.EVENT_WATEROFF;
        public const ushort OPERATE_WATERSHOW = (ushort)ViewLogicDef.EVENT_WATERON;
        public const ushort SUBOPERATE_TASK_HUA = 31103;
        public const ushort SUBOPERATE_TASK_USETOOL = (ushort)GameEvent.GameUseTool;
        public const ushort ANSWERCAR_ALING_START = 31104;
        public const ushort ANSWERCAR_ALING_END = 31105;
        public const ushort ANSWER_CARDS_SHWOW = 31106;
        public const ushort ANSWER_CARDS_TO_POSITION = 31107;
        public const ushort CHANGE_ACHIEVCAM = 31108;
        public const ushort RESULT_END = 31109;
    }

    /// <summary>
    /// Source types of ConstDefineGM3D's events (EMSOURCE_TYPE values).
    /// </summary>
    public static class EVENT_SUBSCIBE_MODE
    {
        public const byte EVENT_POSTMESSAGE = (byte)EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM;
        public const byte EVENT_SCRIPT = (byte)EMSOURCE_TYPE.SOURCE_TYPE_UI;
    }

    /// <summary>
    /// Source types of the craft steps' GameEvents. UI is the system source because the board
    /// events it carries go to QiBanManager with the other board events.
    /// </summary>
    public enum MessageSrcType
    {
        UI = (int)EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
        Tool = (int)EMSOURCE_TYPE.SOURCE_TYPE_UI,
    }

    public enum EventSouceType
    {
        UI = (int)EMSOURCE_TYPE.SOURCE_TYPE_UI,
    }

    public enum EVENT_SOURCE_TYPE
    {
        EVENT_SOURCE_GAME = (int)EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
        EVENT_SOURCE_SKILL = (int)EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
        SOURCE_TYPE_UI = (int)EMSOURCE_TYPE.SOURCE_TYPE_UI,
    }

    public static class MainGame
    {
        public enum EventOne
        {
            OneOfAllUseTool = (int)GameEvent.GameUseTool,
            OneToolChanging = 31401,
        }
    }

    /// <summary>
    /// Events of the step manager (OperateManger) and the tool manager.
    /// </summary>
    public static class GEventDefineCore
    {
        /// <summary>
        /// The step to set up; the context is its TaskInfo (sent by Task as qk_TaskBegin_Sender).
        /// </summary>
        public const ushort EventID_GetTask = (ushort)GameEvent.qk_TaskBegin_Sender;
        public const ushort EventID_KeyPress = 31301;
        public const ushort EventID_KeyPressNone = 31302;
        public const ushort EventID_OperatorFinish = 31303;
        public const ushort EventID_OperatorFinishOne = 31304;
        public const ushort EventID_ResetLessonState = 31305;
        public const ushort EventID_ToolHide = 31306;
        public const ushort EventID_AddWrongTimes = 31307;
    }

    /// <summary>
    /// Source types of the render side's own systems. The scene-stage ones are StageManager's
    /// runtime source; All subscribes under a source no sender uses.
    /// </summary>
    public enum EEventSrcType
    {
        System = (int)EMEventSource.EVENTSOURCE_LOGIC,
        UI = (int)EMSOURCE_TYPE.SOURCE_TYPE_UI,
        ESES_Server = (int)EM_EventSourceType.ESOURCE_RUNTIME,
        ESES_Client = (int)EM_EventSourceType.ESOURCE_RUNTIME,
        enm_EST_UI = (int)EMEventSource.EVENTSOURCE_LOGIC,
        All = 0xFF,
    }

    /// <summary>
    /// Camera and hero events. The stage ones come from StageManager, the hero move from
    /// GHelp.SetCamera.
    /// </summary>
    public enum EEventType
    {
        ET_SceneLoading = (int)EventIdDefine.EVENT_ID_SC_LOAD_START,
        ET_SceneStart = 31501,
        ET_StageStart = (int)EventIdDefine.EVENT_ID_STAGESTART,
        ET_StageEnd = (int)EventIdDefine.EVENT_ID_STAGEEND,
        Event_Move = 31502,
        Event_MoveTo = GameLogicDef.GVT_HERO_MOVE,
        Event_SceneLoad = 31503,
    }

    /// <summary>
    /// Scene-load events of Render.Scene.SceneManager; finish, progress and tips go to
    /// StageManager.
    /// </summary>
    public enum ESystemEvent
    {
        SCENE_LoadStart = (int)EEventType.ET_SceneStart,
        SCENE_LoadProgress = (int)EventIdDefine.EVENT_ID_SC_LOAD_PROGRESS,
        SCENE_LoadFinish = (int)EventIdDefine.EVENT_ID_SC_LOAD_FINISH,
        SHOW_TIPSMESSAGE = (int)EventIdDefine.EVENT_ID_SC_LOAD_TIPS,
        SHOW_LoginLogo = 31601,
    }

    /// <summary>
    /// ScreenBlink's events: the blink starts in GHelp.ChangeScene and ends, once the view is shut,
    /// in GHelp.BlinkEndChangeScene's "remove the blackening".
    /// </summary>
    public enum EEvents
    {
        kEvent_ShowBlink = GameLogicDef.GREN_BLINK_START,
        kEvent_BlinkEnd = GameLogicDef.LAE_USERINTERFACE_MOVE_BLACKENING,
    }

    /// <summary>
    /// Scene-change and timeline events; the timeline ones are the handle commands' UI_Files
    /// events.
    /// </summary>
    public enum eEventLogic
    {
        eEvent_SceneChange = (int)ViewLogicDef.GVIEWCMD_SCENECHANGE_CONTROL,
        eEvent_SceneChangeCreateFinish = (int)ViewLogicDef.GVIEWCMD_SCENECHANGE_CONTROL_CREATEFINISH,
        eEvent_SendLoadSceneStart = 31701,
        eEvent_TimelineStart = (int)UI_Files.CreateTimeline,
        eEvent_TimelineEnd = (int)UI_Files.TimelineStoped,
        eEvent_TimelineDestroy = 31702,
        eEvent_ForcedLogout = GameLogicDef.GVT_PK_ABNORAMLOGINOUT,
    }

    public enum eEventRender
    {
        eEvent_Render_ROLEACTION = 31801,
        eEvent_Render_TrapTrigger_Enter = 31802,
        Eevent_Render_PLAY_TRAP_ANIMATION = 31803,
        Eevent_Render_STOP_TRAP_ANIMATION = 31804,
    }

    public enum eEventSrcType
    {
        eEST_GameLogicModule = (int)EMEventSource.EVENTSOURCE_LOGIC,
        eEST_RenderView = (int)EventSrcType.S_Local,
    }

    /// <summary>
    /// Controller commands the render side handles: the ViewLogicDef numbers the logic side
    /// sends them with.
    /// </summary>
    public enum GameLogicCMD
    {
        eCmd_CS_LoadScene = (int)ViewLogicDef.GVIEWCMD_MATCH_LOAD_SCENE,
        eCmd_CS_DestroyScene = (int)ViewLogicDef.GVIEWCMD_MATCH_DESTROY_SCENE,
        eCmd_CS_ClearResources = (int)ViewLogicDef.GVIEWCMD_MATCH_CLEAR_RESOURCE,
        eCmd_CS_LoadAsset = (int)ViewLogicDef.GVIEWCMD_SCENE_LOAD_PREFAB,
        eCmd_ASYN_CS_PreloadResource = (int)ViewLogicDef.GVIEWCMD_MATCH_PRELOAD_RESOURCE,
        eCMD_CS_CreateEntityView = GameLogicDef.GVT_ENTITYVIEW_CREATE,
        eCMD_SC_DestoryEntityView = GameLogicDef.GVT_ENTITYVIEW_DESTROY,
        eCmd_CS_LightingEffectCreate = GameLogicDef.GVT_SHOW_LIGHTING_EFFECT,
        eCmd_CS_LightingEffectStop = GameLogicDef.GVT_STOP_LIGHTING_EFFECT,
        eCMD_CS_PlayMusic = GameLogicDef.GVT_AUDIO_PLAYSOUND,
        eCMD_CS_StopMusic = GameLogicDef.GVT_AUDIO_STOPSOUND,
        eCMD_CS_PauseMusic = GameLogicDef.GVT_AUDIO_PAUSESOUND,
        eCMD_CS_ResumeMusic = GameLogicDef.GVT_AUDIO_RESUMESOUND,
        eCMD_SC_SetAudioState = GameLogicDef.GVT_SET_AUDIO_STATE,
        eCMD_SC_AudioIsPlay = GameLogicDef.GVT_GET_AUDIO_STESTATUS,
        eCMD_SC_SetAudioVolume = GameLogicDef.GVT_SET_AUDIO_VOLUME,
        eCMD_SC_AddOutLine = (int)ViewLogicDef.GVIEWCMD_ADD_HIGHLIGHT,
        eCMD_SC_RemoveOutLine = (int)ViewLogicDef.GVIEWCMD_REMOVE_HIGHLIGHT,
    }

    /// <summary>
    /// Replies of the render side to the logic side.
    /// </summary>
    public enum LogicCMD
    {
        eCMD_SC_PreloadResource = (int)EventIdDefine.EVENT_ID_PRELOAD_RESOURCE_FINISH,
        eCmd_SC_ModuleRenderLoadOK = (int)ViewLogicDef.RENDER_LOADER_FINISH,
    }

    /// <summary>
    /// Source types of the render commands: the controller and entity commands come with the
    /// logic source.
    /// </summary>
    public enum EM_MESSAGE_TYPE
    {
        MT_NOTIFY = (int)EMEventSource.EVENTSOURCE_LOGIC,
        MT_EXECUTE = (int)EMEventSource.EVENTSOURCE_LOGIC,
    }

    /// <summary>
    /// How many command objects of a handler's type the pool keeps.
    /// </summary>
    public static class EM_MESSAGE_MODE
    {
        public const int MODE_UI = 0;
        public const int MODE_MOVE = 2;
    }

    public enum SrcType
    {
        SRC_FRONTEND = (int)EMEventSource.EVENTSOURCE_LOGIC,
    }

    public static class GameEngine
    {
        public enum EventEngineTypes
        {
            SrcType_User = (int)EMEventSource.EVENTSOURCE_LOGIC,
        }
    }

    /// <summary>
    /// Input events the craft steps register with the combination manager; they are cast to
    /// EventType. The select is the press on the step's part that the PC input (PC_Input) hands to
    /// that part; the hand clicks are numbered after EventType's members.
    /// </summary>
    public enum BasicOperation_Event_Type
    {
        Right_Select = EventType.EventPress,
        LeftHand_Click = 201,
        RightHand_Click = 202,
        Head_Click = 203,
    }

    /// <summary>
    /// Camera positions (DefaultTransform table ids) of the craft steps.
    /// </summary>
    public enum POSTITVEType
    {
        _10 = 10,
        _21 = 21,
        _26 = 26,
        _28 = 28,
        _30 = 30,
    }

    public enum eMessagePort
    {
        eMSGPORT_SERVERNODE_BEGIN = (int)MSG_ENDPOINT.MSG_ENDPOINT_CLIENT,
        eMSGPORT_SCENESERVER = (int)MSG_ENDPOINT.MSG_ENDPOINT_SCENE,
    }

    public enum eActorProp
    {
        AP_HEALTH = (int)game.common.eEntityProp.EEntityCurHp,
        AP_MAX_HEALTH = (int)game.common.eEntityProp.EEntityMaxHp,
    }

    /// <summary>
    /// Bit of a move's bFlag beside the EM3DMoveFlag bits: the move came from a click.
    /// </summary>
    public enum EMoveFlag
    {
        EMF_Click = 2,
    }

    /// <summary>
    /// Entity view flags (EntityFlags bits) that show the blood bar and the title.
    /// </summary>
    public enum EntityPropertyIDUnity : uint
    {
        VisibleFlag_BloodVisible = (uint)EntityFlags.flagDrawHP,
        VisibleFlag_TitleVisible = (uint)EntityFlags.flagDrawName,
    }

    public enum EntityViewFlag : uint
    {
        Hide = (uint)EntityFlags.flagHide,
    }

    public enum BroadEventType
    {
        /// <summary>
        /// The hero's view is created; MainCamera listens for it as event 6.
        /// </summary>
        BEVE_PLAYER_LOGIN = 6,
    }

    public static class BaseMainLogic
    {
        public static class Code
        {
            public const ushort Common = GameLogicDef.GVT_HERO_MOVE;
        }
    }

    public enum ECreatureCommandIndex
    {
        CREATURE_COMMAND_MOVETO = (int)EntityLogicDef.ENTITY_TOVIEW_MOVETO,
    }

    public enum CreatureType
    {
        CREATURE_HERO = (int)EMEntityType.typeHero,
    }

    public enum EntityPartId
    {
        PART_TANK_OWNER = (int)EntityPartID.EntityPart_Tank,
    }

    /// <summary>
    /// Tool-table id of the drawing brush that arms the Hua step.
    /// </summary>
    public enum modelTypeEnum
    {
        Hua = 1,
    }

    public static class ConstPath
    {
        public const string SYSSTEM_MATERIALS = "Prefab/Materials/QiBan/";
    }

    /// <summary>
    /// Unity's built-in UI layer.
    /// </summary>
    public enum ELayer
    {
        UI = 5,
    }

    /// <summary>
    /// Scene events of EntityFactory; "scene loaded" is SceneManager's load finish (its context a
    /// SEventSceneLoadFinish).
    /// </summary>
    public enum EVENT_TYPE
    {
        ET_CLOSE_SENCELOADING = 31971,
        ET_NOTIFY_SENCE_LOADED = ESystemEvent.SCENE_LoadFinish,
        ET_REQUEST_REENTER_SCENE_ARREIVED = 31973,
        ET_NET_SCENE_INFO = 31974,
        ET_PERSON_CHANGE_MAP_END = 31975,
    }

    public enum EVENT_SRC_TYPE
    {
        EST_SCENEINSTANCE = (int)EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
        EST_NET = (int)EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
    }
}

namespace GLib
{
    public enum EEngineMsg
    {
        MSG_ENTITY_UI = (int)game.proto.MSG_MODULEID.Entity,
        MSG_SCENE_END_RUNNINGSTATE2 = 31901,
        MSG_TSEUIEVENT_UPDATE = 31902,
    }

    public enum MSG_ENTITY_MODE
    {
        EM_MAP = (int)GLib.Common.EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
    }
}

namespace GLib.Common
{
    /// <summary>
    /// Events of the painted-board steps. ByClientScript is their source type; OprateID registers
    /// a step's board with QiBanManager.
    /// </summary>
    public static class NTGlobal
    {
        public const byte ByClientScript = (byte)EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM;
        public const ushort OprateID = (ushort)GameEvent.GaChangePaintableTexture;
        public const ushort EVENT_ID_SWITCH = (ushort)GameEvent.GaChangePaintableTextureURL;
        public const ushort EVENT_ID_ANIMATOR = (ushort)ViewLogicDef.EVENT_PLAYAVATAR;
        /// <summary>
        /// A step is done; the context is its task id (NPCDialogueWindow sends it).
        /// </summary>
        public const ushort EVENT_ID_HUAGAO = (ushort)ViewLogicDef.EVENT_PAINT_FINISH;
        public const ushort EVENT_ID_HUAGAO1 = 31201;
        public const ushort EVENT_ID_HUAGAOMOVE = 31202;
        public const ushort EVENT_ID_CHANGEQIBAN = 31203;
        public const ushort EVENT_ID_ZUPANG = 31204;
        public const ushort EVENT_ID_YUANLIU = ConstDefineGM3D.OPERATE_WATERSHOW;
        public const ushort EVENT_ID_HUIFU = ConstDefineGM3D.OPERATE_WATERHIDE;
    }
}
