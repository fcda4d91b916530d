/*
 * Hosts every client-side module. On Awake it constructs each module, creates the core ones
 * directly, registers the rest with CGameLoader under the game state they belong to, and finally
 * creates GameClient, whose state machine drives loading. Unity's Update, LateUpdate and
 * FixedUpdate are forwarded through ModuleDispatch at most once every 0.05 seconds each, while the
 * network manager is ticked on every fixed step. Pause and focus changes set the foreground flag
 * on ProductGlobal and may trigger a reconnect, and other code reaches the modules through the
 * read-only properties.
 */
using GLib;
using GLib.Common;
using GLib.Client;
using GLib.Client.Entity;
using GLib.Client.Scheme;
using GLib.Lua;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System;
using GLib.Render;
using GLib.UI;

namespace GLib.Boot
{
    public class CGame : MonoBehaviourEX<CGame>, IGame
    {
        /// <summary>
        /// Becomes true once every module is constructed and the core modules are created. It stays
        /// false if Init throws before that point, but stays true if only the later registration in
        /// Create throws.
        /// </summary>
        public bool IsInit { get; private set; }
        /// <summary>
        /// Realtime stamps of the last dispatched tick for each Unity callback, compared against
        /// the 0.05 s throttles below.
        /// </summary>
        private float m_LastTickFixedUpdate = 0;
        private float m_LastTickUpdate = 0;
        private float m_LastTickLateUpdate = 0;
        private Transform m_transform = null;
        private int m_ClickEscape = 0;
        /// <summary>
        /// Ticks of the moment the app last came to the foreground; null while it is in the
        /// background.
        /// </summary>
        private TimeSpan? m_IntoTimeSpan;
        private DateTime m_ClickEscapeDtetime;
        private GameClient m_GameClient = null;
        private ModuleDispatch m_moduleDispatch = null;
        private CGameLoader m_gameLoader = null;
        private INetManager m_netManager = null;
        private ITimerManager m_timeMgr = null;
        private IEventEngine m_eventEngine = null;
        private IProductModule m_GameModule = null;
        private IStateManagerModule m_StateManagerModule = null;
        private IRenderLoader m_RenderLoader = null;
        private IRenderViewProxy m_renderViewProxy = null;
        private IEntityClient m_entityClient = null;
        private CTraceModule m_trace = null;
        private ISchemeCenter m_schemeCenter = null;
        private IResManager m_ResManager = null;
        private IBuffClient m_buffClient = null;
        private IEffectClient m_effctClient = null;
        private IUILoader m_UILoader = null;
        private ILoginManager m_LoginManager = null;
        private ILoginModule m_LoginModule = null;
        private IGameSDK m_GameSDK = null;
        private ILuaManager m_luaManager = null;
        private IMoveController m_moveController = null;
        private IButtonControl m_buttonControl = null;
        private ILoadingControler m_loadingControl = null;
        private ISceneInfoClient m_sceneInfoClient = null;
        private IControlManager m_ControlManager = null;
        private INavigationManager m_NavigationManager = null;
        private IEffectViewManager m_EffectViewManager = null;
        private ITankClient m_TankClient = null;
        private IExecuteModelClient m_executeModelClient = null;
        private ISceneClient m_sceneClient = null;
        private ITaskClient m_taskClient = null;
        private IVoiceControl m_voiceControl = null;
        private ISceneModelClient m_sceneModelClient = null;
        private IMessageBoxCallBack m_messageBoxCallBack = null;
        private ILuaHttpClient m_luaHttpClient = null;
        private ITimelineClient m_timelineClient = null;
        private IToolMgr m_toolMgr = null;
        private ITechnoMgr m_technoMagr = null;
        private ITaskMgr m_taskMgr = null;
        private IOperateManger m_operateManger = null;
        public Transform GlobalTransform => m_transform;
        public IGameClient GameClient => m_GameClient;
        public ITimerManager TimerManager => m_timeMgr;
        public IEventEngine EventEngine => m_eventEngine;
        public CGameLoader GameLoader => m_gameLoader;
        public INetManager NetManager => m_netManager;
        public IProductModule GameModule => m_GameModule;
        public IStateManagerModule StateManagerModule => m_StateManagerModule;
        public IRenderLoader RenderLoader => m_RenderLoader;
        public IRenderViewProxy RenderViewProxy => m_renderViewProxy;
        public IEntityClient EntityClient => m_entityClient;
        public CTraceModule TraceModule => m_trace;
        public ISchemeCenter SchemeCenter => m_schemeCenter;
        public IResManager ResManager => m_ResManager;
        public IBuffClient BuffClient => m_buffClient;
        public IEffectClient EffectClient => m_effctClient;
        public IUILoader UILoader => m_UILoader;
        public ILoginManager LoginManager => m_LoginManager;
        public ILoginModule LoginModule => m_LoginModule;
        public IGameSDK GameSDK => m_GameSDK;
        public ILuaManager LuaManager => m_luaManager;
        public IMoveController MoveController => m_moveController;
        public IButtonControl ButtonControl => m_buttonControl;
        public ILoadingControler LoadingControler => m_loadingControl;
        /// <summary>
        /// Derived on each access from the render loader rather than stored, so it is null until
        /// RenderLoader exists.
        /// </summary>
        public IEntityFactory EntityFactory => m_RenderLoader != null ? m_RenderLoader.GetEntityFactory() : null;
        public IControlManager ControlManager => m_ControlManager;
        public IExecuteModelClient ExecuteModelClient => m_executeModelClient;
        public ISceneClient SceneClient => m_sceneClient;
        public ISceneModelClient SceneModelClient { get => m_sceneModelClient; }
        public INavigationManager NavigationManager { get => m_NavigationManager; }
        public IEffectViewManager EffectViewManager { get => m_EffectViewManager; }
        public IMessageBoxCallBack MessageBoxCallBack { get => m_messageBoxCallBack; }
        public ILuaHttpClient LuaHttpClient { get => m_luaHttpClient; }
        public ITimelineClient TimelineClient => m_timelineClient;
        public IToolMgr ToolMgr => m_toolMgr;
        public ITechnoMgr TechnoMgr => m_technoMagr;
        public ITaskMgr TaskMgr => m_taskMgr;
        public IOperateManger OperateManger => m_operateManger;

        // Use this for initialization
        public override void Awake()
        {
            // Stamped before base.Awake so the boot trace in CBoot can report when CGame started.
            LoadBootManager.Instance.m_CGameDateTime = DateTime.Now;
            base.Awake();

            Screen.fullScreen = true;

            // Done before Init, which ends by creating GameClient, and GameClient fires its
            // state-change events through GlobalGame.Instance.
            GlobalGame.SetGame(this);
            IsInit = false;
            m_transform = transform;
            // Any exception from construction, creation or registration is logged in three parts
            // and swallowed. Awake therefore completes and the component stays alive with whatever
            // modules were built.
            try
            {
                Init();
            }
            catch (Exception ex)
            {
                Debug.LogError("Init error ex.Source=" + ex.Source);
                Debug.LogError("Init error ex.message=" + ex.Message);
                Debug.LogError("Init error ex stack=" + ex.StackTrace);
            }
        }

        void Init()
        {
            // Every module is constructed first and only a few are created here. The remaining
            // ones are handed to the loader in Create, which decides when they load.
            m_trace = new CTraceModule();
            m_moduleDispatch = new ModuleDispatch();

            //基础模块
            m_timeMgr = new CTimerManager();
            m_eventEngine = new CEventEngine();
            m_gameLoader = new CGameLoader();

            //网络  
            m_netManager = new CNetManager();
            m_LoginManager = new LoginManager();
            m_LoginModule = new CLoginModule();

            //游戏主客户端模块
            m_GameClient = new GameClient();
            //分区仍然未定，模块分为Render2D层，逻辑层等部分（原来只有三部分，这里再加了一部分在产品服务器里面负责产品、平台状态切换）
            m_GameModule = new CProductModule();
            m_StateManagerModule = new StateManagerModule();

            //Render2D层
            m_renderViewProxy = new CRenderViewProxy();

            //逻辑层
            m_entityClient = new CEntityClient();
            m_RenderLoader = new RenderLoader();
            m_NavigationManager = new NavigationManager();
            m_sceneModelClient = new SceneModelClient();
            m_schemeCenter = new CSchemeCenter();

            m_ResManager = new GResManager();

            m_buffClient = new CBuffClient();
            m_effctClient = new CEffectClient();
            m_UILoader = new CUILoader();

            m_moveController = new CMoveController();
            m_EffectViewManager = new CEffectViewManager();

            m_luaManager = new LuaManager();

            m_buttonControl = new CButtonControl();
            m_loadingControl = new LoadingControler();
            m_sceneInfoClient = new SceneInfoClient();
            m_GameSDK = new GameSDK();

            m_ControlManager = new CControlManager();
            m_TankClient = new CTankClient();

            m_executeModelClient = new ExecuteModelClient();
            m_sceneClient = new SceneClient();
            m_taskClient = new TaskClient();
            m_voiceControl = new CVoiceControl();

            // Unlike the other modules, this one is a component added to the same GameObject, so
            // it shares that object's lifetime.
            m_messageBoxCallBack = gameObject.AddComponent<CMessageBoxCallBack>();
            m_luaHttpClient = new LuaHttpClient();
            m_timelineClient = new TimelineClient();

            m_toolMgr = new ToolManager();

            m_technoMagr = new TechnologyManger();
            m_taskMgr = new TaskManager();
            m_operateManger = new OperateManger();

            // Core services are created in this order before any registration: trace, dispatch,
            // timers, events, loader and message box. GameClient.Create later needs the
            // dispatcher, the loader and the event engine to exist.
            m_trace.Create(null);
            m_moduleDispatch.Create();

            m_timeMgr.Create();
            m_eventEngine.Create();
            m_gameLoader.Create();
            m_messageBoxCallBack.Create();

            // Set before Create, so it only reflects that construction and the core creates
            // succeeded.
            IsInit = true;
            Create();
        }

        /// <summary>
        /// Registers each module with the loader under a name and the GameState at which it is
        /// required. Modules given no state default to CreateClient with a 3 second timeout.
        /// GameClient advances its state only when the loader reports the modules of the next state
        /// finished.
        /// </summary>
        public void Create()
        {
            // The network manager is the only module tied to the Create state, so it is the only
            // registration GameClient's Init-to-Create check can wait on.
            Reg("NetManager", m_netManager, GameState.Create);

            Reg("RenderViewProxy", m_renderViewProxy);
            Reg("StateManagerModule", m_StateManagerModule);
            Reg("RenderLoader", m_RenderLoader, GameState.CreateClient, 3, true);

            //逻辑层
            Reg("UILoader", m_UILoader);
            // The scheme center gets a 5 second timeout, where the other explicitly timed modules
            // use 3.
            Reg("SchemeCenter", m_schemeCenter, GameState.CreateClient, 5, true);
            Reg("ResManager", m_ResManager, GameState.CreateClient, 3, true);
            Reg("LuaManager", m_luaManager, GameState.CreateClient, 3, true);
            Reg("ControlManager", m_ControlManager, GameState.CreateClient);
            Reg("GameSDK", m_GameSDK, GameState.CreateClient);

            //登录
            Reg("LoginModule", m_LoginModule, GameState.Login);
            // Modules from here on are registered for the Game state, so GameClient stays in Login
            // until they report loaded and the login handler reports its end.
            Reg("m_SceneInfoClient", m_sceneInfoClient, GameState.Game);
            Reg("m_sceneClient", m_sceneClient, GameState.Game);
            Reg("TaskClient", m_taskClient, GameState.Game);
            Reg("VoiceControl", m_voiceControl, GameState.Game);
            Reg("m_sceneModelClient", m_sceneModelClient, GameState.Game);

            Reg("LoginManager", m_LoginManager, GameState.Game);
            Reg("MoveController", m_moveController, GameState.Game);
            Reg("EffectViewManager", m_EffectViewManager, GameState.Game);

            Reg("EntityClient", m_entityClient, GameState.Game);

            Reg("BuffClient", m_buffClient, GameState.Game);
            Reg("BuffEffectClient", m_effctClient, GameState.Game);
            Reg("NavigationManager", m_NavigationManager, GameState.Game);
            Reg("AssemblingClient", m_executeModelClient, GameState.Game);
            Reg("LuaHttpClient", m_luaHttpClient, GameState.Game);
            Reg("TimelineClient", m_timelineClient, GameState.Game);
            Reg("ButtonControler", m_buttonControl, GameState.Game);
            Reg("LoadingControler", m_loadingControl, GameState.Game);
            Reg("m_toolMgr", m_toolMgr, GameState.Game);
            Reg("Technolohgy", m_technoMagr, GameState.Game);
            Reg("taskMgr", m_taskMgr, GameState.Game);
            Reg("m_operateManger", m_operateManger, GameState.Game);

            // Must run last, because GameClient.Create starts loading the registered modules, so
            // every Reg should precede it.
            m_GameClient.Create();
        }

        /// <summary>
        /// The default flag 7 is used unless a module passes its own, as GameClient does with 2.
        /// </summary>
        public void RegisterModuleEvent(IModule module, uint eventFlag = 7)
        {
            m_moduleDispatch.RegisterModuleEvent(module, eventFlag);
        }

        public void UnRegisterModuleEvent(IModule module)
        {
            m_moduleDispatch.UnRegisterModuleEvent(module);
        }

        /// <summary>
        /// Forwards the name, state and timeout to CGameLoader.Reg and returns the loader's result.
        /// </summary>
        bool Reg(string strModuleName, IModule module, GameState nLoadState = GameState.CreateClient, float fTimeOut = 3f, bool bAsyn = false)
        {
            return m_gameLoader.Reg(strModuleName, module, nLoadState, fTimeOut, false);
        }

        /// <summary>
        /// Stops coroutines started on this component, then releases the trace module and the
        /// module dispatcher. The null checks cover an Init that failed before creating them.
        /// </summary>
        public void Release()
        {
            StopAllCoroutinesEx();
            if (m_trace != null)
            {
                m_trace.Release();
            }
            if (m_moduleDispatch != null)
            {
                m_moduleDispatch.Release();
            }
        }

        public void Update()
        {
            // Time.realtimeSinceStartup ignores timeScale, so the throttle holds even when game
            // time is paused or scaled. For example, with the last tick at 1.00 s, a frame at 1.03
            // s returns early, while one at 1.06 s dispatches and becomes the new reference.
            float fNow = Time.realtimeSinceStartup;
            if ((fNow - m_LastTickUpdate) < 0.05f)
            {
                return;
            }
            m_LastTickUpdate = fNow;
            m_moduleDispatch.DispatchUpdate();
        }

        public void LateUpdate()
        {
            float fNow = Time.realtimeSinceStartup;
            if ((fNow - m_LastTickLateUpdate) < 0.05f)
            {
                return;
            }
            m_LastTickLateUpdate = fNow;
            m_moduleDispatch.DispatchLateUpdate();
        }

        public void FixedUpdate()
        {
            // Network processing runs on every fixed step, ahead of and outside the throttle that
            // limits timers and module fixed updates.
            m_netManager.FixedUpdate();

            float fNow = Time.realtimeSinceStartup;
            if ((fNow - m_LastTickFixedUpdate) < 0.05f)
            {
                return;
            }
            m_LastTickFixedUpdate = fNow;

            // Timers and module FixedUpdate calls run at most once every 0.05 s of real time.
            m_timeMgr.Dispatch(20);
            m_moduleDispatch.DispatchFixedUpdate();
        }

        /// <summary>
        /// 安卓手机点击HOME键会调用onApplicationPause
        /// </summary>
        /// <param name="pause"></param>
        public void OnApplicationPause(bool pause)
        {
            // On pause, the elapsed session is measured before the entry time is cleared, because
            // SetCurrentSessionTime needs the stored value.
            if (pause)
            {
                SetCurrentSessionTime();
                m_IntoTimeSpan = null;
                SetForontDesk(false);
            }
            else
            {
                SetForontDesk(true);
                // Stores the current DateTime ticks as a TimeSpan so the next pause or focus loss
                // can measure time spent in the foreground.
                this.m_IntoTimeSpan = new TimeSpan?(new TimeSpan(DateTime.Now.Ticks));
                if (GlobalGame.Instance != null)
                {
                    SetSwitchForeground();
                }
            }
        }

        /// <summary>
        /// Publishes the foreground flag to ProductGlobal, and on going to the background schedules
        /// ChecBackStage 5 seconds later.
        /// </summary>
        void SetForontDesk(bool bState)
        {
            ProductGlobal.Instance.SetIsForontDesk(bState);
            if (!bState)
            {
                // Invoke looks the method up by its name string, so renaming ChecBackStage breaks
                // this call without a compile error.
                Invoke("ChecBackStage", 5);
            }
        }

        /// <summary>
        /// 退到后台检查状态，暂时为切换账号
        /// </summary>
        void ChecBackStage()
        {
            ProductGlobal.Instance.CheckIntoBackStage();
        }

        static void SetSwitchForeground()
        {
            if (UIHelper.Instance != null)
            {
                if (GHelp.GetLayoutModel() == LayoutModel.AcrossModel)
                {
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// 摄像机或组件失去焦点会调用OnApplicationFocus falsecamera.main，如按Ctrl+subr贴图或打开组件摄像机
        /// </summary>
        /// <param name="focus"></param>
        public void OnApplicationFocus(bool focus)
        {
            if (focus)
            {
                SetForontDesk(true);
                this.m_IntoTimeSpan = new TimeSpan?(new TimeSpan(DateTime.Now.Ticks));
                if (GlobalGame.Instance != null)
                {
                    SetSwitchForeground();
                }
                // Reconnects only if the socket is down while the user is logged in.
                if (m_netManager != null && m_netManager.Connected == false)
                {
                    if (m_LoginManager != null && m_LoginManager.GetNowLoginState() == LoginState.LoginFinish)
                        m_netManager.NotifyReconnection();
                }
            }
            else
            {
                // Focus loss takes the same steps as pause in a different order: background is
                // flagged first, then the session time is taken.
                SetForontDesk(false);
                SetCurrentSessionTime();
                this.m_IntoTimeSpan = null;
            }
        }

        /// <summary>
        /// Reads the foreground entry time only when one is stored; Duration keeps the difference
        /// non-negative if the clock moved back.
        /// </summary>
        void SetCurrentSessionTime()
        {
            if (m_IntoTimeSpan.HasValue)
            {
                TimeSpan now = new TimeSpan(DateTime.Now.Ticks);
                TimeSpan elapsed = now.Subtract((TimeSpan)m_IntoTimeSpan).Duration();
            }
        }

        public void OnApplicationQuit()
        {
            // Unlike Release, this does not stop coroutines or release the module dispatcher.
            SetCurrentSessionTime();
            m_netManager.Release();
            m_trace.Release();
        }

        /// <summary>
        /// 没加自动停止协程管理调用
        /// </summary>
        /// <param name="routine"></param>
        /// <returns></returns>
        public Coroutine StartCoroutineEx(IEnumerator routine)
        {
            // These wrappers let other code start or stop coroutines on this component. Such
            // coroutines end if this GameObject is deactivated or the component is destroyed.
            return StartCoroutine(routine);
        }

        public Coroutine StartCoroutineEx(string methodName)
        {
            // The name form only finds a method on this component, and only StopCoroutineEx with
            // the same name can stop it.
            return StartCoroutine(methodName);
        }

        public Coroutine StartCoroutineEx(string methodName, object value)
        {
            return StartCoroutine(methodName, value);
        }

        public Coroutine StartCoroutine_AutoEx(IEnumerator routine)
        {
            return StartCoroutine(routine);
        }

        public void StopAllCoroutinesEx()
        {
            StopAllCoroutines();
        }

        public void StopCoroutineEx(string methodName)
        {
            StopCoroutine(methodName);
        }

        public void StopCoroutineEx(Coroutine routine)
        {
            StopCoroutine(routine);
        }
    }
}
