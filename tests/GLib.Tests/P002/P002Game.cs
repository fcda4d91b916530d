using System.Collections;
using System.Collections.Generic;
using GLib.Common;
using UnityEngine;

namespace GLib.Tests.P002
{
    /// <summary>
    /// The game the render-side modules reach through GlobalGame.Instance: the real event engine,
    /// task manager, step manager and tool manager, and a task table in place of the scheme files.
    /// </summary>
    public class P002Game : IGame
    {
        public readonly CEventEngine Events = new CEventEngine();
        public readonly TaskTable Tasks = new TaskTable();
        public ITaskMgr Tasks_Manager;
        public IOperateManger Steps;
        public IToolMgr Tools;

        /// <summary>
        /// withSteps subscribes the step manager too, so started tasks are set up on step objects.
        /// </summary>
        public static P002Game Install(bool withSteps)
        {
            P002Game game = new P002Game();
            GlobalGame.SetGame(game);
            game.Tools = new ToolManager();
            game.Tools.Create();
            game.Steps = new GLib.Client.OperateManger();
            if (withSteps)
            {
                game.Steps.Create();
            }
            game.Tasks_Manager = new GLib.Render.TaskManager();
            game.Tasks_Manager.Create();
            GHelp.ClearTaskScores();
            return game;
        }

        public static TaskInfo Row(int id, string modelId = "", string followUp = "", string scores = "0")
        {
            return new TaskInfo
            {
                Id = id, TaskFaID = "", TaskDecribe = "", TaskModel = modelId, TaskModelId = modelId,
                TaskUseTool = "", TaskOperate = "0", TaskOperateDate = "", TaskAnim = "", TaskAnimTime = "",
                TaskFinishOpera = "", TaskFinishOperaDate = "", TaskFollowUp = followUp, FinishType = "",
                AssistantNPCID = "", RightAndWrongVoice = "", Scores = scores, TextureName = "", MaskTextureName = "",
            };
        }

        public IEventEngine EventEngine { get { return Events; } }
        public ISchemeCenter SchemeCenter { get { return Tasks; } }
        public ITaskMgr TaskMgr { get { return Tasks_Manager; } }
        public IOperateManger OperateManger { get { return Steps; } }
        public IToolMgr ToolMgr { get { return Tools; } }

        public Transform GlobalTransform { get { return null; } }
        public IGameClient GameClient { get { return null; } }
        public ITimerManager TimerManager { get { return null; } }
        public ILoginManager LoginManager { get { return null; } }
        public ILoginModule LoginModule { get { return null; } }
        public IProductModule GameModule { get { return null; } }
        public INetManager NetManager { get { return null; } }
        public IStateManagerModule StateManagerModule { get { return null; } }
        public IRenderViewProxy RenderViewProxy { get { return null; } }
        public IRenderLoader RenderLoader { get { return null; } }
        public INavigationManager NavigationManager { get { return null; } }
        public CTraceModule TraceModule { get { return null; } }
        public IResManager ResManager { get { return null; } }
        public IGameSDK GameSDK { get { return null; } }
        public IEffectViewManager EffectViewManager { get { return null; } }
        public ILuaManager LuaManager { get { return null; } }
        public IEntityClient EntityClient { get { return null; } }
        public IEntityFactory EntityFactory { get { return null; } }
        public IControlManager ControlManager { get { return null; } }
        public IMoveController MoveController { get { return null; } }
        public IBuffClient BuffClient { get { return null; } }
        public IEffectClient EffectClient { get { return null; } }
        public IExecuteModelClient ExecuteModelClient { get { return null; } }
        public ISceneClient SceneClient { get { return null; } }
        public IUILoader UILoader { get { return null; } }
        public IMessageBoxCallBack MessageBoxCallBack { get { return null; } }
        public ILaHttpClient LaHttpClient { get { return null; } }
        public ITimelineClient TimelineClient { get { return null; } }
        public IButtonControl ButtonControl { get { return null; } }
        public ILoadingControler LoadingControler { get { return null; } }
        public ITechnoMgr TechnoMgr { get { return null; } }
        public ISceneModelClient SceneModelClient { get { return null; } }

        public void RegisterModuleEvent(IModule module, uint eventFlag = 7) { }
        public void UnRegisterModuleEvent(IModule module) { }
        public Coroutine StartCoroutineEx(IEnumerator routine) { return null; }
        public Coroutine StartCoroutineEx(string methodName) { return null; }
        public Coroutine StartCoroutineEx(string methodName, object value) { return null; }
        public Coroutine StartCoroutine_AutoEx(IEnumerator routine) { return null; }
        public void StopAllCoroutinesEx() { }
        public void StopCoroutineEx(string methodName) { }
        public void StopCoroutineEx(Coroutine routine) { }
    }

    /// <summary>
    /// The TaskInfo table, kept in insertion order as the scheme loader fills it.
    /// </summary>
    public class TaskTable : ISchemeCenter, ITaskInfo
    {
        readonly Dictionary<int, TaskInfo> m_Rows = new Dictionary<int, TaskInfo>();

        public void Add(params TaskInfo[] rows)
        {
            foreach (TaskInfo row in rows)
            {
                m_Rows.Add(row.Id, row);
            }
        }

        public TaskInfo GetTaskInfoByID(int tID) { return m_Rows[tID]; }
        public Dictionary<int, TaskInfo> GetAllTask() { return m_Rows; }
        public ITaskInfo GetTaskInfo() { return this; }

        public string ModuleName { get; set; }
        public EMModuleLoadState ModuleLoadState { get; set; }
        public float Progress { get; set; }
        public bool Create() { return true; }
        public void Release() { }
        public void Update() { }
        public void FixedUpdate() { }
        public void LateUpdate() { }
        public bool IsLoadFinish(GameState nState, float fLastCheckTime = 1) { return true; }
        public IMapInfoCenter GetMapInfo() { return null; }
        public ISchemeEntity GetEntityInfo() { return null; }
        public IMonsterCenter GetMonsterInfo() { return null; }
        public IIconCenter GetIconInfo() { return null; }
        public ISchemeEffect GetSchemeEffect() { return null; }
        public IInstallExerciseCenter GetInstallExercise() { return null; }
        public IIntroConfigCenter GetIntroConfig() { return null; }
        public ILanguage GetLanguega() { return null; }
        public ITool GetTool() { return null; }
        public IProcessIntrod GetProcessIntrod() { return null; }
        public IUIText GetUIText() { return null; }
        public ICameraTransformCenter GetCameraTransformCenter() { return null; }
        public IQuestion GetQuestion() { return null; }
        public IOption GetOption() { return null; }
        public IAssistantNpcCenter GetAssistantNpcCenter() { return null; }
    }

    /// <summary>
    /// Keeps the context of every event it was subscribed to, in order.
    /// </summary>
    public class EventLog : IEventExecuteSink
    {
        public readonly List<KeyValuePair<ushort, object>> Fired = new List<KeyValuePair<ushort, object>>();

        public EventLog(IEventEngine engine, byte srcType, params GameEvent[] events)
        {
            foreach (GameEvent e in events)
            {
                engine.Subscibe(this, (ushort)e, srcType, 0, "test");
            }
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            Fired.Add(new KeyValuePair<ushort, object>(wEventID, pContext));
        }

        public List<int> TaskIds(GameEvent e)
        {
            List<int> ids = new List<int>();
            foreach (KeyValuePair<ushort, object> fired in Fired)
            {
                if (fired.Key == (ushort)e)
                {
                    ids.Add(((TaskInfo)fired.Value).Id);
                }
            }
            return ids;
        }

        public int Count(GameEvent e)
        {
            return Fired.FindAll(f => f.Key == (ushort)e).Count;
        }
    }
}
