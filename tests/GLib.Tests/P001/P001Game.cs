using System.Collections;
using GLib.Common;
using UnityEngine;

namespace GLib.Tests.P001
{
    /// <summary>
    /// The game GHelp reaches through GlobalGame.Instance: the real event engine and timer
    /// manager, nothing else.
    /// </summary>
    public class P001Game : IGame
    {
        public readonly CEventEngine Events = new CEventEngine();
        public readonly CTimerManager Timers = new CTimerManager();

        public static P001Game Install()
        {
            P001Game game = new P001Game();
            game.Timers.Create();
            GlobalGame.SetGame(game);
            return game;
        }

        public IEventEngine EventEngine { get { return Events; } }
        public ITimerManager TimerManager { get { return Timers; } }

        public Transform GlobalTransform { get { return null; } }
        public IGameClient GameClient { get { return null; } }
        public ILoginManager LoginManager { get { return null; } }
        public ILoginModule LoginModule { get { return null; } }
        public IProductModule GameModule { get { return null; } }
        public INetManager NetManager { get { return null; } }
        public IStateManagerModule StateManagerModule { get { return null; } }
        public IRenderViewProxy RenderViewProxy { get { return null; } }
        public IRenderLoader RenderLoader { get { return null; } }
        public INavigationManager NavigationManager { get { return null; } }
        public CTraceModule TraceModule { get { return null; } }
        public ISchemeCenter SchemeCenter { get { return null; } }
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
}
