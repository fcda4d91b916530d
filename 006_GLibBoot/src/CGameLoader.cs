/*
 * Schedules and tracks the creation of registered IModule instances during boot, driven by fixed
 * updates. Reg queues each module with the game state it belongs to and a timeout. Once the loader
 * reaches its Create state, DoTask checks every 0.2 seconds and starts up to five modules at a
 * time through LoadModule, which runs each module's Create in a coroutine one frame later. DoTask
 * moves watched modules through Loading, TimeOut, Success and Fail. It turns the loader to Error
 * on any failure and to Finish when every registered module has succeeded. Release tears the
 * started modules down in the reverse of their start order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GLib.Common;

namespace GLib.Boot
{
    public class CGameLoader : ITimerHandler, IModule
    {
        /// <summary>
        /// Loader lifecycle; SetState indexes m_fStateTime by these values, so MAX must stay last
        /// because it sizes that array.
        /// </summary>
        public enum EMGameLoaderState
        {
            None = 0,
            Init,
            Create,
            Finish,
            Release,
            Error,
            Close,
            MAX
        };

        /// <summary>
        /// Per-module progress. Values below Loading (None, Create) mark a module as not yet
        /// started, which is how AddPrevStateModule and AddCanAllModule pick candidates, so Loading
        /// must keep its place in this order.
        /// </summary>
        public enum EMModuleCreateState
        {
            None = 0,
            Create,
            Loading,
            Wait,
            Success,
            Fail,
            TimeOut,
            Error,
            Close,
            MAX
        };

        /// <summary>
        /// Bookkeeping for one registered module: the game state it belongs to, its timeout, its
        /// registration index, its current state and the time each state was last entered or left.
        /// </summary>
        public class SModuleLoadInfo
        {
            public IModule Module;
            public GameState nPreLoadState;
            /// <summary>
            /// Seconds a module may stay in Loading before DoTask marks it TimeOut; Reg raises it
            /// to at least 1.
            /// </summary>
            public float fTimeOut;
            public int nModuleNum;

            public EMModuleCreateState m_nState;
            /// <summary>
            /// Indexed by EMModuleCreateState; DoTask reads the Loading and TimeOut entries to
            /// measure elapsed time.
            /// </summary>
            public float[] fStateTime = new float[(int)EMModuleCreateState.MAX];
            public bool bIsAsyn = false;               //< 模块异步加在 需要等到模块自己告知加载完


            /// <summary>
            /// Returns false and records nothing when the state is unchanged. Otherwise it stamps
            /// the time on both the old and the new state entry, so re-entering Loading after a
            /// timeout restarts the timeout window.
            /// </summary>
            public bool SetState(EMModuleCreateState nState)
            {
                if (nState == m_nState)
                {
                    return false;
                }

                EMModuleCreateState pre = m_nState;

                fStateTime[(int)pre] = Time.realtimeSinceStartup;

                m_nState = nState;

                fStateTime[(int)nState] = Time.realtimeSinceStartup;

                return true;
            }
        }

        //=========================================================================
        private EMGameLoaderState m_nState;

        //=========================================================================
        private const float CHECK_END_INTERVAL = 1.0f;
        /// <summary>
        /// DoTask runs its completion check and starts new modules at most once per this many
        /// seconds.
        /// </summary>
        private const float CHECK_INTERVAL = 0.2f;
        /// <summary>
        /// Upper bound on modules counted as actively loading; DoTask only tops up to this number.
        /// </summary>
        private const int SAME_LOAD_COUNT = 5;
        /// <summary>
        /// Default per-module timeout, and also how long a module waits in TimeOut before DoTask
        /// returns it to Loading.
        /// </summary>
        private const float LOAD_TIMEOUT = 3.0f;

        /// <summary>
        /// Time of the last entry and exit for each loader state, indexed by EMGameLoaderState.
        /// </summary>
        private float[] m_fStateTime = new float[(int)EMGameLoaderState.MAX];

        /// <summary>
        /// Every registered module in registration order; the source for progress, completion
        /// checks and picking modules to start.
        /// </summary>
        private List<SModuleLoadInfo> m_LoadInfo = new List<SModuleLoadInfo>();

        /// <summary>
        /// Modules that have been started, in start order, kept so OnReleaseAllModule can release
        /// them.
        /// </summary>
        private List<SModuleLoadInfo> m_ModuleList = new List<SModuleLoadInfo>();
        /// <summary>
        /// Started modules still being watched; DoTask drops an entry once it succeeds or fails.
        /// </summary>
        private List<SModuleLoadInfo> m_Loading = new List<SModuleLoadInfo>();
        /// <summary>
        /// Highest game state passed to Reg so far; Reg rejects a module registered for an earlier
        /// state than this.
        /// </summary>
        private GameState m_nLoadingState;
        private float m_fLastCheckTime = 0f;

        public string ModuleName { get; set; }
        public EMModuleLoadState ModuleLoadState { get; set; }
        public float Progress { get; set; }

        public CGameLoader()
        {
            ModuleLoadState = EMModuleLoadState.None;
            m_nLoadingState = GameState.None;
        }

        /// <summary>
        /// Hooks FixedUpdate so DoTask runs each fixed step, then enters Init. The next DoTask
        /// moves straight on to Create, so loading starts even without StartLoadAllModule.
        /// </summary>
        public bool Create()
        {
            ModuleName = "GameLoader";
            MonoBehaviourEX<CGame>.Instance.RegisterModuleEvent(this, (uint)EMSystemModule.SM_FIXUPDATE);
            SetState(EMGameLoaderState.Init);
            return true;
        }

        /// <summary>
        /// Entering Release releases all started modules before the fixed-update hook is removed.
        /// </summary>
        public void Release()
        {
            SetState(EMGameLoaderState.Release);
            MonoBehaviourEX<CGame>.Instance.UnRegisterModuleEvent(this);
        }

        void OnReleaseAllModule()
        {
            // Walks backwards so modules are released in the reverse of the order they were
            // started.
            for (int i = m_ModuleList.Count - 1; i >= 0; --i)
            {
                m_ModuleList[i].Module.Release();
            }
            m_ModuleList.Clear();
        }

        public void FixedUpdate()
        {
            DoTask();
        }

        public void Update() { }
        public void LateUpdate() { }


        /// <summary>
        /// Runs on timer 1, which Finish schedules; it stops the fixed-update hook and removes that
        /// timer so DoTask no longer runs.
        /// </summary>
        public void OnTimer(TimerInfo ti)
        {
            MonoBehaviourEX<CGame>.Instance.UnRegisterModuleEvent(this);
            GlobalGame.Instance.TimerManager.RemoveTimer(this, 1);
        }

        public bool Reg(string strModuleName, IModule module, GameState nLoadState = GameState.Init, float fTimeOut = LOAD_TIMEOUT, bool bAsyn = false)
        {
            if (null == module)
            {
                TRACE.ErrorLn("GameLoader.Reg() 无效模块:" + strModuleName);
                return false;
            }

            // Registration must be in non-decreasing game-state order. A module for a state lower
            // than one already registered is refused and logged.
            if (m_nLoadingState > nLoadState)
            {
                TRACE.ErrorLn("GameLoader.Reg() 严重错误,模块加载顺序不对,模块:" + strModuleName
                 + ", nLoadingState=" + m_nLoadingState.ToString()
                 + ", nLoadState=" + nLoadState.ToString());
                return false;
            }

            m_nLoadingState = nLoadState;

            module.ModuleName = strModuleName;
            SModuleLoadInfo info = new SModuleLoadInfo();
            // Starting from Wait makes the following SetState(Create) a real change, so the Create
            // time is stamped.
            info.m_nState = EMModuleCreateState.Wait;
            info.Module = module;
            info.nPreLoadState = nLoadState;
            // Timeouts below one second are raised to one: 0.5 becomes 1, while 3 stays 3.
            info.fTimeOut = fTimeOut < 1f ? 1f : fTimeOut;
            info.SetState(EMModuleCreateState.Create);
            // The index this entry will have in m_LoadInfo.
            info.nModuleNum = m_LoadInfo.Count;
            info.bIsAsyn = bAsyn;
            m_LoadInfo.Add(info);

            return true;
        }

        /// <summary>
        /// Counts watched modules in m_Loading that are currently in nState.
        /// </summary>
        int GetLoadingCount(EMModuleCreateState nState)
        {
            int count = 0;
            for (int i = 0; i < m_Loading.Count; i++)
            {
                SModuleLoadInfo info = m_Loading[i];
                if (info.m_nState == nState)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Same count as GetLoadingCount, but over every registered module.
        /// </summary>
        int GetPreLoadCount(EMModuleCreateState nState)
        {
            int count = 0;
            for (int i = 0; i < m_LoadInfo.Count; i++)
            {
                SModuleLoadInfo info = m_LoadInfo[i];
                if (info.m_nState == nState)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// True once the loader itself has finished, or when every module registered for nState has
        /// succeeded. A state with no registered modules counts as finished.
        /// </summary>
        public bool IsLoadFinish(GameState nState, float fLastCheckTime = CHECK_END_INTERVAL)
        {
            if (EMModuleLoadState.Success == ModuleLoadState)
            {
                return true;
            }

            for (int i = 0; i < m_LoadInfo.Count; i++)
            {
                SModuleLoadInfo info = m_LoadInfo[i];
                if (info.nPreLoadState == nState)
                {
                    if (info.m_nState != EMModuleCreateState.Success)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public float GetProgress(GameState nState)
        {
            float fProgress = 0f;
            if (EMModuleLoadState.Success == ModuleLoadState)
            {
                return 1;
            }

            // Both counters start at 1, so the result is never 0 and reaches 1 only when all of
            // the state's modules are done. With 3 registered for nState and 1 succeeded it
            // returns (1+1)/(3+1) = 0.5; with none registered it returns 1/1 = 1.
            int nCount = 1;
            int nLoadCount = 1;
            for (int i = 0; i < m_LoadInfo.Count; i++)
            {
                SModuleLoadInfo info = m_LoadInfo[i];
                if (info.nPreLoadState == nState)
                {
                    nCount++;
                    if (info.m_nState == EMModuleCreateState.Success)
                    {
                        nLoadCount++;
                    }
                }
            }
           
            fProgress = ((float)nLoadCount) / ((float)nCount);
            return fProgress;
        }

        /// <summary>
        /// Returns false only for a missing module. Otherwise the module joins both the watch list
        /// and the release list and is marked Loading, which stamps the start time DoTask measures
        /// the timeout from.
        /// </summary>
        bool LoadModule(SModuleLoadInfo info)
        {
            if (null == info.Module)
            {
                return false;
            }

            m_Loading.Add(info);
            m_ModuleList.Add(info);

            info.SetState(EMModuleCreateState.Loading);
            info.Module.ModuleLoadState = EMModuleLoadState.Loading;

            ///模块优先初始化
            MonoBehaviourEX<CGame>.Instance.StartCoroutineEx(LoadHandler(info));

            return true;
        }
        
       /// <summary>
       /// Creates the module inside a coroutine. A false return from Create marks both the info and
       /// the module as Fail.
       /// </summary>
       IEnumerator LoadHandler(SModuleLoadInfo info)
        {
            // Yielding defers Create by one frame, so LoadModule returns before the module is
            // created.
            yield return 0;
            bool bCreate = info.Module.Create();
            if (bCreate)
            {
                if (info.bIsAsyn)
                {
                    // An async module may already report Success during Create. Otherwise it stays
                    // Loading, and DoTask polls its ModuleLoadState until it becomes Success or
                    // Fail or its timeout passes.
                    if (EMModuleLoadState.Success == info.Module.ModuleLoadState)
                    {
                        info.SetState(EMModuleCreateState.Success);
                    }
                }
                else
                {
                    info.SetState(EMModuleCreateState.Success);
                    info.Module.ModuleLoadState = EMModuleLoadState.Success;
                }
            }
            else
            {
                TRACE.ErrorLn("GameLoader:LoadHandler 加载模块[ " + info.Module.ModuleName + "] 失败 ");
                info.SetState(EMModuleCreateState.Fail);
                info.Module.ModuleLoadState = EMModuleLoadState.Fail;
            }
        }

        /// <summary>
        /// Has no effect if the loader is already in Create, because SetState ignores an unchanged
        /// state.
        /// </summary>
        public void StartLoadAllModule()
        {
            SetState( EMGameLoaderState.Create );
        }

        /// <summary>
        /// Returns 1 as soon as any registered module is not yet Success, and 0 otherwise; it does
        /// not count them all.
        /// </summary>
        int HaveNotSuccess()
        {
            int nHave = 0;
            for (int i = 0; i < m_LoadInfo.Count; i++)
            {
                SModuleLoadInfo info = m_LoadInfo[i];
                if (info.m_nState != EMModuleCreateState.Success)
                {
                    nHave++;
                    break;
                }
            }
            return nHave;
        }
   
        /// <summary>
        /// Starts not-yet-started modules whose registered state is at or before nState, in
        /// registration order. It decrements FindCount per module and stops when the count reaches
        /// 0. Started modules turn Loading, so later calls skip them.
        /// </summary>
        void AddPrevStateModule(GameState nState, ref int FindCount)
        {
            for (int i = 0; i < m_LoadInfo.Count; i++)
            {
                SModuleLoadInfo info = m_LoadInfo[i];

                if ((int)info.m_nState < (int)EMModuleCreateState.Loading)
                {
                    if (nState >= info.nPreLoadState)
                    {
                        FindCount--;
                        LoadModule(info);

                        if (FindCount < 1)
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Like AddPrevStateModule, but ignores the registered state and starts any not-yet-started
        /// module while FindCount lasts.
        /// </summary>
        void AddCanAllModule(GameState nState, ref int FindCount)
        {
            for (int i = 0; i < m_LoadInfo.Count; i++)
            {
                SModuleLoadInfo info = m_LoadInfo[i];
                if ((int)info.m_nState < (int)EMModuleCreateState.Loading)
                {
                    {
                        FindCount--;
                        LoadModule(info);

                        if (FindCount < 1)
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// OnExit for the old state runs before the state changes and OnEnter for the new one runs
        /// after, with both times stamped. An unchanged state returns false and runs neither.
        /// </summary>
        bool SetState(EMGameLoaderState nState)
        {
            if (nState == m_nState)
            {
                return false;
            }

            EMGameLoaderState nPre = m_nState;
            OnExit(nPre, nState);

            m_nState = nState;
            m_fStateTime[(int)nPre] = Time.realtimeSinceStartup;

            OnEnter(nState, nPre);
            m_fStateTime[(int)nState] = Time.realtimeSinceStartup;

            return true;
        }

        //==========================
        void OnEnter(EMGameLoaderState nState, EMGameLoaderState nOldState)
        {
           // Mirrors the loader state into ModuleLoadState: Init gives Create, Create gives
           // Loading, Finish gives Success, Error gives Fail, and Release and Close give Close.
           switch (nState)
            {
                case EMGameLoaderState.None:
                    break;

                case EMGameLoaderState.Init:
                    ModuleLoadState = EMModuleLoadState.Create;
                    break;

                case EMGameLoaderState.Create:
                    ModuleLoadState = EMModuleLoadState.Loading;
                    break;

                case EMGameLoaderState.Finish:
                    ModuleLoadState = EMModuleLoadState.Success;
                    // Timer id 1 here is the one OnTimer removes.
                    GlobalGame.Instance.TimerManager.AddTimer(this, 1, 1000, 1, "Gameloader"); //< 延时删除自己
                    break;

                case EMGameLoaderState.Release:
                    ModuleLoadState = EMModuleLoadState.Close;
                    OnReleaseAllModule();
                    break;

                case EMGameLoaderState.Error:
                    // Broadcasts GE_ERROR from the game source before marking the loader as Fail.
                    GHelp.FireExecute((ushort)EMGameEvent.GE_ERROR, (byte)EEventSource.VES_GAME, 0, null);
                    ModuleLoadState = EMModuleLoadState.Fail;
                    
                    break;

                case EMGameLoaderState.Close:
                    ModuleLoadState = EMModuleLoadState.Close;
                    break;
            }
        }

        void DoTask()
        {
            //===================================
            switch (m_nState)
            {
                case EMGameLoaderState.None:
                    break;

                case EMGameLoaderState.Init:
                    SetState(EMGameLoaderState.Create);
                    break;

                case EMGameLoaderState.Create:
                    float fTime = Time.realtimeSinceStartup;

                    int nCanLoad = 0;
                    // Iterates backwards so RemoveAt(i) does not skip the next entry.
                    for (int i = m_Loading.Count - 1; i >= 0; i--)
                    {
                        SModuleLoadInfo info = m_Loading[i];
                        bool bContinue = false;
                        switch (info.m_nState)
                        {
                            case EMModuleCreateState.None:
                            case EMModuleCreateState.Create:
                                break;

                            case EMModuleCreateState.Loading:
                                // Async modules report completion through their own
                                // ModuleLoadState, so it is polled here.
                                if (EMModuleLoadState.Success == info.Module.ModuleLoadState)
                                {
                                    info.SetState(EMModuleCreateState.Success);
                                    bContinue = true; 
                                }
                                else if (EMModuleLoadState.Fail == info.Module.ModuleLoadState)
                                {
                                    TRACE.ErrorLn("GameLoader: 加载模块[ " + info.Module.ModuleName + "] 失败！   耗时：" + (fTime - info.fStateTime[(int)EMModuleCreateState.Loading]));
                                    info.SetState(EMModuleCreateState.Fail);
                                    bContinue = true;
                                    // A single failure moves the whole loader to Error; once
                                    // there, DoTask does nothing further.
                                    SetState(EMGameLoaderState.Error);
                                }
                                else
                                {
                                    // Example: a module started at 10.0 with fTimeOut 3 turns
                                    // TimeOut once fTime passes 13.0. A timed-out module only gets
                                    // a warning and stays in m_Loading.
                                    if (fTime > info.fStateTime[(int)EMModuleCreateState.Loading] + info.fTimeOut)
                                    {
                                        TRACE.WarningLn("GameLoader: 加载模块[ " + info.Module.ModuleName + "] 超时！   耗时：" + info.fTimeOut);
                                        info.SetState(EMModuleCreateState.TimeOut);
                                    }
                                    else
                                    {
                                        // Only modules still within their timeout count against
                                        // SAME_LOAD_COUNT.
                                        nCanLoad++;
                                    }
                                }
                                break;

                            case EMModuleCreateState.Wait:
                                break;

                            case EMModuleCreateState.Success:
                                bContinue = true;
                                break;

                            case EMModuleCreateState.Fail:
                                SetState(EMGameLoaderState.Error);
                                bContinue = true;
                                break;

                            case EMModuleCreateState.TimeOut:
                                // After LOAD_TIMEOUT seconds in TimeOut, the module goes back to
                                // Loading with a fresh start time and gets another fTimeOut
                                // window; timing out alone never makes it fail.
                                if (fTime > info.fStateTime[(int)EMModuleCreateState.TimeOut] + LOAD_TIMEOUT)
                                {
                                    info.SetState(EMModuleCreateState.Loading);
                                }
                                break;

                            case EMModuleCreateState.Error:
                            case EMModuleCreateState.Close:
                                break;
                        }
                        if (bContinue)
                        {
                           m_Loading.RemoveAt(i);
                        }
                    }

                    // Throttled to once per CHECK_INTERVAL, measured in real time since startup.
                    if (fTime > m_fLastCheckTime + CHECK_INTERVAL)
                    {
                        m_fLastCheckTime = fTime;
                        int nHave = HaveNotSuccess();
                        if (nHave < 1)
                        {
                            // Finish requires every registered module to be Success, not only
                            // those of the current game state.
                            SetState(EMGameLoaderState.Finish);

                        }
                        else
                        {
                            // Candidates are chosen against the client's state plus one, so
                            // modules for the upcoming state start ahead of it.
                            GameState nGameState = MonoBehaviourEX<CGame>.Instance.GameClient.GetState();
                            GameState nCheckState;
                            //获取下个状态
                            nCheckState = nGameState < GameState.MAX ? nGameState + 1 : nGameState;
                            // Example: with 3 modules still loading in time, nFindCount is 2, so
                            // at most two more modules start this pass; with 5 or more loading,
                            // none start.
                            if (nCanLoad < SAME_LOAD_COUNT)
                            {
                                int nFindCount = SAME_LOAD_COUNT - nCanLoad;
                                AddPrevStateModule(nCheckState, ref nFindCount);
                                // Once the client is at Init or later, slots left after the
                                // state-matched modules go to any waiting module regardless of its
                                // registered state.
                                if (nGameState >= GameState.Init && nFindCount > 0)
                                {
                                    AddCanAllModule(nCheckState, ref nFindCount);
                                }
                            }
                        }
                    }
                    break;

                case EMGameLoaderState.Finish:
                    break;

                case EMGameLoaderState.Release:
                    break;

                case EMGameLoaderState.Error:
                    break;

                case EMGameLoaderState.Close:
                    break;
            }
        }

        void OnExit(EMGameLoaderState nState, EMGameLoaderState nNewState)
        {
            switch (nState)
            {
                case EMGameLoaderState.None:
                case EMGameLoaderState.Init:
                    break;

                case EMGameLoaderState.Create:
                    break;

                case EMGameLoaderState.Finish:

                    break;

                case EMGameLoaderState.Release:
                    break;

                case EMGameLoaderState.Error:
                    break;

                case EMGameLoaderState.Close:
                    break;
            }
        }
    }
}
