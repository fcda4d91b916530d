namespace GLib.Common
{
    /// <summary>
    /// Event and command ids GHelp sends from the logic layer to the view and UI layers. Each one
    /// takes the number of the ViewLogicDef, DGlobalEvent or EntityLogicDef member that names the
    /// same event, so it reaches the handler registered under that number. Ids that no existing
    /// member names have their own numbers from 30001 up.
    /// </summary>
    public static class GameLogicDef
    {
        // Scene and hero (source type EMEventSource.EVENTSOURCE_LOGIC)
        public const ushort GNE_LOGIN = DGlobalEvent.EVENT_QUIT_SCENE;
        public const ushort GREN_BLINK_START = DGlobalEvent.EVENT_HERO_BLINK_START;
        public const ushort GVT_HERO_MOVE = DGlobalEvent.EVENT_HERO_MOVE;
        public const ushort GVT_ENTITYVIEW_CREATE = (ushort)ViewLogicDef.GVIEWCMD_CREATE_ENTRY;
        public const ushort GVT_ENTITYVIEW_DESTROY = (ushort)ViewLogicDef.GVIEWCMD_DESTROY_ENTRY;
        public const ushort GVT_PK_ABNORAMLOGINOUT = (ushort)ViewLogicDef.INFORM_FORCED_LOGIN_OUT;
        public const ushort LPE_POSITION = (ushort)ViewLogicDef.EVENT_CAMERAID;

        // Controller commands (sendControllerCommand)
        public const ushort GVT_SHOW_LIGHTING_EFFECT = (ushort)ViewLogicDef.GVIEWCMD_ADD_LIGHTING;
        public const ushort GVT_STOP_LIGHTING_EFFECT = (ushort)ViewLogicDef.GVIEWCMD_REMOVE_LIGHTING;
        public const ushort GVT_AUDIO_PLAYSOUND = (ushort)ViewLogicDef.GVIEWCMD_PLAY_MUSIC;
        public const ushort GVT_AUDIO_STOPSOUND = (ushort)ViewLogicDef.GVIEWCMD_STOP_MUSIC;
        public const ushort GVT_AUDIO_PAUSESOUND = (ushort)ViewLogicDef.GVIEWCMD_PAUSE_MUSIC;
        public const ushort GVT_AUDIO_RESUMESOUND = (ushort)ViewLogicDef.GVIEWCMD_RESUME_MUSIC;
        public const ushort GVT_SET_AUDIO_VOLUME = (ushort)ViewLogicDef.GVIEWCMD_SET_MUSIC_VOLUME;
        public const ushort GVT_SET_AUDIO_STATE = (ushort)ViewLogicDef.GVIEWCMD_SET_AUDIO_STATE;
        public const ushort GVT_GET_AUDIO_STESTATUS = (ushort)ViewLogicDef.GVIEWCMD_AUDIO_ISPLAY;

        // Entity view commands (sendEntityCommand)
        public const ushort GVT_MOVE_SYNC_POS = (ushort)EntityLogicDef.ENTITY_TOVIEW_SYNC_POS;
        public const ushort GVT_COMMND_EFFECT = (ushort)EntityLogicDef.ENEITY_GAME;
        public const ushort GVT_CHANGE_ENTITY_PART = (ushort)EntityLogicDef.ENTITY_TOVIEW_CHANGE_SKIN;
        public const ushort GVT_PLAY_ANIMATION = (ushort)EntityLogicDef.ENTITY_TOVIEW_PLAY_ANIMATION;

        // UI (source type EMEventSource.EVENTSOURCE_NONE)
        public const ushort GVT_ADD_SYSTIP = (ushort)ViewLogicDef.GVIEWCMD_ADD_SYSTEMTIPS;
        public const ushort GVT_ADD_WATING_WINDOW = (ushort)ViewLogicDef.GVIEWCMD_WAITING_SHOW;
        public const ushort GVT_REMOVE_WATING_WINDOW = (ushort)ViewLogicDef.GVIEWCMD_WAITING_HIDE;
        public const ushort GVT_SHOW_COMMOM_MSGBOX = (ushort)ViewLogicDef.GVIEWCMD_MESSAGEBOX_OPEN;
        public const ushort GVT_A_MAINWINDOW = (ushort)ViewLogicDef.EVENT_CREATE_MAINWINDOW;
        public const ushort GVT_A_TRANSLATEWINDOW = (ushort)ViewLogicDef.EVENT_CREATE_TRANSLATEWINDOW;
        public const ushort GVT_A_INFOWINDOW = (ushort)ViewLogicDef.EVENT_CREATE_INTRODUCEWINDOW;
        public const ushort GVT_A_MAKINGWINDOW = (ushort)ViewLogicDef.EVENT_CREATE_MAKINGWINDOW;
        public const ushort GVT_A_TOOLWINDOW = (ushort)ViewLogicDef.EVENT_CREATE_TOOLWINDOW;
        public const ushort GVT_A_STARTMAKEWINDOW = (ushort)ViewLogicDef.EVENT_CREATE_STARTMAKEWINDOW;
        public const ushort GVT_A_XIANGQINGWINDOW = (ushort)ViewLogicDef.EVENT_CRATE_XIANGQINGWINDOW;
        public const ushort GVT_A_CLOSXIANGQINGWINDOW = (ushort)ViewLogicDef.EVENT_CLOSE_XIANGQINGWINDOW;
        public const ushort GVT_A_QUESTIONWINDOW = (ushort)ViewLogicDef.EVENT_CRATE_QUESTIONWINDOW;
        public const ushort GVT_A_CLOSQUESTIONWINDOW = (ushort)ViewLogicDef.EVENT_CLOSE_QUESTIONWINDOW;
        public const ushort GVT_A_LOGOWINDOW = (ushort)ViewLogicDef.EVENT_OPEN_LOGOWINDOW;
        public const ushort GVT_A_HELPWINDOW = (ushort)ViewLogicDef.EVENT_CRATE_HELPWINDOW;
        public const ushort GVT_A_SHOWCASEWINDOW = (ushort)ViewLogicDef.EVENT_CRATE_SHOWCASEWINDOW;
        public const ushort GVT_A_SCORESWINDOW = (ushort)ViewLogicDef.EVENT_CRATE_SCORESWINDOW;
        public const ushort GVT_A_CLOSSCORESWINDOW = (ushort)ViewLogicDef.EVENT_CLOSE_SCORESWINDOW;
        public const ushort GVT_A_BOOKWINDOW = (ushort)ViewLogicDef.EVENT_CRATE_BOOKWINDOW;

        // No existing member names these
        public const ushort LAE_USERINTERFACE_MOVE_BLACKENING = 30001;
        public const ushort GVT_PK_RECONNECTGAMESERVERDISPLAY = 30002;
        public const ushort GVT_OVER_EXPOSE = 30003;
        public const ushort GVT_BABYMAKI = 30004;
        public const ushort GVT_REFINEMETHOD_REFRESH = 30005;
        public const ushort GVT_CLOSING_ANIMATION = 30006;
    }

    /// <summary>
    /// Source types of GHelp's events, with EMSOURCE_TYPE's values: logic events go out as the
    /// system source, and events for the UI layer as the UI source.
    /// </summary>
    public enum EMEventSource
    {
        EVENTSOURCE_LOGIC = (int)EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
        EVENTSOURCE_NONE = (int)EMSOURCE_TYPE.SOURCE_TYPE_UI,
    }

    /// <summary>
    /// Source types CHandleMulitpleCommandManager subscribes with (EMSOURCE_TYPE values).
    /// </summary>
    public enum EMEventSourceType
    {
        EventSource_Logic = (int)EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
        EventSourceUI = (int)EMSOURCE_TYPE.SOURCE_TYPE_UI,
    }

    /// <summary>
    /// Source type of the stage and scene-load events (EMSOURCE_TYPE's system source).
    /// </summary>
    public enum EM_EventSourceType
    {
        ESOURCE_RUNTIME = (int)EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
    }

    /// <summary>
    /// GLOBAL_UPDATE is the update engine's source type; RESERVE (0) marks a subscription that was
    /// never made.
    /// </summary>
    public enum EM_EVENT_SOURCE
    {
        EVENT_SOURCE_RESERVE = (int)EMSOURCE_TYPE.SOURCE_TYPE_UNKNOW,
        EVENT_SOURCE_GLOBAL_UPDATE = (int)EMSOURCE_TYPE.SOURCE_TYPE_UPDATE,
    }

    /// <summary>
    /// Stage and scene-load events of StageManager, with the DGlobalEvent numbers of the same
    /// events.
    /// </summary>
    public enum EventIdDefine
    {
        EVENT_ID_SC_LOAD_FINISH = DGlobalEvent.EVENT_SCENE_LOAD_FINISH,
        EVENT_ID_SC_LOAD_START = DGlobalEvent.EVENT_SCENE_LOAD_START,
        EVENT_ID_SC_LOAD_PROGRESS = DGlobalEvent.EVENT_SCENE_LOAD_PROGRESS,
        EVENT_ID_SC_LOAD_TIPS = DGlobalEvent.EVENT_SCENE_LOAD_TIPS,
        EVENT_ID_STAGESTART = DGlobalEvent.EVENT_STAGE_START,
        EVENT_ID_STAGEEND = DGlobalEvent.EVENT_STAGE_END,
        EVENT_ID_PRELOAD_RESOURCE_PROGRESS = DGlobalEvent.EVENT_RESOURCE_PRELOAD_PROGRESS,
        EVENT_ID_PRELOAD_RESOURCE_FINISH = DGlobalEvent.EVENT_RESOURCE_PRELOAD_FINISH,
        EVENT_ID_SC_LOAD_MESSAGE = DGlobalEvent.EVENT_SCENE_LOAD_MESSAGE,
    }

    public enum EM_EVENT
    {
        EVENT_ENTITY_UPDATEPROP = DGlobalEvent.EVENT_ENTITY_UPDATEPROP,
    }

    /// <summary>
    /// Loading commands StageManager sends to the view, with the ViewLogicDef numbers of the same
    /// commands.
    /// </summary>
    public enum RenderProxyOperations
    {
        RPOT_LoadScene = (int)ViewLogicDef.GVIEWCMD_MATCH_LOAD_SCENE,
        RPOT_PreloadResource = (int)ViewLogicDef.GVIEWCMD_MATCH_PRELOAD_RESOURCE,
        RPOT_PreLoadLoadingPic = (int)ViewLogicDef.GVIEWCMD_LOADINGWIN_CREATE,
        RPOT_LoadingFinish = (int)ViewLogicDef.GVIEWCMD_LOADINGWIN_HIDE,
    }

    /// <summary>
    /// Entity view commands, each with the EntityLogicDef number the view registers.
    /// </summary>
    public enum ECmdType
    {
        eCmdJump = (int)EntityLogicDef.ENTITY_JUMP,
        eCmdRotateAngle = (int)EntityLogicDef.ENTITY_ROTATION,
        eCmdCreature_Visible = (int)EntityLogicDef.ENTITY_TOVIEW_VISABLE,
        eCmdZoom = (int)EntityLogicDef.ENTITY_ZOOM,
        eCmdSingleActionBegin = (int)EntityLogicDef.ENTITY_TOVIEW_ENTITY_DEAD,
        eCmdCloseTeamMove = (int)EntityLogicDef.ENTITY_STOP_MOVE_OPCODE,
    }

    public enum EntityCommand
    {
        Command_SelfMove = (int)EntityLogicDef.ENTITY_TOVIEW_MOVE_POS,
        Command_SelfMoveEnd = (int)EntityLogicDef.ENTITY_MOVE_END,
        Command_Set_CharCameraShow = (int)EntityLogicDef.ENTITY_SET_UI_CAMERA_SHOW,
        Command_Set_Color = (int)EntityLogicDef.ENTITY_SETCOLOR,
        Command_PlayAnimated = (int)EntityLogicDef.ENTITY_PLAYANIMATED,
    }

    public enum SysCommands
    {
        Passive_SetUICameraShow = (int)EntityLogicDef.ENTITY_SET_UI_CAMERA_SHOW,
        Passive_ShowLed = (int)EntityLogicDef.ENTITY_SHOW_TEXT_IN_LED,
    }

    public static class ECMD
    {
        public const int ECMD_PlayAnimation = (int)EntityLogicDef.ENTITY_TOVIEW_PLAY_ANIMATION;
        public const int ECMD_StopAnimation = (int)EntityLogicDef.ENTITY_TOVIEW_BREAK_ATTACK_ANIMATION;
        public const int ECMD_USESKILLEFFECT = (int)EntityLogicDef.ENTITY_TOVIEW_ADD_LIGHTING;
        public const int ECMD_STOPSKILLEFFECT = (int)EntityLogicDef.ENTITY_TOVIEW_REMOVE_LIGHTING;
        public const int ECMD_SetCameraFollow = (int)EntityLogicDef.ENTITY_SET_CAMERA_FOLLOW;
        public const int ECMD_WaterFlooding = (int)EntityLogicDef.ENTITY_WATER_FLOODING;
    }

    /// <summary>
    /// Sent as a controller command; the view's lighting handler takes it.
    /// </summary>
    public static class EMObjectCommandType
    {
        public const int MSG_CREATE_SKILL = GameLogicDef.GVT_SHOW_LIGHTING_EFFECT;
    }

    /// <summary>
    /// nParam of the close-team-move command.
    /// </summary>
    public enum CommandsOver
    {
        NO = 0,
        YES = 1,
    }

    /// <summary>
    /// Auto-walk events of CHandleCommandClose; no other member names them.
    /// </summary>
    public static class ActionDefineConst
    {
        public const ushort WDCZ_WRTMSG_CHG_POSITION = 30011;
        public const ushort AUTO_WALK_CLOSE_END = 30012;
    }

    public enum EMEntity2UI
    {
        Init = (int)EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
    }

    /// <summary>
    /// Guide and timeline events of the handle commands (fired and subscribed with
    /// EventSrcType.S_Local or S_RESERVED).
    /// </summary>
    public enum UI_Files
    {
        CreateGuide = 30021,
        CreateTimeline = 30022,
        TimelineStoped = 30023,
        GuideScriptOver = 30024,
    }

    /// <summary>
    /// Newbie voice events; ENUM_EXECUTE_ARG is their source type.
    /// </summary>
    public enum StNewbieEvent_Voice
    {
        NewbieEvent_InitVoice = 30031,
        NewbieEvent_UnInitVoice = 30032,
    }

    public enum ENUM_EXECUTE_ARG
    {
        ENUM_EXECUTE_ARG_CFG_ID = (int)EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
    }

    public enum eEvent
    {
        eEvent_Level_LoadFromDecodeOuter = 30041,
    }

    /// <summary>
    /// Trigger kinds, numbered as TriggerManager's type names: 1 date, 2 timer, 3 common event.
    /// </summary>
    public enum TriggerTypeDef
    {
        GTrigger_Date = 1,
        GTrigger_Timer = 2,
        GTrigger_Common = 3,
        GTrigger_Count = 4,
    }

    public enum EM_Trigger_Def
    {
        INVALID_TRIGGER_ID = GLib.Lua.TriggerManager.INVALID_TRIGGER_ID,
    }

    /// <summary>
    /// Entity commands (the EntityLogicDef numbers the view registers) and UI commands without a
    /// number elsewhere (their own, from 30091).
    /// </summary>
    public static class CommandID
    {
        public const ushort COMMAND_GF_ENTITY_SET_POSTION = (ushort)EntityLogicDef.ENTITY_TOVIEW_SYNC_POS;
        public const ushort COMMAND_CREATURE_PLAY_ANIMATION = (ushort)EntityLogicDef.ENTITY_TOVIEW_PLAY_ANIMATION;
        public const ushort TOOLIDLE = 30091;
        public const ushort CMD_SWITCH_TO_LOGIN_WINDOW = 30092;
        public const ushort CMD_CLOSE_LOGIN_WINDOW = 30093;
        public const ushort COMMAND_BAISCZONE_OVER = 30094;
        public const ushort CMD_CREATE_EXAM_WINDOW = 30095;
    }
}
