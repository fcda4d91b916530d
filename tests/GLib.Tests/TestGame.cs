/*
 * Fakes the game that modules reach through GlobalGame. TestGame.Install builds one and sets it as
 * the global game; after that, its event engine, settable module properties and TestTables answer
 * the modules' lookups. TestTables acts as the scheme center and serves the task, language,
 * question and option tables from collections the test fills directly. EventLog subscribes through
 * the installed game's event engine, so Install must run before an EventLog is constructed; it
 * records each event's id and context in arrival order. TestModule gives the fakes an IModule
 * lifecycle whose calls do nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GLib.Common;
using UnityEngine;

namespace GLib.Tests
{
    /// <summary>
    /// The game the modules reach through GlobalGame.Instance: the real event engine, the modules a
    /// test sets, and tables the test fills in place of the scheme files; every other module is
    /// null.
    /// </summary>
    public class TestGame : IGame
    {
        /// <summary>
        /// A real CEventEngine created with the game, so events that modules under test fire reach
        /// subscribers such as EventLog.
        /// </summary>
        public readonly CEventEngine Events = new CEventEngine();
        /// <summary>
        /// Null until the test assigns it, and SchemeCenter returns it as is, so a module asking
        /// for tables before then gets null.
        /// </summary>
        public TestTables Tables;

        public static TestGame Install()
        {
            TestGame game = new TestGame();
            // Replaces the global game, and each call brings a fresh event engine, so
            // subscriptions made on an earlier instance are not reached.
            GlobalGame.SetGame(game);
            return game;
        }

        public IEventEngine EventEngine { get { return Events; } }
        public ISchemeCenter SchemeCenter { get { return Tables; } }

        /// <summary>
        /// Modules a test may set; each stays null until it is assigned.
        /// </summary>
        public Transform GlobalTransform { get; set; }
        public ITimerManager TimerManager { get; set; }
        public ILoginModule LoginModule { get; set; }
        public INetManager NetManager { get; set; }
        public IGameSDK GameSDK { get; set; }
        public IToolMgr ToolMgr { get; set; }
        public ITaskMgr TaskMgr { get; set; }
        public IOperateManger OperateManger { get; set; }
        public ILoginManager LoginManager { get; set; }
        public ISceneClient SceneClient { get; set; }

        /// <summary>
        /// These are fixed at null, so code that reaches them through this game gets null.
        /// </summary>
        public IGameClient GameClient { get { return null; } }
        public IProductModule GameModule { get { return null; } }
        public IStateManagerModule StateManagerModule { get { return null; } }
        public IRenderViewProxy RenderViewProxy { get { return null; } }
        public IRenderLoader RenderLoader { get { return null; } }
        public INavigationManager NavigationManager { get { return null; } }
        public CTraceModule TraceModule { get { return null; } }
        public IResManager ResManager { get { return null; } }
        public IEffectViewManager EffectViewManager { get { return null; } }
        public ILuaManager LuaManager { get; set; }
        public IEntityClient EntityClient { get { return null; } }
        public IEntityFactory EntityFactory { get { return null; } }
        public IControlManager ControlManager { get; set; }
        public IMoveController MoveController { get { return null; } }
        public IBuffClient BuffClient { get { return null; } }
        public IEffectClient EffectClient { get { return null; } }
        public IExecuteModelClient ExecuteModelClient { get { return null; } }
        public IUILoader UILoader { get { return null; } }
        public IMessageBoxCallBack MessageBoxCallBack { get { return null; } }
        public ILuaHttpClient LuaHttpClient { get { return null; } }
        public ITimelineClient TimelineClient { get; set; }
        public IButtonControl ButtonControl { get { return null; } }
        public ILoadingControler LoadingControler { get { return null; } }
        public ITechnoMgr TechnoMgr { get { return null; } }
        public ISceneModelClient SceneModelClient { get { return null; } }

        /// <summary>
        /// Registration with the game does nothing here.
        /// </summary>
        public void RegisterModuleEvent(IModule module, uint eventFlag = 7) { }
        public void UnRegisterModuleEvent(IModule module) { }
        /// <summary>Where StartCoroutineEx runs its routines; none: they don't run.</summary>
        public MonoBehaviour CoroutineHost;

        /// <summary>
        /// Only this overload runs anything, and only when CoroutineHost is set; otherwise it
        /// returns null and the routine never starts.
        /// </summary>
        public Coroutine StartCoroutineEx(IEnumerator routine) { return CoroutineHost != null ? CoroutineHost.StartCoroutine(routine) : null; }
        public Coroutine StartCoroutineEx(string methodName) { return null; }
        public Coroutine StartCoroutineEx(string methodName, object value) { return null; }
        public Coroutine StartCoroutine_AutoEx(IEnumerator routine) { return null; }
        public void StopAllCoroutinesEx() { }
        public void StopCoroutineEx(string methodName) { }
        public void StopCoroutineEx(Coroutine routine) { }
    }

    /// <summary>
    /// The module lifecycle of the fakes: nothing to create, update or release.
    /// </summary>
    public abstract class TestModule : IModule
    {
        public string ModuleName { get; set; }
        public EMModuleLoadState ModuleLoadState { get; set; }
        public float Progress { get; set; }
        /// <summary>
        /// Create always reports success, so a fake never fails module start-up.
        /// </summary>
        public bool Create() { return true; }
        public void Release() { }
        public void Update() { }
        public void FixedUpdate() { }
        public void LateUpdate() { }
    }

    /// <summary>
    /// The TaskInfo, Language, Question and Option tables, filled by the test as the scheme loader
    /// would (tasks in insertion order), and the other table nodes a test sets (EntityInfo, Tool,
    /// ProcessIntrod, UIText: the program's own, loaded from files).
    /// </summary>
    public class TestTables : TestModule, ISchemeCenter, ITaskInfo, ILanguage, IQuestion, IOption
    {
        public readonly Dictionary<int, TaskInfo> Tasks = new Dictionary<int, TaskInfo>();
        public readonly Dictionary<int, LanguageInfo> Language = new Dictionary<int, LanguageInfo>();
        public readonly List<QuestionInfo> Questions = new List<QuestionInfo>();
        public readonly Dictionary<int, Option> Options = new Dictionary<int, Option>();

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated Id, so each row needs a distinct
        /// Id.
        /// </summary>
        public void AddTasks(params TaskInfo[] rows)
        {
            foreach (TaskInfo row in rows)
            {
                Tasks.Add(row.Id, row);
            }
        }

        /// <summary>
        /// Indexing throws KeyNotFoundException for an unknown id, while the language and option
        /// lookups below return null instead.
        /// </summary>
        public TaskInfo GetTaskInfoByID(int tID) { return Tasks[tID]; }
        public Dictionary<int, TaskInfo> GetAllTask() { return Tasks; }
        public LanguageInfo GetLanguageInfoByID(int ID) { LanguageInfo row; Language.TryGetValue(ID, out row); return row; }
        /// <summary>
        /// Lookup by text always returns null.
        /// </summary>
        public LanguageInfo GetLanguageInfoByStr(string tex) { return null; }
        public List<QuestionInfo> GetQuestionInfo() { return Questions; }
        public Option GetOption(int ID) { Option row; Options.TryGetValue(ID, out row); return row; }

        public ITaskInfo GetTaskInfo() { return this; }
        public ILanguage GetLanguage() { return this; }
        public IQuestion GetQuestion() { return this; }
        /// <summary>
        /// Implemented explicitly, so it is reached only through an ISchemeCenter reference, next
        /// to the public GetOption(int) lookup.
        /// </summary>
        IOption ISchemeCenter.GetOption() { return this; }

        /// <summary>
        /// Reports every state as loaded, so no caller waits on table loading.
        /// </summary>
        public bool IsLoadFinish(GameState nState, float fLastCheckTime = 1) { return true; }
        public IMapInfoCenter GetMapInfo() { return null; }
        /// <summary>
        /// This and the Tool, ProcessIntrod and UIText fields are set by the test; each getter
        /// returns null until then.
        /// </summary>
        public ISchemeEntity EntityInfo;
        public ISchemeEntity GetEntityInfo() { return EntityInfo; }
        public IMonsterCenter GetMonsterInfo() { return null; }
        public IIconCenter GetIconInfo() { return null; }
        public ISchemeEffect GetSchemeEffect() { return null; }
        public IInstallExerciseCenter GetInstallExercise() { return null; }
        public IIntroConfigCenter GetIntroConfig() { return null; }
        public ITool Tool;
        public ITool GetTool() { return Tool; }
        public IProcessIntrod ProcessIntrod;
        public IProcessIntrod GetProcessIntrod() { return ProcessIntrod; }
        public IUIText UIText;
        public IUIText GetUIText() { return UIText; }
        public ICameraTransformCenter GetCameraTransformCenter() { return null; }
        public IAssistantNpcCenter GetAssistantNpcCenter() { return null; }
    }

    /// <summary>
    /// Keeps, in order, the context of every event it was subscribed to on the installed game's
    /// event engine (ids are an event enum's values).
    /// </summary>
    public class EventLog : IEventExecuteSink
    {
        /// <summary>
        /// Each entry pairs an event id with its context, in firing order.
        /// </summary>
        public readonly List<KeyValuePair<ushort, object>> Fired = new List<KeyValuePair<ushort, object>>();

        /// <summary>
        /// Reads GlobalGame.Instance, so TestGame.Install has to come first. Each event is
        /// subscribed with the given source type and source id 0.
        /// </summary>
        public EventLog(byte srcType, params IConvertible[] events)
        {
            foreach (IConvertible e in events)
            {
                // Convert.ToUInt16 throws OverflowException for a value outside 0 to 65535.
                GlobalGame.Instance.EventEngine.Subscibe(this, Convert.ToUInt16(e), srcType, 0, "test");
            }
        }

        /// <summary>
        /// Only the event id and context are kept; the source type and id are dropped.
        /// </summary>
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            Fired.Add(new KeyValuePair<ushort, object>(wEventID, pContext));
        }

        /// <summary>
        /// The contexts the event was fired with.
        /// </summary>
        public List<object> Of(IConvertible e)
        {
            ushort id = Convert.ToUInt16(e);
            // Keeps firing order, and an event that never fired gives an empty list. For example,
            // Fired [(3,a),(5,b),(3,c)] with id 3 gives [a, c].
            return Fired.FindAll(f => f.Key == id).ConvertAll(f => f.Value);
        }
    }
}
