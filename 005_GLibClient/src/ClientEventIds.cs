using GLib.Common;

namespace GLib.Scripts
{
    /// <summary>
    /// Event ids of the client modules. An event that is fired or subscribed under another name
    /// elsewhere takes that name's number (DGlobalEvent, ViewLogicDef, GameLogicDef), so the two
    /// sides meet; the others have their own numbers from 35001 up.
    /// </summary>
    public static class EVENTID
    {
        // Scene (source ENTITY_TYPE.TYPE_PLAYER, the logic source)
        /// <summary>
        /// Render.Scene.SceneManager fires it as ESystemEvent.SCENE_LoadFinish; StageManager takes it too.
        /// </summary>
        public const ushort EventSceneLoadFinish = DGlobalEvent.EVENT_SCENE_LOAD_FINISH;
        public const ushort EventEntityLoadFinish = (ushort)ViewLogicDef.EVENT_ENTITY_LOAD_FINISH;
        public const ushort EventSceneLoadComplete = (ushort)ViewLogicDef.EVENT_LOAD_SCENEMODEL_FINISH;
        public const ushort EventModuleChange = 35001;
        /// <summary>
        /// The hero moves to a camera position; HeroEntity takes it, as GHelp.HeroMove's event.
        /// </summary>
        public const ushort EventHeroMove = GameLogicDef.GVT_HERO_MOVE;
        public const ushort EventCoursewareElementNotify = 35002;
        public const ushort EventPlayerChat = 35003;
        public const ushort EventPlayerStartJoin = 35004;

        // Network and scene server
        /// <summary>
        /// The context is a bool: false when the link broke and reconnecting starts (CNetManager's
        /// TE_PROCEDURE_CLOSE_NET), true when LoginManager has reconnected.
        /// </summary>
        public const ushort EventNetReconnecd = DGlobalEvent.EVENT_NET_RECONNECTED;
        public const ushort EventNetConnnected = DGlobalEvent.EVENT_NET_CONNERCT;
        public const ushort EventNetDisconnected = 35005;
        /// <summary>
        /// Fired once the client has answered the scene server's ready notice.
        /// </summary>
        public const ushort EventClientReady = DGlobalEvent.EVENT_SERVER_READY_SUCCESS;

        // Login and product modules (source EventEngine.ENGINE_EXECUTE_*_SENDER, part 001)
        public const ushort EVENT_LOGIN_STATE_CHANGE = DGlobalEvent.EVENT_LOGIN_STATE_CHANGE;
        public const ushort EVENT_LOGIN_MSGEND = DGlobalEvent.EVENT_EXIT_LOGIN_STATE;
        public const ushort EVENT_PRODUCT_GAME_EXIT = DGlobalEvent.EVENT_EXIT_GAME_STATE;
        public const ushort UI_EVENT_HIDEWAIT = 35006;
        public const ushort UI_EVENT_LOAD_FINISH = 35007;
        public const ushort UI_EVENT_CLOSE_DIALOG = 35008;
    }
}

namespace GLib.Common
{
    /// <summary>
    /// Endpoint byte of the client in the gateway messages (game.proto's ENDPOINT).
    /// </summary>
    public enum EMMsgEndpointType
    {
        EMMS_ENDPOINT_CLIENT = game.proto.ENDPOINT.Appclient,
    }
}

namespace GLib.Client
{
    /// <summary>
    /// Source types of the client modules' events. The player and scene events go out as the
    /// logic source, which the render side (EEventSrcType.System) and StageManager subscribe with.
    /// </summary>
    public enum ENTITY_TYPE
    {
        TYPE_PLAYER = EMEventSource.EVENTSOURCE_LOGIC,
        TYPE_SCENE = EMEventSource.EVENTSOURCE_LOGIC,
    }

    /// <summary>
    /// Source of the commands CRenderViewProxy sends to the render side, which registers its
    /// handlers with the logic source (SrcType.SRC_FRONTEND, EM_MESSAGE_TYPE.MT_NOTIFY,
    /// eEventSrcType.eEST_GameLogicModule).
    /// </summary>
    public enum EntityEvent
    {
        MSGEND = EMEventSource.EVENTSOURCE_LOGIC,
    }

    /// <summary>
    /// Controller commands of the scene clients, by the numbers the render side registers.
    /// </summary>
    public enum CONTROLLER_CMD
    {
        /// <summary>
        /// SceneChangeControl's eEvent_SceneChangeCreateFinish.
        /// </summary>
        GAMELOGIC_NEW_SCENE_FINISH = ViewLogicDef.GVIEWCMD_SCENECHANGE_CONTROL_CREATEFINISH,
        /// <summary>
        /// RenderCommandHandler's eCmd_CS_LoadAsset.
        /// </summary>
        GAMELOGIC_LOAD_PREFAB = ViewLogicDef.GVIEWCMD_SCENE_LOAD_PREFAB,
    }

    /// <summary>
    /// Network events of CNetManager. A broken link fires TE_PROCEDURE_CLOSE_NET with the context
    /// false: it is the reconnect event that LoginManager and SceneClient take.
    /// </summary>
    public enum TE_PROCEDURE
    {
        TE_PROCEDURE_CLOSE_NET = DGlobalEvent.EVENT_NET_RECONNECTED,
    }

    public enum TE_LOGIN
    {
        TE_TLBB_NOT_APP_RETURN = 35011,
    }

    public enum TE_SRC_TYPE
    {
        TE_SRV_LOGIN_APP = ENTITY_TYPE.TYPE_PLAYER,
    }

    /// <summary>
    /// Task client events; their source is ModuleExcuteTime.Client.
    /// </summary>
    public static class ClientEvent
    {
        public const ushort TASK_GETANSWER = 35021;
        public const ushort TASK_TOLAFINDANSWER = 35022;
        public const ushort TASK_GETQUESTION = 35023;
        public const ushort TASK_CLOSEQUESTION = 35024;
        public const ushort TASK_REDPOINTSHOW = 35025;
        public const ushort TASK_REDPOINTHIDE = 35026;
        public const ushort TASK_SCORESHOW = 35027;
        public const ushort TASK_SCOREHIDE = 35028;
        public const ushort TASK_CHANGETEXT = 35029;
    }

    public enum ModuleExcuteTime
    {
        Client = EMEventSource.EVENTSOURCE_LOGIC,
    }

    /// <summary>
    /// Where an SDK or execute event comes from. A message from the client's network is one from
    /// the server, so ExecuteModelClient's subscription (network) and unsubscription (server) name
    /// the same source.
    /// </summary>
    public enum emMSGFromType
    {
        MSG_FROM_SERVER = EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
        MSG_FROM_CLIENTNETWORK = MSG_FROM_SERVER,
        /// <summary>
        /// The timeline commands TimelineCtrl takes with eEventSrcType.eEST_RenderView.
        /// </summary>
        MSG_FROM_CLIENTLOGIC = EMEventSource.EVENTSOURCE_LOGIC,
    }

    public enum emCharacterAIExecuteOpcode
    {
        enAI_ExecutePerformCmd = 35031,
        enAI_MoveFailResult = 35032,
        enAI_MoveSucceedResult = 35033,
        enAI_GetDegtee = 35034,
    }

    public enum emEntityEventID
    {
        ENTITY_EVENT_CLIENTCREATE = 35041,
    }

    public enum emLoginOpcode
    {
        enLogin_SendUserInfo = 35042,
    }

    public enum emFormOpcode
    {
        enFormHideAccessTip = 35043,
    }

    public enum emTimelineExecuteOpcode
    {
        /// <summary>
        /// TimelineCtrl's eEventLogic.eEvent_TimelineDestroy (part 002, which part 005 does not
        /// see), with source eEST_RenderView.
        /// </summary>
        enTimeline_DestroyTimeline = 31702,
    }

    /// <summary>
    /// Dispatch flag GameSDK registers with (RegisterModuleEvent: 1 Update, 2 FixedUpdate,
    /// 4 LateUpdate). GameSDK drives its SDK from LateUpdate.
    /// </summary>
    public enum emGameModule
    {
        emGameModLogic = 4,
    }

    public enum ReconnectKind
    {
        Scene = 1,
        ReloadScene = 2,
    }
}
