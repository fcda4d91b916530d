/*
 * Loads the client's configuration schemes (map, entity, language, effect and other tables) in
 * stages and reports when they are ready. Create starts the Init coroutine, which builds every
 * scheme object, registers each one with Reg into m_LoadInfo and enters the Init run state. From
 * then on, each FixedUpdate drives DoTask, which moves Init to Create. In Create it polls started
 * loads, handles timeouts and failures, and every 0.1 s starts more schemes, keeping at most ten
 * in progress and preferring those needed by the next game state. When every registered scheme has
 * succeeded, the state becomes Finish and a one-shot timer unregisters the module event; a failed
 * scheme moves the center to Error. Release frees every scheme that was started.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using UnityEngine;
using GLib.Common;
namespace GLib.Client.Scheme
{
    public class CSchemeCenter : ITimerHandler, ISchemeCenter, IModule
    {
        #region Internal Types

        /// <summary>
        /// 运行状态
        /// </summary>
        public enum EMRunState
        {
            /// <summary>
            /// Run states of the whole center. OnEnter maps each state to a ModuleLoadState, and
            /// DoTask acts only in Init and Create; MAX sizes m_fStateTime.
            /// </summary>
            None = 0,
            Init,                    //    初始化
            Create,                  //    创建中
            Finish,                  //    完成
            Release,                 //    释放
            Error,                   //    错误
            Close,                   //    关闭,需要手动清理
            MAX,
        }

        /// <summary>
        /// 脚本的加载状态
        /// </summary>
        public enum EMSchemeLoadState
        {
            /// <summary>
            /// The order matters: AddPrevStateScheme and AddCanAllScheme treat any state from
            /// Loading upward (Loading, Wait, Success, Fail, TimeOut and beyond) as already
            /// started, so only None and Create can be started. MAX sizes fStateTime.
            /// </summary>
            None = 0,
            Create,
            Loading,
            Wait,
            Success,
            Fail,
            TimeOut,
            Error,
            Close,
            MAX,
        }
        /// <summary>
        /// 脚本加载信息
        /// </summary>
        public class SSchemeLoadInfo
        {
            public ISchemeNode schemeNode ;
            /// <summary>
            /// Seconds a scheme may stay in Loading before DoTask marks it TimeOut; Reg raises
            /// anything below 0.5 to 0.5.
            /// </summary>
            public float fTimeOut; 
            /// <summary>
            /// Game state by which the scheme is needed. It is compared by enum order with the next
            /// game state when choosing what to start, and IsLoadFinish and GetProgress use it to
            /// group schemes.
            /// </summary>
            public GameState nPreLoadState;
            public EMSchemeLoadState m_nState;
            /// <summary>
            /// The entry's index in m_LoadInfo at registration.
            /// </summary>
            public int nModuleNum;
            public string id ;
            //上一次状态时间记录
            public float[] fStateTime = new float[(int)EMSchemeLoadState.MAX];

            /// <summary>
            /// Returns false and records nothing when the state is unchanged. Otherwise it stamps
            /// the old state's leave time and the new state's entry time in fStateTime, which
            /// DoTask reads to measure Loading and TimeOut durations.
            /// </summary>
            public bool SetState(EMSchemeLoadState nState)
            {
                if (nState == m_nState)
                {
                    //相同
                    return false;
                }

                EMSchemeLoadState nOld = m_nState;

                fStateTime[(int)nOld] = Time.realtimeSinceStartup;
                m_nState = nState;
                fStateTime[(int)nState] = Time.realtimeSinceStartup;
                return true;
            }

            /// <summary>
            /// When true, Create returning true does not mark success; the scheme must set its own
            /// SchemeLoadState to Success later, and DoTask polls for that.
            /// </summary>
            public bool bIsAsyn = false;
        }
        #endregion


        #region 成员变量
        /// <summary>
        /// 总状态
        /// </summary>
        private CSchemeCenter.EMRunState m_nState ;

        /// <summary>
        ///  脚本列表
        /// </summary>
        private List<SSchemeLoadInfo> m_LoadInfo = new List<SSchemeLoadInfo>();
        /// <summary>
        /// 已开始加载的脚本
        /// </summary>
        private List<SSchemeLoadInfo> m_SchemeList = new List<SSchemeLoadInfo>();
        //正在加载的脚本
        private List<SSchemeLoadInfo> m_Loading = new List<SSchemeLoadInfo>();

        /// <summary>
        /// Last entry or exit time for each run state, indexed by EMRunState and written by
        /// SetState.
        /// </summary>
        float[] m_fStateTime = new float[(int)EMRunState.MAX];
        /// <summary>
        /// 上次检测时间
        /// </summary>
        private float m_fLastCheckTime = 0;

        /// <summary>
        /// 地图信息
        /// </summary>
        private MapInfoCenter m_mapInfoCenter;
        /// <summary>
        /// 实体
        /// </summary>
        private SchemeEntity m_schemeEntity;
        /// <summary>
        /// 怪兽信息中心
        /// </summary>
        private MonsterCenter m_MonsterInfoCenter;

        /// <summary>
        /// 图标信息中心
        /// </summary>
        private IconCenter m_IconCenter;

        /// <summary>
        /// 效果脚本信息
        /// </summary>
        private CSchemeEffect m_SchemeEffect;
        /// <summary>
        /// 操作引导信息
        /// </summary>
        private InstallExerciseCenter m_InstallExerciseCenter;

        /// <summary>
        /// 视频
        /// </summary>
        private VideoCenter m_videoCenter;
        /// <summary>
        /// 音乐
        /// </summary>
        private AudioConfigCenter m_AudioConfigCenter;
        /// <summary>
        /// 默认参数
        /// </summary>
        private DefaultConfigCenter m_DefaultConfigCenter;
        /// <summary>
        /// 入门配置
        /// </summary>
        private IntroConfigCenter m_IntroConfigCenter;
        /// <summary>
        /// 多语言
        /// </summary>
        private CLanguage m_Language;
        /// <summary>
        /// 工具
        /// </summary>
        private CTool m_cTool;
        /// <summary>
        /// 步行教程讲解
        /// </summary>
        private CProcessIntrod m_cProcessIntrod;
        /// <summary>
        /// 引导句子
        /// </summary>
        private CUIText m_uiText;
        /// <summary>
        /// 庄园无人机任务
        /// </summary>
        private CTaskInfo m_ctaskInfo;
        /// <summary>
        /// 引导相机移动数据
        /// </summary>
        private CameraTransformCenter m_defaultTransformCenter;

        /// <summary>
        /// 问答题
        /// </summary>
        private CQuestion m_cQuestion;
        /// <summary>
        /// 选择题
        /// </summary>
        private COption m_cOption;
        /// <summary>
        /// 帮助表
        /// </summary>
        private AssistantNpcCenter m_assistantNpcCenter;

        #endregion



        /// <summary>
        /// These getters return null until the Init coroutine started by Create has built the
        /// scheme objects.
        /// </summary>
        public ISchemeEntity GetSchemeEntity()
        {
            return m_schemeEntity;
        }

        public IMapInfoCenter GetMapInfo()
        {
            return m_mapInfoCenter;
        }

        /// <summary>
        /// Returns the same object as GetSchemeEntity.
        /// </summary>
        public ISchemeEntity GetEntityInfo()
        {
            return m_schemeEntity;
        }

        public IMonsterCenter GetMonsterInfo()
        {
            return m_MonsterInfoCenter;
        }

        public IIconCenter GetIconInfo()
        {
            return m_IconCenter;
        }

        public ISchemeEffect GetSchemeEffect()
        {
            return m_SchemeEffect;
        }

        public IInstallExerciseCenter GetInstallExercise()
        {
            return m_InstallExerciseCenter;
        }

        public IIntroConfigCenter GetIntroConfig()
        {
            return m_IntroConfigCenter;
        }

        public ILanguage GetLanguage()
        {
            return m_Language;
        }

        public ITool GetTool()
        {
            return m_cTool;
        }

        public IProcessIntrod GetProcessIntrod()
        {
            return m_cProcessIntrod;
        }

        public IUIText GetUIText()
        {
            return m_uiText;
        }

        public ITaskInfo GetTaskInfo()
        {
            return m_ctaskInfo;
        }

        public ICameraTransformCenter GetCameraTransformCenter()
        {
            return m_defaultTransformCenter;
        }

        public IQuestion GetQuestion()
        {
            return m_cQuestion;
        }

        public IOption GetOption()
        {
            return m_cOption;
        }

        public IAssistantNpcCenter GetAssistantNpcCenter()
        {
            return m_assistantNpcCenter;
        }

        #region IModule  成员

        /// <summary>
        /// ModuleLoadState starts at None, so IsLoadFinish reports false until the Init run state
        /// is entered.
        /// </summary>
        public CSchemeCenter()
        {
            ModuleLoadState = EMModuleLoadState.None;
        }

        public string ModuleName
        {
            get;
            set;
        }

        public EMModuleLoadState ModuleLoadState
        {
            get;
            set;
        }

        public float Progress
        {
            get;
            set;
        }
        /// <summary>
        /// CHECK_END_INTERVAL is the minimum per-scheme timeout. SAME_LOAD_COUNT caps how many
        /// schemes stay loading at once, and CHECK_INTERVAL throttles the completion check and new
        /// starts. LOAD_TIMEOUT*3 is the wait before a timed-out scheme goes back to Loading, and
        /// TIMER_ID_INIT identifies the timer set on Finish.
        /// </summary>
        const float CHECK_END_INTERVAL = 0.5f;
        const int SAME_LOAD_COUNT = 10;
        const float CHECK_INTERVAL = 0.1f;
        const float LOAD_TIMEOUT = 1.0f;
        const int TIMER_ID_INIT = 1;
        /// <summary>
        /// Returns true at once; the scheme objects and their registrations appear later, when the
        /// Init coroutine runs.
        /// </summary>
        public bool Create()
        {
            GlobalGame.Instance.RegisterModuleEvent(this, 2u);

            GlobalGame.Instance.StartCoroutineEx(Init());
            return true;
        }

        /// <summary>
        /// Entering Release frees the started schemes through OnEnter. A second call finds the
        /// state unchanged and frees nothing again. The module event is unregistered here as well
        /// as in OnTimer.
        /// </summary>
        public void Release()
        {
            SetState(EMRunState.Release);
            GlobalGame.Instance.UnRegisterModuleEvent(this);
        }

        /// <summary>
        /// m_SchemeList holds only schemes that LoadScheme started, so registered schemes that were
        /// never started are not released here. The rest are released newest first, and the list is
        /// then emptied.
        /// </summary>
        private void OnReleaseAllScheme()
        {
            for (int nIndex = m_SchemeList.Count - 1; nIndex >= 0; nIndex--)
            {
                m_SchemeList[nIndex].schemeNode.Release();
            }

            m_SchemeList.Clear();
            return;
        }

        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="strSchemeName"></param>
        /// <param name="scheme"></param>
        /// <param name="nLoadState"></param>
        /// <param name="fTimeOut"></param>
        /// <param name="bAsyn"></param>
        /// <returns></returns>
        public bool Reg(string strSchemeName, ISchemeNode scheme, GameState nLoadState = GameState.Game, float fTimeOut = 1.0f,bool bAsyn = false)
        {
            
            // A null scheme is logged and never added to the load list.
            if (scheme == null)
            {
                TRACE.ErrorLn("GameLoader.Reg() 无效脚本:" + strSchemeName);
                return false;
            }
            // This name is the one shown in the load failure and timeout logs.
            scheme.SchemeName = strSchemeName;
            SSchemeLoadInfo info = new CSchemeCenter.SSchemeLoadInfo();
            // The SetState call below overwrites Wait with Create. Create is below Loading, so the
            // start passes in DoTask will pick the entry up.
            info.m_nState = EMSchemeLoadState.Wait;
            info.schemeNode = scheme;
            
            info.nPreLoadState = nLoadState;
            // E.g. a timeout of 0.2 s is stored as 0.5 s, while 2.0 s is kept.
            info.fTimeOut = fTimeOut < CHECK_END_INTERVAL ? CHECK_END_INTERVAL : fTimeOut;
            info.SetState(CSchemeCenter.EMSchemeLoadState.Create);
            info.nModuleNum = m_LoadInfo.Count;
            info.bIsAsyn = bAsyn;
            m_LoadInfo.Add(info);

            return true;
        }
        /// <summary>
        /// 获得处于预加载状态的数量
        /// </summary>
        /// <returns></returns>
        private int GetPreLoadCount(EMSchemeLoadState nState)
        {
            int count = 0;
            for (int i = 0; i < m_LoadInfo.Count; i++)
            {
                SSchemeLoadInfo info = m_LoadInfo[i];
                if (info.m_nState == nState)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// 获得处于加载状态的数量
        /// </summary>
        /// <returns></returns>
        private int GetLoadingCount(EMSchemeLoadState nState)
        {
            int count = 0;
            for (int i = 0; i < m_Loading.Count; i++)
            {
                SSchemeLoadInfo info = m_Loading[i];
                if (info.m_nState == nState)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// 判断预加载状态的脚本是否加载完成
        /// </summary>
        /// <param name="nState">预加载状态</param>
        /// <returns>是否加载完成</returns>
        public bool IsLoadFinish(GameState nState, float fLastCheckTime = 1.0f)
        {
            // Overall Success answers true for any game state; None answers false before
            // registration has happened.
            if(this.ModuleLoadState== EMModuleLoadState.Success)
            {
                return true;
            }

            if(this.ModuleLoadState==EMModuleLoadState.None)
            {
                return false;
            }

            // Only entries registered for exactly this game state are checked; if none match, the
            // result is true.
            int nCount = m_LoadInfo.Count ;
            for (int nIndex = 0; nIndex < nCount; nIndex++)
            {
                SSchemeLoadInfo info = m_LoadInfo[nIndex];
                if (info.nPreLoadState == nState)
                {
                    if (info.m_nState != EMSchemeLoadState.Success)
                    {
                        return false;
                    }
                }
            }

            return true;


        }

        /// <summary>
        /// 获取指定预加载状态的加载进度
        /// </summary>
        /// <param name="nState"></param>
        /// <returns></returns>
        public float GetProgress(GameState nState)
        {
            float fProgress = 0.0f;
            if(this.ModuleLoadState== EMModuleLoadState.Success)
            {
                return 1.0f;
            }
            // Both counts start at 1, so the ratio is (successes+1)/(matches+1). With 3 schemes
            // for the state and 1 done this gives 2/4 = 0.5; with none done, 1/4 = 0.25; with no
            // schemes for the state, 1/1 = 1.0.
            int nCountAll = 1;
            int nCountIng = 1;

            int nCount = m_LoadInfo.Count;
            for (int nIndex = 0; nIndex < nCount; nIndex++)
            {
                SSchemeLoadInfo info = m_LoadInfo[nIndex];
                if (info.nPreLoadState == nState)
                {
                    nCountAll++;
                    if (info.m_nState == EMSchemeLoadState.Success)
                    {
                        nCountIng++;
                    }
                }
            }

            fProgress = (float)nCountIng / (float)nCountAll;
             
            return fProgress;

        }

        /// <summary>
        /// Returns false for a missing node without listing it anywhere. Otherwise the entry goes
        /// into m_Loading, which DoTask polls and trims, and into m_SchemeList, which keeps it for
        /// Release.
        /// </summary>
        private bool LoadScheme(SSchemeLoadInfo info)
        {
            if (info.schemeNode == null)
            {
                return false;
            }
            m_Loading.Add(info);
            m_SchemeList.Add(info);

            // The Loading time stamped here starts the timeout window that DoTask checks.
            info.SetState(EMSchemeLoadState.Loading);
            info.schemeNode.SchemeLoadState = EMSchemeState.Loading;

            GlobalGame.Instance.StartCoroutineEx(LoadHandler(info));

            return true;
        }

        private IEnumerator LoadHandler(SSchemeLoadInfo info )
        {
            // Yielding once first means the node's Create runs on a later frame than the
            // LoadScheme call, outside DoTask's scan.
            yield return 0;
            // Create's result decides failure for both kinds of scheme; for an asynchronous
            // scheme, true only means the load has begun.
            bool bCreate = info.schemeNode.Create();
            if (bCreate)
            {
                if(info.bIsAsyn)
                {
                    // If the asynchronous scheme has already reported Success it is marked now.
                    // Otherwise the entry stays Loading, and DoTask picks up the result or times
                    // it out.
                    if(info.schemeNode.SchemeLoadState== EMSchemeState.Success)
                    {
                        info.SetState(EMSchemeLoadState.Success);
                    }
                }
                else
                {
                    info.SetState(EMSchemeLoadState.Success);
                    info.schemeNode.SchemeLoadState = EMSchemeState.Success;
                }
            }
            else
            {
                // DoTask sees the Fail state set here and moves the whole center to Error.
                TRACE.ErrorLn("CSchemeCenter: 加载脚本[ " + info.schemeNode.SchemeName + "] 失败 ");
                info.SetState(EMSchemeLoadState.Fail);
                info.schemeNode.SchemeLoadState = EMSchemeState.Fail;
            }
        }

        /// <summary>
        /// 加载在指定预加载状态之前的脚本
        /// </summary>
        /// <param name="nState">预加载状态</param>
        /// <param name="FindCount">剩余可加载数量</param>
        private void AddPrevStateScheme(GameState nState, ref int FindCount)
        {
            
            // Walks entries in registration order, so earlier-registered schemes start first.
            for (int i = 0; i < m_LoadInfo.Count; i++)
            {
                SSchemeLoadInfo info = m_LoadInfo[i];
                // Skips schemes already started or finished; only None and Create are below
                // Loading.
                if (info.m_nState >= EMSchemeLoadState.Loading )
                {
                    continue;
                }
                // Starts schemes needed by the given game state or an earlier one, judged by
                // GameState enum order.
                if (nState >= info.nPreLoadState)
                {
                    // The budget is spent before LoadScheme runs, so a node that LoadScheme
                    // rejects still uses up one slot.
                    FindCount--;
                    LoadScheme(info);
                    if (FindCount <= 0)
                    {
                        return;
                    }

                }
            }
        }

        /// <summary>
        /// 加载所有尚未加载的脚本
        /// </summary>
        /// <param name="nState">预加载状态</param>
        /// <param name="FindCount">剩余可加载数量</param>
        private void AddCanAllScheme( GameState nState, ref int FindCount)
        {
            // Second pass that starts any remaining unstarted scheme whatever its game state.
            // Entries started by AddPrevStateScheme are already Loading and are skipped.
            for (int i = 0; i < m_LoadInfo.Count; i++)
            {
                SSchemeLoadInfo info = m_LoadInfo[i];
                if (info.m_nState >= EMSchemeLoadState.Loading)
                {
                    continue;
                }
                FindCount --;
                LoadScheme(info);
                if (FindCount <= 0)
                {
                    return;
                }
            }

        }


        /// <summary>
        /// Returns 0 when every entry is Success, including when none are registered. It returns 1
        /// at the first entry that is not, because the loop breaks there.
        /// </summary>
        private int HaveNotSuccess()
        {
            int nAllCount = 0;

            int nCount = m_LoadInfo.Count;
            for (int nIndex = 0; nIndex < nCount; nIndex++)
            {
                SSchemeLoadInfo info = m_LoadInfo[nIndex];
                if (info.m_nState != EMSchemeLoadState.Success)
                {
                    nAllCount++;
                    break;
                }
            }

            return nAllCount;
        }

        public void Update()
        {

        }

        /// <summary>
        /// The load state machine advances only here, once per fixed step.
        /// </summary>
        public void FixedUpdate()
        {
            DoTask();
        }

        public void LateUpdate()
        {

        }

        #endregion

        #region ITimerHandler 成员

        /// <summary>
        /// Runs when the timer added on entering Finish fires; it unregisters the module event and
        /// removes that timer.
        /// </summary>
        public void OnTimer(TimerInfo ti)
        {
            GlobalGame.Instance.UnRegisterModuleEvent(this);
            GlobalGame.Instance.TimerManager.RemoveTimer(this, TIMER_ID_INIT);
        }

        #endregion

        #region 运行状态处理

        /// <summary>
        /// Order of steps: stamp the old state's time, run OnExit, switch states, stamp the new
        /// state's time, then run OnEnter. A repeated state does nothing and returns false, so
        /// OnEnter effects such as releasing schemes or adding the timer run once per change.
        /// </summary>
        private bool SetState(EMRunState nState)
        {
            if (nState == m_nState)
            {
                return false;
            }

            EMRunState nOldState = m_nState;

            m_fStateTime[(int)nOldState] = Time.realtimeSinceStartup;
            OnExit(nOldState, nState);
            m_nState = nState;
            m_fStateTime[(int)nState] = Time.realtimeSinceStartup;
            OnEnter(nState, nOldState);
            return true;
        }



        /// <summary>
        /// The ModuleLoadState set here is what IsLoadFinish and GetProgress check before looking
        /// at individual schemes.
        /// </summary>
        private void OnEnter(EMRunState nState, EMRunState nOldState)
        {
            switch (nState)
            {
                case EMRunState.None:
                    break;
                case EMRunState.Init:
                    ModuleLoadState = EMModuleLoadState.Create;
                    break;
                case EMRunState.Create:
                    {
                        ModuleLoadState = EMModuleLoadState.Loading;

                    }
                    break;
                case EMRunState.Finish:
                    ModuleLoadState = EMModuleLoadState.Success;
                    // The timer is added with interval 1*1000 and a count of 1; OnTimer removes it
                    // when it fires.
                    GlobalGame.Instance.TimerManager.AddTimer(this, TIMER_ID_INIT, 1*1000, 1, "SchemeCenter");

                    break;
                case EMRunState.Release:
                    ModuleLoadState = EMModuleLoadState.Close;
                    OnReleaseAllScheme();
                    break;
                case EMRunState.Error:
                    ModuleLoadState = EMModuleLoadState.Fail;
                    break;
                case EMRunState.Close:
                    ModuleLoadState = EMModuleLoadState.Close;
                    break;
            }
        }

        private void DoTask()
        {
            switch (m_nState)
            {
                case EMRunState.None:
                    break;
                case EMRunState.Init:
                    {
                        // Init lasts one fixed step. Entering Create sets ModuleLoadState to
                        // Loading, and the scheduling below starts on the next step.
                        SetState(EMRunState.Create);
                    }
                    break;
                case EMRunState.Create:
                    {
                        float fNow = Time.realtimeSinceStartup;
                        int totalLoading = 0;
                       
                        // Walks backwards so that RemoveAt on the current index does not shift
                        // entries not yet visited.
                        for (int nIndex = m_Loading.Count - 1; nIndex >= 0; nIndex--)
                        {
                            SSchemeLoadInfo info = m_Loading[nIndex];
                            bool bIsRmv = false;
                            switch (info.m_nState)
                            {
                                case EMSchemeLoadState.None:
                                    break;
                                case EMSchemeLoadState.Create:
                                    break;
                                case EMSchemeLoadState.Loading:
                                    // Polls the node's own state, which is how an asynchronous
                                    // scheme reports completion after LoadHandler has returned.
                                    if (info.schemeNode.SchemeLoadState == EMSchemeState.Success)
                                    {
                                        info.SetState(EMSchemeLoadState.Success);
                                        bIsRmv = true;
                                    }
                                    else if (info.schemeNode.SchemeLoadState == EMSchemeState.Fail)
                                    {
                                        TRACE.ErrorLn("SchemeCenter: 加载脚本[ " + info.schemeNode.SchemeName + "] 失败！   耗时：" + (fNow - info.fStateTime[(int)EMSchemeLoadState.Loading]).ToString());
                                        info.SetState(CSchemeCenter.EMSchemeLoadState.Fail);
                                        // One failure puts the whole center in Error. From the
                                        // next step on, DoTask does nothing in Error, so no later
                                        // step starts schemes and Finish is never entered.
                                        SetState(CSchemeCenter.EMRunState.Error);
                                        bIsRmv = true;
                                    }
                                    else
                                    {
                                        // Example: loading began at 10.0 s with fTimeOut 1.0, so
                                        // after 11.0 s the entry becomes TimeOut. It stays in
                                        // m_Loading but no longer counts toward totalLoading,
                                        // which frees a start slot.
                                        if (fNow > (info.fStateTime[(int)EMSchemeLoadState.Loading] + info.fTimeOut))
                                        {
                                            TRACE.WarningLn("SchemeCenter: 加载脚本[ " + info.schemeNode.SchemeName + "] 超时！   耗时：" + info.fTimeOut.ToString());
                                            info.SetState(EMSchemeLoadState.TimeOut);
                                        }
                                        else
                                        {
                                            // Counts schemes still inside their timeout; this
                                            // count keeps in-progress loads at SAME_LOAD_COUNT or
                                            // fewer.
                                            totalLoading++;
                                        }
                                       
                                    }
                                    break;
                                case EMSchemeLoadState.Wait:
                                    break;
                                case EMSchemeLoadState.Success:
                                    {
                                        bIsRmv = true;
                                    }
                                    break;
                                case EMSchemeLoadState.Fail:
                                    {
                                        // Handles a Fail set by LoadHandler: the entry is dropped
                                        // and the center moves to Error.
                                        SetState(EMRunState.Error);
                                        bIsRmv = true;
                                    }
                                    break;
                                case EMSchemeLoadState.TimeOut:

                                    // After 3 s in TimeOut (LOAD_TIMEOUT*3), the entry goes back
                                    // to Loading, which restamps its Loading time and gives it a
                                    // fresh fTimeOut window. Continuing the example, it re-enters
                                    // Loading at 14.0 s and next times out after 15.0 s.
                                    if (fNow > (info.fStateTime[(int)EMSchemeLoadState.TimeOut] + LOAD_TIMEOUT * 3.0f))
                                    {
                                        info.SetState(EMSchemeLoadState.Loading);
                                    }
                                    break;
                                case EMSchemeLoadState.Error:
                                    break;
                                case EMSchemeLoadState.Close:
                                    break;
                            }
                            // Success and Fail entries are removed; TimeOut entries stay listed so
                            // they can be retried.
                            if (bIsRmv)
                            {
                                m_Loading.RemoveAt(nIndex);
                            }
                        }

                        // The poll above runs every fixed step, while completion checks and new
                        // starts happen at most every 0.1 s.
                        if (fNow > (m_fLastCheckTime + CHECK_INTERVAL) )
                        {
                            m_fLastCheckTime = fNow;
                            //完成检测
                            int nHaveNotSuccess = HaveNotSuccess();
                            // Finish requires every registered entry to be Success, including
                            // entries not yet started.
                            if (nHaveNotSuccess < 1)
                            {
                                SetState(CSchemeCenter.EMRunState.Finish);
                                break;
                            }


                            GameState nPre = GlobalGame.Instance.GameClient.GetState();
                            // Looks one game state ahead: in state k it starts schemes registered
                            // for k+1 or earlier, and at MAX it stays at MAX.
                            nPre = nPre < GameState.MAX ? (GameState)((int)nPre + 1) : nPre;
                            if (totalLoading < SAME_LOAD_COUNT)
                            {
                                // Example: with 3 schemes in progress, up to 7 more are started,
                                // first those needed soon, then any others.
                                int FindCount = SAME_LOAD_COUNT - totalLoading;
                                AddPrevStateScheme(nPre, ref FindCount);
                                if (FindCount > 0)
                                {
                                    AddCanAllScheme(nPre, ref FindCount);
                                }
                            }
                        }
                        

                    }
                    break;
                case EMRunState.Finish:
                    break;
                case EMRunState.Release:
                    break;
                case EMRunState.Error:
                    break;
                case EMRunState.Close:
                    break;
            }
        }

        private void OnExit(EMRunState nState, EMRunState nNewState)
        {
            switch (nState)
            {
                case EMRunState.None:
                    break;
                case EMRunState.Init:
                    break;
                case EMRunState.Create:
                    break;
                case EMRunState.Finish:
                    break;
                case EMRunState.Release:
                    break;
                case EMRunState.Error:
                    break;
                case EMRunState.Close:
                    {

                    }
                    break;
            }
        }


        #endregion


        private IEnumerator Init()
        {
            // Waits a frame before building the scheme objects, and another before registering
            // them.
            yield return 0;
            m_schemeEntity = new SchemeEntity();
            m_mapInfoCenter = new MapInfoCenter();
            m_MonsterInfoCenter = new MonsterCenter();
            m_IconCenter = new IconCenter();
            m_SchemeEffect = new CSchemeEffect();
            m_videoCenter = new VideoCenter();
            m_AudioConfigCenter = new AudioConfigCenter();
            m_DefaultConfigCenter = new DefaultConfigCenter();
            m_InstallExerciseCenter = new InstallExerciseCenter();
            m_IntroConfigCenter = new IntroConfigCenter();
            m_Language = new CLanguage();
            m_cTool = new CTool();
            m_cProcessIntrod = new CProcessIntrod();
            m_uiText = new CUIText();
            m_ctaskInfo = new CTaskInfo();
            m_defaultTransformCenter = new CameraTransformCenter();
            m_cQuestion = new CQuestion();
            m_cOption = new COption();
            m_assistantNpcCenter = new AssistantNpcCenter();
            yield return 0;



            //加载脚本
            RegisterScheme();


            // Entering Init sets ModuleLoadState to Create; DoTask moves on to the Create run
            // state on the next fixed step.
            SetState(EMRunState.Init);
        }


        /// <summary>
        /// 脚本加载
        /// </summary>
        public void RegisterScheme()
        {
            //地图脚本
            Reg("地图配置:MapInfo",m_mapInfoCenter, GameState.Game,1.0f,false);
            //实体脚本
            Reg("实体加载", m_schemeEntity, GameState.Game,2.0f, false);
            //多语言
            Reg("语言配置:m_Language", m_Language);
            //工具
            Reg("语言配置:m_cTool", m_cTool);
            //引导句子
            Reg("语言配置:m_uiText", m_uiText);

            //步行教程描述
            Reg("语言配置:m_cProcessIntrod", m_cProcessIntrod);
            //庄园场景 无人机任务单
            Reg("语言配置:m_ctaskInfo", m_ctaskInfo);
            // 选择题脚本加载
            Reg("选择题:m_cQuestion", m_cQuestion);
            // 题目加载
            Reg("题目:m_cOption", m_cOption);
            // NPC表加载
            Reg("NPC表:m_assistantNpcCenter", m_assistantNpcCenter);


            //效果脚本
            Reg("效果数据:Effect", m_SchemeEffect,GameState.Init,1.0f,false);


            // These and the effect scheme are registered for GameState.Init. The calls above that
            // pass only a name and a scheme take Reg's defaults: GameState.Game, a 1.0 s timeout
            // and synchronous loading.
            Reg("m_InstallExerciseCenter", m_InstallExerciseCenter, GameState.Init, 1.0f, false);
            Reg("m_IntroConfigCenter", m_IntroConfigCenter, GameState.Init, 1.0f, false);
            // The camera data gets a 2.0 s timeout, the same as the entity scheme.
            Reg("DefaultTransform", m_defaultTransformCenter, GameState.Init, 2.0f, false);
        }





    }
}
