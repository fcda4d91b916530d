/*
 * Central game object. It gives read-only access to each subsystem module and a global transform.
 * Modules register and unregister for module events. The coroutine start and stop calls mirror
 * Unity's MonoBehaviour ones, so code that is not a MonoBehaviour can still run routines.
 * IGameClient, declared alongside, exposes a module name, a load progress value and the current
 * GameState.
 */
using game.schemes;
using System;
using System.Collections;
using UnityEngine;

namespace GLib.Common
{
    public interface IGame
    {
        Transform GlobalTransform { get; }
        IGameClient GameClient { get; }
        ITimerManager TimerManager { get; }
        IEventEngine EventEngine { get; }
        ILoginManager LoginManager { get; }
        ILoginModule LoginModule { get; }
        IProductModule GameModule { get; }
        INetManager NetManager { get; }
        IStateManagerModule StateManagerModule { get; }
        IRenderViewProxy RenderViewProxy { get; }
        IRenderLoader RenderLoader { get; }
        INavigationManager NavigationManager { get; }
        CTraceModule TraceModule { get; }
        ISchemeCenter SchemeCenter { get; }
        IResManager ResManager { get; }
        IGameSDK GameSDK { get; }
        IEffectViewManager EffectViewManager { get; }
        ILuaManager LuaManager { get; }
        IEntityClient EntityClient { get; }
        IEntityFactory EntityFactory { get; }
        IControlManager ControlManager { get; }
        IMoveController MoveController { get; }
        IBuffClient BuffClient { get; }
        IEffectClient EffectClient { get; }
        IExecuteModelClient ExecuteModelClient { get; }
        ISceneClient SceneClient { get; }
        IUILoader UILoader { get; }
        IMessageBoxCallBack MessageBoxCallBack { get; }
        ILuaHttpClient LuaHttpClient { get; }
        ITimelineClient TimelineClient { get; }
        IButtonControl ButtonControl { get; } 
        ILoadingControler LoadingControler { get; }
        IToolMgr ToolMgr { get; }
        ITechnoMgr TechnoMgr { get; }
        ITaskMgr TaskMgr { get; }
        IOperateManger OperateManger { get; }
        ISceneModelClient SceneModelClient { get; }

        /// <summary>
        /// eventFlag defaults to 7 when omitted; UnRegisterModuleEvent takes only the module, so
        /// one call drops all its registrations.
        /// </summary>
        void RegisterModuleEvent(IModule module, uint eventFlag = 7);

        void UnRegisterModuleEvent(IModule module);

        /// <summary>
        /// Each start overload returns a Coroutine handle that StopCoroutineEx(Coroutine) accepts;
        /// routines started by method name can be stopped by that name instead.
        /// </summary>
        Coroutine StartCoroutineEx(IEnumerator routine);
        Coroutine StartCoroutineEx(System.String methodName);
        Coroutine StartCoroutineEx(System.String methodName, System.Object value);
        Coroutine StartCoroutine_AutoEx(IEnumerator routine);

        void StopAllCoroutinesEx();
        void StopCoroutineEx(System.String methodName);
        void StopCoroutineEx(Coroutine routine);
    }
    /// <summary>
    /// Game state interface.
    /// </summary>

    public interface IGameClient
    {

        /// <summary>
        /// Mirrors the ModuleName and Progress members of IModule without the lifecycle calls.
        /// </summary>
        string ModuleName { get; set; }
        float Progress { get; set; }

        GameState GetState();
    };
}
