using GLib.Common;
using GLib.Client;
using GLib.Scripts;

namespace GLib.UI
{
    /// <summary>
    /// Window commands UICommandHandlerAsync registers. Each takes the number GHelp (GameLogicDef)
    /// or the UI's own callers fire the same window command under, so the two sides meet; commands
    /// nobody else names have their own numbers from 33001 up.
    /// </summary>
    public enum OpCodeClient
    {
        SAddSystemTips = GameLogicDef.GVT_ADD_SYSTIP,
        Gamelogic_z_ReConnectShow = GameLogicDef.GVT_ADD_WATING_WINDOW,
        Gamelogic_z_ReConnectHide = GameLogicDef.GVT_REMOVE_WATING_WINDOW,
        Gamelogic_loadingScene = 33001,
        Gamelogic_z_MessageBox_Open = GameLogicDef.GVT_SHOW_COMMOM_MSGBOX,
        Gamelogic_CreateTakePhotoWindow = 33002,
        Gamelogic_PortraitGetPhonePhotoWindow = ViewLogicDef.SHOW_PORTRAIT_PHONE_PHOTO_WINDOW,
        CREATE_Share_WINDOW = ViewLogicDef.EVENT_CREATE_SHARE_WINDOW,
        Gamelogic_MainWindow = GameLogicDef.GVT_A_MAINWINDOW,
        Gamelogic_TranslateWindow = GameLogicDef.GVT_A_TRANSLATEWINDOW,
        Gamelogic_IntroduceWindow = GameLogicDef.GVT_A_INFOWINDOW,
        Gamelogic_MakingWindow = GameLogicDef.GVT_A_MAKINGWINDOW,
        Gamelogic_NPCDialogueWindow = ViewLogicDef.EVENT_CRATE_DIALOGUEWINDOW,
        Gamelogic_XiangQingWindow = GameLogicDef.GVT_A_XIANGQINGWINDOW,
        Gamelogic_HideXiangQingWindow = GameLogicDef.GVT_A_CLOSXIANGQINGWINDOW,
        Gamelogic_ToolWindow = GameLogicDef.GVT_A_TOOLWINDOW,
        Gamelogic_StartMakeWindow = GameLogicDef.GVT_A_STARTMAKEWINDOW,
        Gamelogic_QuestionWindow = GameLogicDef.GVT_A_QUESTIONWINDOW,
        Gamelogic_HideQuestionWindow = GameLogicDef.GVT_A_CLOSQUESTIONWINDOW,
        Gamelogic_LogoWindow = GameLogicDef.GVT_A_LOGOWINDOW,
        Gamelogic_BlackScreenWindow = ViewLogicDef.EVENT_CRATE_BLACKSCREENWINDOW,
        Gamelogic_HideBlackScreenWindow = ViewLogicDef.EVENT_CLOSE_BLACKSCREENWINDOW,
        Gamelogic_SettingsWindow = ViewLogicDef.EVENT_CRATE_SETTINGSWINDOW,
        Gamelogic_HelpWindow = GameLogicDef.GVT_A_HELPWINDOW,
        Gamelogic_ShowcaseWindow = GameLogicDef.GVT_A_SHOWCASEWINDOW,
        Gamelogic_ScoresWindow = GameLogicDef.GVT_A_SCORESWINDOW,
        Gamelogic_HideScoresWindow = GameLogicDef.GVT_A_CLOSSCORESWINDOW,
        Gamelogic_BookWindow = GameLogicDef.GVT_A_BOOKWINDOW,
        Gamelogic_LoginWindow = ViewLogicDef.EVENT_CREATE_LOGINWINDOW,
        RefreshWindow = 33003,
        HideActivity = 33004,
        Gamelogic_WebViewWindow = 33005,
    }

    /// <summary>
    /// Source type of the window commands: the UI source GHelp fires them with
    /// (EMEventSource.EVENTSOURCE_NONE).
    /// </summary>
    public enum ProtoTypeID
    {
        PROTOCOL_CLIENT = EMEventSource.EVENTSOURCE_NONE,
    }

    /// <summary>
    /// Source types of the windows' own events (EMSOURCE_TYPE values).
    /// </summary>
    public enum EM_NotifySourceType
    {
        NSTSystem = EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
        NSTUI = EMSOURCE_TYPE.SOURCE_TYPE_UI,
    }

    /// <summary>
    /// Events of the main, settings, scores, showcase, book and logo windows. Window commands take
    /// their OpCodeClient number; the language change is ViewLogicDef's "language switched" event,
    /// which every window that relabels itself listens to; the showcase's chosen piece is the one
    /// the scene's Showcase shows.
    /// </summary>
    public static class WindowAsyncCmdID
    {
        public const ushort CREATE_TOOL = (ushort)OpCodeClient.Gamelogic_ToolWindow;
        public const ushort CREATE_NPCDIALOG = (ushort)OpCodeClient.Gamelogic_NPCDialogueWindow;
        public const ushort LangueChange = (ushort)ViewLogicDef.EVENT_CHANGE_LANGUAGEAFTER;
        public const ushort WIRE_JUQING = 33011;
        public const ushort SET_MUSIC = 33012;
        public const ushort HIDE_MYWINDOW = 33013;
        public const ushort HideShowCase = 33014;
        public const ushort SHOWCASE_UI = 33015;
        public const ushort GET_TOOL = 33016;
        public const ushort LOAD_MAKING_SHOW = GLib.Common.ConstDefineGM3D.CHANGE_ACHIEVCAM;
        public const ushort SHOWER_AVATAR = 33018;
        public const ushort LOAD_ORAMENTS_SHOW = 33019;
        public const ushort CHANGE_TECINIQUE = 33020;
    }

    /// <summary>
    /// Video window events. RebackMenuKeepLogin is DGlobalEvent's "back to the menu without logging
    /// in again"; UIType.BorderLayoutPanel names the same event as BorderLayoutPanel here.
    /// </summary>
    public enum UIEventID
    {
        RebackMenuKeepLogin = DGlobalEvent.INFORM_GO_BACK_MEUN_NOT_LOGINOUT,
        BorderLayoutPanel = 33021,
        OnUIVideoDoubleClick = 33022,
        LockVideo = 33023,
        AvproPlayVideoResource = 33024,
        InternetStateChange = 33025,
        CardBack = 33026,
        CardClose = 33027,
        BlockUnityInput = 33028,
    }

    public enum UIType
    {
        BorderLayoutPanel = UIEventID.BorderLayoutPanel,
    }

    /// <summary>
    /// Loading and language events of the engine source. The scene-change ones are the events the
    /// render side's SceneManager fires while a scene loads (ESystemEvent).
    /// </summary>
    public enum EEventDefine
    {
        EVT_ENGINE_SCENE_CHANGEBEGIN = ESystemEvent.SCENE_LoadStart,
        EVT_ENGINE_SCENE_CHANGEPROCESS = ESystemEvent.SCENE_LoadProgress,
        EVT_ENGINE_SCENE_CHANGEEND = ESystemEvent.SCENE_LoadFinish,
        EVT_SCENE3D_TIPS = ESystemEvent.SHOW_TIPSMESSAGE,
        EVT_SCENE_UPDATE = 33031,
        EVT_UI_NOTIFY_LOADING_END = 33032,
        EVENT_UI_TEXT_ACQUIRE_ZH = 33033,
        EVENT_UI_TEXT_ACQUIRE_EN = 33034,
    }

    /// <summary>
    /// Timer ids of LoginWindow.
    /// </summary>
    public enum ETimerEvent
    {
        WaitCode = 1,
        LoginOutTime = 2,
        LoginOneClickState = 3,
        OpenMouthOnTouchBack = 4,
        SendSmsOutTime = 5,
    }

    /// <summary>
    /// Timer id of TipsFingerWindow.
    /// </summary>
    public static class EnumTimerID
    {
        public const int TimerGuazi = 1;
    }

    /// <summary>
    /// Login window events: Login is DGlobalEvent's login-success event, which LoginWindow
    /// subscribes to together with the register-ok event EGameEvent.RegisterSucceed; Relogin, fired
    /// when a login button is clicked, is the event GameSDK clears its user on; OpenMain, on which
    /// the login window closes, is LoginManager's login-finished event.
    /// </summary>
    public enum EGUIEvent
    {
        Login = DGlobalEvent.EVENT_LOGIN_STATE_LOGIN_SUCCESS,
        OpenMain = LoginEventType.LoginFinish,
        Relogin = emLoginOpcode.enLogin_SendUserInfo,
    }

    /// <summary>
    /// Source types of LoginWindow's events (EMSOURCE_TYPE values).
    /// </summary>
    public enum EM_GLOBAL_EVENT_SRC_TYPE
    {
        EGEST_SYSTEM = EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
        EGEST_GAME = EMSOURCE_TYPE.SOURCE_TYPE_UI,
    }

    /// <summary>
    /// Last login state LoginWindow keeps; EUS_SELECT is the 1 LoginManager stores on success.
    /// </summary>
    public static class SDK
    {
        public enum UserState
        {
            EUS_SELECT = 1,
        }
    }

    /// <summary>
    /// Events of LoginManager. The scene-ready, connect and reconnect events are the client's
    /// (EVENTID) ones, fired with the logic source; LoginSuccess is the login-success event
    /// LoginWindow takes as EGUIEvent.Login, which the login module fires when the account login
    /// has succeeded and it goes on to the game server.
    /// </summary>
    public enum SocketEventType
    {
        LoginSuccess = DGlobalEvent.EVENT_LOGIN_STATE_LOGIN_SUCCESS,
        ConnectSuccessEvent = EVENTID.EventNetConnnected,
    }

    public enum GameSceneType
    {
        SceneReadyOK = EVENTID.EventClientReady,
    }

    public enum LoginEventType
    {
        SendReConnect = EVENTID.EventNetReconnecd,
        LoginFinish = 33051,
    }

    public enum GameLogicEvent
    {
        EventLoginOut = DGlobalEvent.EVENT_LOGIN_OUT,
    }

    public enum SysEventType
    {
        LoginConnectSceneBefore = 33052,
    }

    public enum WindowLoadingEventType
    {
        RequestWindowCreate = 33053,
    }

    public enum WindowEventType
    {
        PlayNextFloatingMessage = 33054,
    }

    /// <summary>
    /// Source types of LoginManager's events: the logic source the client fires with, and the UI
    /// source.
    /// </summary>
    public static class EventExecuteType
    {
        public const byte SelfPlayer = (byte)ENTITY_TYPE.TYPE_PLAYER;
        public const byte UI = (byte)EMSOURCE_TYPE.SOURCE_TYPE_UI;
    }

    /// <summary>
    /// LoginManager's ModuleDispatch flag: it runs on FixedUpdate (flag 2).
    /// </summary>
    public static class ModuleLoadCoreEvent
    {
        public const uint FirstModuleLoadOk = 2;
    }

    /// <summary>
    /// Quiz and photo events. The quiz window's answer events go out and come in with the UI
    /// source.
    /// </summary>
    public static class ONLINE_EVENT
    {
        public const ushort ONLINE_EVENT_QUEST_CURRENT_QUE = 33061;
        public const ushort ONLINE_EVENT_QUEST_INIT = 33062;
        public const ushort ONLINE_EVENT_QUEST_PLAY_VIDEO = 33063;
        public const ushort ONLINE_EVENT_QUEST_CHANGE_LANGUE = 33064;
        public const ushort ONLINE_EVENT_MUSIC_CONTROL = 33065;
        public const ushort ONLINE_EVENT_CHANGE_SCENE = 33066;
        public const ushort ONLINE_EVENT_TAKE_PHOTO_RESULT = 33067;
    }

    public static class EVENT_SOURCE
    {
        public const byte EVENT_SOURCE_UI = (byte)EMSOURCE_TYPE.SOURCE_TYPE_UI;
        public const byte EVENT_SOURCE_CLIENT = (byte)EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM;
        public const byte EVENT_SOURCE_PLATFORM = (byte)EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM;
    }

    /// <summary>
    /// Web view window events; the create event carries the web view's config.
    /// </summary>
    public enum WINDOW_EVENT
    {
        INFORM_WEBVIEW_CREATE = ViewLogicDef.EVENT_CREATE_WEBVIEW_WINDOW,
        INFORM_WEBVIEW_CLOSE = 33071,
        INFORM_WEB_EXECUTE_OVER = 33072,
    }

    public static class EVENT_SUBSCIBE_TYPES
    {
        public const byte ESFPS_KIND_DEFAULT = (byte)EMSOURCE_TYPE.SOURCE_TYPE_UI;
    }

    public enum ListenerType
    {
        MT_WEB_BACK = 33073,
    }

    /// <summary>
    /// The "type" argument a page's script call carries; asynchronous calls answer later.
    /// </summary>
    public enum JavaScriptToType
    {
        Asynchronous = 1,
    }

    /// <summary>
    /// UIHelper's commands.
    /// </summary>
    public static class CS_COMMAND
    {
        public const ushort CMD_WEBVIEW_SHOW_WEBBROWSER_WINDOW = 33085;
        public const ushort CMD_GAMEOBJECT_UIADAPTE_SCREEN = 33081;
        public const ushort CMD_CREATE_GENERALTASK_WINDOW = 33082;
        public const ushort CMD_ASTROLABE_INITWINDOW = 33083;
        public const ushort CMD_ASTROLABE_IS_SHOW_WUNDOW = 33084;
    }

    public enum ENUM_EVENT_SINK_SRC_TYPE
    {
        ENUM_EVENT_SINK_SRC_TYPE_DEFAULT = EMSOURCE_TYPE.SOURCE_TYPE_UI,
    }

    /// <summary>
    /// Events of the tool, translate and help windows. The language change is the one
    /// SettingsWindow fires (WindowAsyncCmdID.LangueChange), and the show-window command carries a
    /// cmd_SettingsWindow to the settings window command.
    /// </summary>
    public static class GameMessageSource
    {
        public const byte SMS_UI = (byte)EM_NotifySourceType.NSTUI;
    }

    public enum GameConfigXingQingStore
    {
        DressController = EMSOURCE_TYPE.SOURCE_TYPE_UI,
    }

    public enum EToolShowState
    {
        AllClose = ToolShowStatue.None,
    }

    /// <summary>
    /// Camera positions (camera table ids) of the making views of the broom and ornaments crafts.
    /// </summary>
    public static class GlobalConst
    {
        public const int BroomCamera = 21;
        public const int OrnamentsCamera = 32;
    }

    /// <summary>
    /// Events of the drag-to-resize widgets.
    /// </summary>
    public static class IGMsg
    {
        public const ushort MSG_CHANGE_MODELSIZE_UI = 33091;
        public const ushort MSG_CHANGE_MODELSCALE_UI = 33092;
    }

    public enum FormDepend
    {
        FormDepEntityManager = EMSOURCE_TYPE.SOURCE_TYPE_UI,
    }

    /// <summary>
    /// CUILoader's UI preload event.
    /// </summary>
    public enum EMLOGIC_UI
    {
        EMLOGIC_UI_PRELOADUI = EMEventType.ET_Sys,
    }

    public enum EMLogic
    {
        EL_UIManager = EMSOURCE_TYPE.SOURCE_TYPE_UI,
    }

    /// <summary>
    /// Build kind DebugInfo compares with GHelp.GetReleaseVer (ProductConfig's ReleaseVer, 1 when
    /// unset).
    /// </summary>
    public enum RELEASE_VER
    {
        RV_Release = 1,
    }

    /// <summary>
    /// Background music of the logo window (audio table id).
    /// </summary>
    public enum AudioCamp
    {
        Invoid = 1,
    }

    /// <summary>
    /// Buttons of the message box as CMessageBoxCallBack reads them: the first button (key 0) is
    /// the confirm button, as GHelp's message boxes add it.
    /// </summary>
    public enum EMNanMessageRelust
    {
        Sure = 0,
        Cancel = 1,
    }
}

namespace GLib
{
    /// <summary>
    /// Events of the making window. The settings window command and the language change meet
    /// their OpCodeClient/WindowAsyncCmdID numbers; RefreshTaskInfo is the render side's "task
    /// begins" event carrying the TaskInfo, TaskComplete its "tool used on a step" event (task
    /// id as source id, tool id as context), and the making window's showing starts the task
    /// (TaskManager's Task_BeginAction). The others have their own numbers.
    /// </summary>
    public static class ActionID
    {
        public const ushort WID_SYSTEMWINDOW = (ushort)GLib.UI.OpCodeClient.Gamelogic_SettingsWindow;
        public const ushort WID_LANGUAGE = GLib.UI.WindowAsyncCmdID.LangueChange;
        public const ushort RefreshTaskInfo = (ushort)GLib.Common.GameEvent.qk_TaskBegin_Sender;
        public const ushort TaskComplete = (ushort)GLib.Common.GameEvent.GameUseTool;
        public const ushort ViewChangeView = 33101;
        public const ushort WID_UPDATETOOL = 33102;
        public const ushort WID_UPDATECOLOR = 33103;
        public const ushort WID_UPDATETOOLSIM = 33104;
        public const ushort WID_UPDATETEM = 33105;
        public const ushort TaskNextClose = 33106;
        public const ushort HideTaskWindow = 33107;
        public const ushort WID_UPDATEUISTETUS = 33108;
        public const ushort WID_CLOSETISHI = 33109;
        public const ushort WID_MAKEWINDOW = (ushort)GLib.Common.GameEvent.Task_BeginAction;
        public const ushort HIDEUI = 33111;
        public const ushort HideBottom = 33112;
        public const ushort WID_UPDATESPECIALEFFECT = 33113;
        public const ushort HIDEBOTHUI = 33114;
        public const ushort UNLOCKSCENE = 33115;
        public const ushort WID_ENDREDO = 33116;
        public const ushort WID_CHANGETASK = 33117;
    }
}

namespace GLib.Common
{
    /// <summary>
    /// Events of the tool detail window. Its own double-click event goes out with
    /// ParamType.object_param and comes back in with the UI source, and Event_ToolIdelIntro is the
    /// language change.
    /// </summary>
    public enum GlobalEvent
    {
        Event_ShowLabel = 33121,
        Event_HideLabel = 33122,
        Event_IdelToolShow = 33123,
        Event_ToolIdelIntro = ViewLogicDef.EVENT_CHANGE_LANGUAGEAFTER,
        GOrderEvent_ID_ChangeGizmosState = 33124,
        GamePlay_PacForTool = 33125,
        GamePlay_InsertTool = 33126,
        Event_OutLineEnable = 33127,
    }

    /// <summary>
    /// Source types the tool detail window fires with; int_param is also its camera move's
    /// animation type (1, the eased move).
    /// </summary>
    public static class ParamType
    {
        public const int int_param = 1;
        public const int object_param = (int)EMSOURCE_TYPE.SOURCE_TYPE_UI;
    }

    public enum GizmosState
    {
        NONE = 0,
        COPY = 1,
    }

    /// <summary>
    /// The tool detail window's rotating look at the model: its camera position and move speed.
    /// </summary>
    public static class Camera_State
    {
        public const int LOOK_ROTATE = 11;
    }

    public static class CameraConst
    {
        public const float RotateSpeed = 5f;
    }

    /// <summary>
    /// The idle tool's request to show its detail window; the sub-command is the source type.
    /// </summary>
    public enum TOOLIDLE_SUBCMD
    {
        TOOLIDLE_SHOW_XIANQING = EMSOURCE_TYPE.SOURCE_TYPE_UI,
    }

    /// <summary>
    /// Events of the button, drag and loop-list widgets (system source).
    /// </summary>
    public enum GameMessageDefine
    {
        Button_Can_Touch = 33131,
        Model_After_CreateUnitView = 33132,
        UITextureDragSize = 33133,
    }

    public enum SrcTypeSystemEnum
    {
        ESTE_Net_System = EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
    }

    /// <summary>
    /// Events of the photo window.
    /// </summary>
    public static class GEventID
    {
        public const ushort OPEN_SAVE_IMAGE = 33141;
        public const ushort CLOSE_GAME_SAVE_IMAGE = 33142;
        public const ushort BK_CLOSE_CARMERA = 33143;
        public const ushort LEAVE_FPS_GAME = 33144;
    }

    public enum EMFSrcType
    {
        UI = EMSOURCE_TYPE.SOURCE_TYPE_UI,
    }

    /// <summary>
    /// Events of the login, tool, translate and help windows, and the game state change StateManager
    /// (boot part) listens to: DGlobalEvent's state change, which the game client fires. The
    /// language change is SettingsWindow's, and the show-window command is the settings window
    /// command. LoginFail is the event the SDK fires when its login fails.
    /// </summary>
    public enum EGameEvent
    {
        EVENT_GAME_STATE_CHANGE = DGlobalEvent.EVENT_STATE_CHANGE,
        RegisterSucceed = DGlobalEvent.EVENT_LOGIN_STATE_REGISTER_OK,
        EVENT_CLICK_MT_GAMECONFIGXING_STORE_LANGUAGE_CHANGERC = GLib.UI.WindowAsyncCmdID.LangueChange,
        EVENT_CMD_MT_GAMECONFIGXING_GUI_SHOWWINDOW = GLib.UI.OpCodeClient.Gamelogic_SettingsWindow,
        GetCityInfo = 33151,
        DelayLoginSucceed = 33152,
        LoginFail = emFormOpcode.enFormHideAccessTip,
        EVENT_HELPSINGLE = 33154,
        EVENT_CLICK_MT_GAMECONFIGXING_GUI_TOOLTYPE_CLOSEBTN = 33155,
        EVENT_CLICK_MT_GAMECONFIGXING_STORE_MOTHODMENU = 33156,
    }
}

namespace GLib.UI
{
    /// <summary>
    /// Wire ids of LoginManager's scene-server-ready message: the scene module and its
    /// SceneServerReady_CS code.
    /// </summary>
    public enum CS_MAINID
    {
        CS_MAINID_SCENE = game.proto.MSG_MODULEID.Scene,
    }

    public enum CS_SUBID_SCENE
    {
        SCENE_CS_SERVERREADY = game.scene.SceneMessageCodes.CodeSceneServerReadyCs,
    }
}
