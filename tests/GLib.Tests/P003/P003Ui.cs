using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using GLib.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GLib.Tests.P003
{
    /// <summary>
    /// The game the windows reach through GlobalGame.Instance: the real event engine and the
    /// language, question and option tables.
    /// </summary>
    public class P003Game : IGame
    {
        public readonly CEventEngine Events = new CEventEngine();
        public readonly P003Tables Tables = new P003Tables();
        public Transform Root;

        public IEventEngine EventEngine { get { return Events; } }
        public ISchemeCenter SchemeCenter { get { return Tables; } }
        public Transform GlobalTransform { get { return Root; } }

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
        public IToolMgr ToolMgr { get { return null; } }
        public ITechnoMgr TechnoMgr { get { return null; } }
        public ITaskMgr TaskMgr { get { return null; } }
        public IOperateManger OperateManger { get { return null; } }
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
    /// The Language, Question and Option tables, filled by the test as the scheme loader would.
    /// </summary>
    public class P003Tables : ISchemeCenter, ILanguage, IQuestion, IOption
    {
        public readonly Dictionary<int, LanguageInfo> Language = new Dictionary<int, LanguageInfo>();
        public readonly List<QuestionInfo> Questions = new List<QuestionInfo>();
        public readonly Dictionary<int, Option> Options = new Dictionary<int, Option>();

        public LanguageInfo GetLanguageInfoByID(int ID) { LanguageInfo row; Language.TryGetValue(ID, out row); return row; }
        public LanguageInfo GetLanguageInfoByStr(string tex) { return null; }
        public List<QuestionInfo> GetQuestionInfo() { return Questions; }
        public Option GetOption(int ID) { Option row; Options.TryGetValue(ID, out row); return row; }

        public ILanguage GetLanguega() { return this; }
        public IQuestion GetQuestion() { return this; }
        IOption ISchemeCenter.GetOption() { return this; }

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
        public ITool GetTool() { return null; }
        public IProcessIntrod GetProcessIntrod() { return null; }
        public IUIText GetUIText() { return null; }
        public ITaskInfo GetTaskInfo() { return null; }
        public ICameraTransformCenter GetCameraTransformCenter() { return null; }
        public IAssistantNpcCenter GetAssistantNpcCenter() { return null; }
    }

    /// <summary>
    /// GResources' loader over the engine stand-in's Resources folder: an asynchronous load is
    /// done on the next frame.
    /// </summary>
    public class ResourcesLoader : IGAssetLoader
    {
        readonly MonoBehaviour m_Host;

        public ResourcesLoader(MonoBehaviour host)
        {
            m_Host = host;
        }

        public T Load<T>(string path) where T : UnityEngine.Object { return Resources.Load<T>(path); }

        public GAssetRequest<T> LoadAsync<T>(string path, RunnablePriority priority = RunnablePriority.Default, bool canCancel = true) where T : UnityEngine.Object
        {
            GAssetRequest<T> req = new GAssetRequest<T>();
            m_Host.StartCoroutine(LoadNextFrame(req, path));
            return req;
        }

        IEnumerator LoadNextFrame<T>(GAssetRequest<T> req, string path) where T : UnityEngine.Object
        {
            yield return null;
            req.asset = Resources.Load<T>(path);
            req.isDone = true;
        }

        public void LoadAsync<T>(string path, GAssetLoadRunnable<T>.OnAssetLoaded callBack, RunnablePriority priority = RunnablePriority.Default, bool canCancel = true) where T : UnityEngine.Object
        {
            callBack(path, Resources.Load<T>(path));
        }

        public bool Exists(string path) { return Resources.Load<UnityEngine.Object>(path) != null; }
        public IEnumerator Init() { yield break; }
        public IEnumerator Reset() { yield break; }
        public void InitSync() { }
        public void UnLoad(string path, bool unloadImmediately = false) { }
        public void MarkDontNeedLoadAgain(string path) { }
        public void UnloadUnusedAssets() { }
        public void AddGarbagePressure(float weight = 1f) { }
        public void CancelAllAsyncLoad() { }
        public void ReleaseCache(string path) { }
        public void ClearCaches() { }
        public void OnAssetsDataChanged() { }
        public void DebugCheck() { }
        public void ShowAllRetainedAssets() { }
        public void TakeSnapShot() { }
        public void ShowChangeFromLastSnapShot() { }
        public void ForceUnLoadAssetBundle(int assetBundle) { }
    }

    /// <summary>
    /// One game and one UI root for the test run (UIManager, the UI helper, the command handlers and
    /// the pools are singletons subscribed to that game's events), with the UI config and a window
    /// prefab as files in a Resources folder; and helpers that build windows and click.
    /// </summary>
    public static class P003Ui
    {
        static P003Game s_Game;

        /// <summary>
        /// The scores window: a canvas, its fill image and two texts.
        /// </summary>
        const string ScoresPrefab = @"{ ""rectTransform"": {}, ""components"": [
            { ""type"": ""Canvas"" },
            { ""type"": ""GLib.UI.ScoresWindow"", ""fields"": { ""m_Yuan"": {""ref"": ""Yuan""}, ""m_ScoresText"": {""ref"": ""Scores""}, ""m_UIText"": {""ref"": ""Title""} } } ],
          ""children"": [
            { ""name"": ""Yuan"", ""rectTransform"": {}, ""components"": [ { ""type"": ""UnityEngine.UI.Image"" } ] },
            { ""name"": ""Scores"", ""rectTransform"": {}, ""components"": [ { ""type"": ""TMPro.TextMeshProUGUI"" } ] },
            { ""name"": ""Title"", ""rectTransform"": {}, ""components"": [ { ""type"": ""TMPro.TextMeshProUGUI"" } ] } ] }";

        public static P003Game Install()
        {
            if (s_Game == null)
            {
                s_Game = new P003Game();
                GlobalGame.SetGame(s_Game);
                string dir = Path.Combine(Path.GetTempPath(), "p003-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Path.Combine(dir, "Config/UI"));
                Directory.CreateDirectory(Path.Combine(dir, "UI"));
                File.WriteAllText(Path.Combine(dir, "Config/UI/UIAsyncConfig.asset"),
                    @"{ ""type"": ""UIWindowsModelConfig"", ""fields"": { ""WindowsModelConfig"": [
                        { ""winModel"": ""ScoresWindow"", ""prefab"": { ""path"": ""UI/ScoresWindow"" }, ""subNode"": [] } ] } }");
                File.WriteAllText(Path.Combine(dir, "UI/ScoresWindow.prefab"), ScoresPrefab);
                Environment.SetEnvironmentVariable("UNITY_RESOURCES", dir);

                GameObject root = new GameObject("UIRoot");
                s_Game.Root = root.transform;
                GResources.InitSync(new ResourcesLoader(root.AddComponent<GSpawnPool>()), root);
                GameObject container = new GameObject("Windows");
                container.transform.SetParent(root.transform);
                Build<UIManager>(root, m => m.windowsContainer = container);
                Build<GLib.UI.UIHelper>(root, h => h.defaultRoot = container.transform);
                new GLib.UI.CUILoader().Create();
            }
            GlobalGame.SetGame(s_Game);
            s_Game.Tables.Language.Clear();
            s_Game.Tables.Questions.Clear();
            s_Game.Tables.Options.Clear();
            Singleton<LuaguegaDate>.Instance.SetLuaguegaState(LuaguegaState.Chinese);
            return s_Game;
        }

        /// <summary>
        /// Adds the component to a new (or the given) object with its fields set before Awake runs,
        /// as a prefab's serialized fields are.
        /// </summary>
        public static T Build<T>(GameObject go, Action<T> setFields) where T : Component
        {
            go = go ?? NewUiObject(typeof(T).Name);
            go.SetActive(false);
            T component = go.AddComponent<T>();
            setFields(component);
            go.SetActive(true);
            return component;
        }

        static GameObject NewUiObject(string name)
        {
            GameObject go = new GameObject(name);
            go.AddComponent<RectTransform>();
            return go;
        }

        public static GameObject Child(Component parent, string name)
        {
            GameObject go = NewUiObject(name);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        public static T Child<T>(Component parent, string name) where T : Component
        {
            return Child(parent, name).AddComponent<T>();
        }

        /// <summary>
        /// The host's click on a UI object, through the event system's handler interfaces.
        /// </summary>
        public static void Click(Component target)
        {
            ExecuteEvents.Execute(target.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        }

        /// <summary>
        /// Runs frames until the condition holds (at most 100).
        /// </summary>
        public static void RunUntil(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                EngineLoop.RunFrame();
            }
        }
    }
}

namespace GLib.Tests.P003
{
    /// <summary>
    /// Keeps the context of every event it was subscribed to.
    /// </summary>
    public class Received : IEventExecuteSink
    {
        public readonly System.Collections.Generic.List<object> Contexts = new System.Collections.Generic.List<object>();

        public Received(ushort wEventID, byte bSrcType)
        {
            GlobalGame.Instance.EventEngine.Subscibe(this, wEventID, bSrcType, 0, "test");
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            Contexts.Add(pContext);
        }
    }
}
