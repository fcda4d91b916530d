/*
 * Runs the client's top-level state machine, which advances from Init through Create, CreateClient
 * and Login to Game. Each step waits until CGameLoader reports that stage's modules loaded and the
 * matching state handler reports it has ended. CGame creates it last in its setup: its Create
 * starts module loading, and its FixedUpdate runs DoTask, which polls each state at most every 0.5
 * seconds. Every transition goes through SetState, which runs the exit and then the enter handlers
 * and fires a game-state-change event. Two subscribed events switch the client to Logout or back
 * to Login.
 */
using GLib.Common;
using System;

namespace GLib.Boot
{
    public class GameClient : IModule, IGameClient, IEventExecuteSink, IEventSink
    {
        /// <summary>
        /// Per-state arrays of eight slots indexed by (int)GameState, so every state value must be
        /// below 8 or these lookups throw.
        /// </summary>
        private float[] m_fStateTime = new float[8];
        private bool[] m_bRequestEnter = new bool[8];
        private float[] m_bRequestEnterTime = new float[8];
        /// <summary>
        /// Minimum gap between checks for each slot. With 0.5 s and a last check at 10.0 s, the
        /// next check runs no earlier than 10.5 s.
        /// </summary>
        private float[] m_fIntervalTime = new float[8];
        private float[] m_fLastCheckTime = new float[8];
        private float fNow = 0;
        /// <summary>
        /// Inside this class it changes only through SetState, which keeps the request flags and
        /// timestamps in step.
        /// </summary>
        public GameState m_nState = GameState.Init;
        private EnterGameContext m_EnterGameContext;
        private GameStateInit m_Init = null;
        private GameStateCreate m_Create = null;
        private GameStateLogin m_Login = null;
        private GameStateGame m_Game = null;

        /// <summary>
        /// Set by the constructor, so it refers to the most recently constructed GameClient.
        /// </summary>
        private static GameClient m_instance;

        public static GameClient Instance
        {
            get
            {
                return GameClient.m_instance;
            }
        }

        public GameStateInit InitState
        {
            get
            {
                return this.m_Init;
            }
        }

        public GameStateCreate CreateState
        {
            get
            {
                return this.m_Create;
            }
        }

        public GameStateLogin LoginState
        {
            get
            {
                return this.m_Login;
            }
        }

        public GameStateGame StateGame
        {
            get
            {
                return this.m_Game;
            }
        }

        public string ModuleName { get; set; }

        public EMModuleLoadState ModuleLoadState { get; set; }

        public float Progress { get; set; }

        public GameClient()
        {
            GameClient.m_instance = this;
            this.m_Create = new GameStateCreate();
            this.m_Init = new GameStateInit();
            this.m_Login = new GameStateLogin();
            this.m_Game = new GameStateGame();
            for (int i = 0; i < this.m_bRequestEnter.Length; i++)
                this.m_bRequestEnter[i] = false;
            for (int i = 0; i < this.m_fStateTime.Length; i++)
                this.m_fStateTime[i] = 0.0f;
            for (int i = 0; i < this.m_fIntervalTime.Length; i++)
                this.m_fIntervalTime[i] = 0.5f;
            for (int i = 0; i < this.m_fLastCheckTime.Length; i++)
                this.m_fLastCheckTime[i] = 0.0f;
        }

        public GameState GetState()
        {
            return this.m_nState;
        }

        public bool Create()
        {
            this.ModuleName = "GameClient";
            MonoBehaviourEX<CGame>.Instance.RegisterModuleEvent(this, 2U);
            // Starts loading the modules CGame registered before calling this method.
            MonoBehaviourEX<CGame>.Instance.GameLoader.StartLoadAllModule();
            // The state is already Init here, so on first creation this returns false without
            // entering anything or firing an event.
            this.SetState(GameState.Init);
            IEventEngine eventEngine = GHelp.GetEventEngine();
            if (eventEngine != null)
            {
                // Events 45 and 46 are handled in OnExecute; the last argument is a description
                // string passed to the engine.
                eventEngine.Subscibe(this, (ushort)45, (byte)EEventSource.VES_GAME, 0U, "EntityClient::Create");
                eventEngine.Subscibe(this, (ushort)46, (byte)EEventSource.VES_GAME, 0U, "EntityClient::Create");
            }
            return true;
        }

        public void Release()
        {
            // The change to Close fires its event before this client unregisters from the
            // dispatcher and unsubscribes.
            this.SetState(GameState.Close);
            MonoBehaviourEX<CGame>.Instance.UnRegisterModuleEvent(this);
            IEventEngine eventEngine = GHelp.GetEventEngine();
            if (eventEngine == null)
                return;
            eventEngine.UnSubscibe(this, (ushort)45, (byte)EEventSource.VES_GAME, 0U);
            eventEngine.UnSubscibe(this, (ushort)46, (byte)EEventSource.VES_GAME, 0U);
        }

        public void FixedUpdate()
        {
            this.DoTask();
        }

        public void Update()
        {
        }

        public void LateUpdate()
        {
        }

        public bool EnterGame(EnterGameContext ctx)
        {
            // Returns false only when already in Game. A second request while slot 4 is pending
            // returns true but keeps the first context and time.
            if (GameState.Game == this.m_nState)
                return false;
            if (this.m_bRequestEnter[4])
                return true;
            this.m_EnterGameContext = ctx;
            this.m_bRequestEnter[4] = true;
            this.m_bRequestEnterTime[4] = UnityEngine.Time.realtimeSinceStartup;
            return true;
        }

        /// <summary>
        /// A flag is cleared by SetState whenever its state is entered or left.
        /// </summary>
        public bool IsRequestEnterState(GameState state)
        {
            return this.m_bRequestEnter[(int)state];
        }

        private bool SetState(GameState nState)
        {
            // Setting the current state again returns false, so no exit or enter handler runs
            // twice.
            if (nState == this.m_nState)
                return false;
            // Pending enter requests are dropped both for the target state and for the state being
            // left.
            this.m_bRequestEnter[(int)nState] = false;
            this.m_bRequestEnter[(int)this.m_nState] = false;
            GameState nOldState = this.m_nState;
            // The old state's slot gets its leave time and the new state's slot its entry time.
            this.m_fStateTime[(int)nOldState] = UnityEngine.Time.realtimeSinceStartup;
            this.OnExit(nOldState, nState);
            this.m_nState = nState;
            this.m_fStateTime[(int)nState] = UnityEngine.Time.realtimeSinceStartup;
            // Handlers run strictly in this order: exit of the old state, state update, then enter
            // of the new one. OnEnter can itself call SetState, as Logout does.
            this.OnEnter(nState, nOldState);
            TRACE.TraceLn("GameClient.SetState():" + nOldState.ToString() + "->" + nState.ToString());
            SEventGameStateChange data = default(SEventGameStateChange);
            data.nOldState = (int)nOldState;
            data.nNewState = (int)nState;
            // Because entering Logout nests a switch to Init, listeners receive the Logout-to-Init
            // event before the event for entering Logout.
            GlobalGame.Instance.EventEngine.FireExecute((ushort)EGameEvent.EVENT_GAME_STATE_CHANGE, (byte)EEventSource.VES_GAME, 0U, data);
            return true;
        }

        private void OnEnter(GameState nState, GameState nOldState)
        {
            switch (nState)
            {
                case GameState.Init:
                    break;
                case GameState.Create:
                    this.m_Create.OnEnter(nState, nOldState);
                    break;
                // CreateClient is served by the m_Init handler object, both here and in OnExit.
                case GameState.CreateClient:
                    this.ModuleLoadState = EMModuleLoadState.Loading;
                    GameClient.Instance.InitState.OnEnter(nState, nOldState);
                    break;
                case GameState.Login:
                    this.m_Login.OnEnter(nState, nOldState);
                    break;
                case GameState.Game:
                    // Reaching Game sets ModuleLoadState to Success; entering CreateClient set it
                    // to Loading.
                    this.ModuleLoadState = EMModuleLoadState.Success;
                    this.m_Game.OnEnter(nState, nOldState);
                    TRACE.TraceLn("GameClient.OnEnter() Finish :"+ nOldState.ToString() + "->" + nState.ToString());
                    break;
                case GameState.Logout:
                    // Logout does not stay current after SetState, because entering it switches to
                    // Init at once.
                    this.SetState(GameState.Init);
                    break;
                case GameState.Error:
                    break;
                case GameState.Close:
                    break;
            }
        }

        private void DoTask()
        {
            // A failed loader overrides everything: the client moves to Error once and then does
            // nothing more, since Error has no polling.
            if (EMModuleLoadState.Fail == MonoBehaviourEX<CGame>.Instance.GameLoader.ModuleLoadState)
            {
                if (GameState.Error != this.m_nState)
                {
                    TRACE.ErrorLn("[GameClient:DoTask()] 模块加载器失败了,请检查");
                    this.SetState(GameState.Error);
                }
            }
            else
            {
                this.fNow = UnityEngine.Time.realtimeSinceStartup;
                switch (this.m_nState)
                {
                    case GameState.Init:
                        // Each state uses its own slot of m_fLastCheckTime: Init on 0, Create on
                        // 2, CreateClient on 1, Login on 3 and Game on 4.
                        if (this.fNow < this.m_fLastCheckTime[0] + this.m_fIntervalTime[0])
                            break;
                        this.m_fLastCheckTime[0] = this.fNow;
                        // Init moves to Create once the loader reports the modules registered for
                        // Create as finished.
                        if (MonoBehaviourEX<CGame>.Instance.GameLoader.IsLoadFinish(GameState.Create, 1f))
                        {
                            this.SetState(GameState.Create);
                            break;
                        }
                        break;
                    case GameState.Create:
                        if (this.fNow < this.m_fLastCheckTime[2] + this.m_fIntervalTime[2])
                            break;
                        this.m_fLastCheckTime[2] = this.fNow;
                        if (MonoBehaviourEX<CGame>.Instance.GameLoader.IsLoadFinish(GameState.CreateClient, 1f))
                        {
                            this.SetState(GameState.CreateClient);
                            break;
                        }
                        break;
                    case GameState.CreateClient:
                        if (this.fNow < this.m_fLastCheckTime[1] + this.m_fIntervalTime[1])
                            break;
                        this.m_fLastCheckTime[1] = this.fNow;
                        // CreateClient moves to Login only when the Login-stage modules are loaded
                        // and the m_Init handler reports IsEnd.
                        bool loginModulesLoaded = MonoBehaviourEX<CGame>.Instance.GameLoader.IsLoadFinish(GameState.Login, 1f);
                        bool initEnded = this.m_Init.IsEnd;
                        if (loginModulesLoaded && initEnded)
                        {
                            this.SetState(GameState.Login);
                            break;
                        }
                        break;
                    case GameState.Login:
                        // The login handler ticks on every call, before the half-second throttle
                        // that limits only the transition check.
                        this.m_Login.OnFixedUpdate();
                        if (this.fNow < this.m_fLastCheckTime[3] + this.m_fIntervalTime[3])
                            break;
                        this.m_fLastCheckTime[3] = this.fNow;
                        bool gameModulesLoaded = MonoBehaviourEX<CGame>.Instance.GameLoader.IsLoadFinish(GameState.Game, 1f);
                        bool loginEnded = this.m_Login.IsEnd;
                        if (gameModulesLoaded && loginEnded)
                        {
                            this.SetState(GameState.Game);
                            break;
                        }
                        break;
                    case GameState.Game:
                        // The game handler likewise ticks on every call, and this state has no
                        // further transition to check.
                        this.m_Game.OnFixedUpdate();
                        if (this.fNow < this.m_fLastCheckTime[4] + this.m_fIntervalTime[4])
                            break;
                        this.m_fLastCheckTime[4] = this.fNow;
                        break;
                    case GameState.Logout:
                        this.SetState(GameState.Init);
                        break;
                    case GameState.Error:
                        break;
                    case GameState.Close:
                        break;
                }
            }
        }

        private void OnExit(GameState nState, GameState nNewState)
        {
            switch (nState)
            {
                case GameState.Init:
                    break;
                case GameState.Create:
                    this.m_Create.OnExit(nState, nNewState);
                    break;
                case GameState.CreateClient:
                    this.m_Init.OnExit(nState, nNewState);
                    break;
                case GameState.Login:
                    this.m_Login.OnExit(nState, nNewState);
                    break;
                case GameState.Game:
                    this.m_Game.OnExit(nState, nNewState);
                    break;
                case GameState.Logout:
                    break;
                case GameState.Error:
                    break;
                case GameState.Close:
                    break;
            }
        }

        /// <summary>
        /// Event 45 leads to Logout and then straight to Init. Event 46 sets Login, which does
        /// nothing if the client is already in Login.
        /// </summary>
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case 45:
                    this.SetLoginOut();
                    break;
                case 46:
                    this.SetLoginIn();
                    break;
            }
        }

        private void SetLoginOut()
        {
            this.SetState(GameState.Logout);
        }

        private void SetLoginIn()
        {
            this.SetState(GameState.Login);
        }
    }
}
