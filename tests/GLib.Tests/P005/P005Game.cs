using System.Collections;
using System.Collections.Generic;
using GLib.Common;
using UnityEngine;

namespace GLib.Tests.P005
{
    /// <summary>
    /// The game the client modules reach through GlobalGame.Instance: the real event engine, the
    /// login module and scene client under test, a network manager that keeps what is sent, and
    /// an SDK that holds the user's tokens.
    /// </summary>
    public class P005Game : IGame
    {
        public readonly CEventEngine Events = new CEventEngine();
        public readonly SentPackets Sent = new SentPackets();
        public readonly TestSDK SDK = new TestSDK();
        public ILoginModule Login;
        public ISceneClient Scene;

        public static P005Game Install()
        {
            P005Game game = new P005Game();
            GlobalGame.SetGame(game);
            return game;
        }

        public IEventEngine EventEngine { get { return Events; } }
        public INetManager NetManager { get { return Sent; } }
        public IGameSDK GameSDK { get { return SDK; } }
        public ILoginModule LoginModule { get { return Login; } }
        public ISceneClient SceneClient { get { return Scene; } }

        public Transform GlobalTransform { get { return null; } }
        public IGameClient GameClient { get { return null; } }
        public ITimerManager TimerManager { get { return null; } }
        public ILoginManager LoginManager { get { return null; } }
        public IProductModule GameModule { get { return null; } }
        public IStateManagerModule StateManagerModule { get { return null; } }
        public IRenderViewProxy RenderViewProxy { get { return null; } }
        public IRenderLoader RenderLoader { get { return null; } }
        public INavigationManager NavigationManager { get { return null; } }
        public CTraceModule TraceModule { get { return null; } }
        public ISchemeCenter SchemeCenter { get { return null; } }
        public IResManager ResManager { get { return null; } }
        public IEffectViewManager EffectViewManager { get { return null; } }
        public ILuaManager LuaManager { get { return null; } }
        public IEntityClient EntityClient { get { return null; } }
        public IEntityFactory EntityFactory { get { return null; } }
        public IControlManager ControlManager { get { return null; } }
        public IMoveController MoveController { get { return null; } }
        public IBuffClient BuffClient { get { return null; } }
        public IEffectClient EffectClient { get { return null; } }
        public IExecuteModelClient ExecuteModelClient { get { return null; } }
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
    /// A connected network manager that keeps every packet sent, as the received side would see
    /// it.
    /// </summary>
    public class SentPackets : INetManager
    {
        public readonly List<byte[]> Packets = new List<byte[]>();

        public bool SendMessage(CPacketSend packet)
        {
            Packets.Add(packet.GetByte());
            return true;
        }

        public bool Connected { get { return true; } }
        public bool ConnectErr { get { return false; } }
        public bool IsReConnect { get { return false; } }
        public bool Connect(string ip, int port, bool reConnect = false) { return true; }
        public void Close() { }
        public bool RegisterMessageHandler(game.proto.MSG_MODULEID moduleId, IMessageHandler handler) { return true; }
        public bool UnRegisterMessageHandler(game.proto.MSG_MODULEID moduleId) { return true; }
        public uint GetLatency() { return 0; }
        public int GetCloseConReason() { return 0; }
        public void SetAllowReconnectBool(bool acitve) { }
        public void NotifyReconnection() { }
        public bool ClientMessageHandler(CPacketRecv packetRecv) { return false; }
        public void ResetReconnectCount() { }

        public string ModuleName { get; set; }
        public EMModuleLoadState ModuleLoadState { get; set; }
        public float Progress { get; set; }
        public bool Create() { return true; }
        public void Release() { }
        public void Update() { }
        public void FixedUpdate() { }
        public void LateUpdate() { }
    }

    /// <summary>
    /// An SDK whose user has already logged in over HTTP.
    /// </summary>
    public class TestSDK : IGameSDK
    {
        public readonly CSDKUserInfo User = new CSDKUserInfo { token = "", access_token = "", userID = "" };

        public CSDKUserInfo GetUserInfo() { return User; }
        public bool NeedLogout { get; set; }
        public bool Login() { return true; }
        public bool Logout() { return true; }
        public void SetUserLoginFlag(bool bFlag) { }
        public EMGameSDKResult GetResult() { return default(EMGameSDKResult); }
        public bool ReqVerify() { return true; }
        public void SetUserID(string userID) { }
        public void SetPhoneNumber(string num) { }
        public void ResetUserInfo() { }

        public string ModuleName { get; set; }
        public EMModuleLoadState ModuleLoadState { get; set; }
        public float Progress { get; set; }
        public bool Create() { return true; }
        public void Release() { }
        public void Update() { }
        public void FixedUpdate() { }
        public void LateUpdate() { }
    }

    public static class Packets
    {
        /// <summary>
        /// A received packet as the gateway sends it: the 20-byte head, then a length-prefixed
        /// protobuf body when there is one.
        /// </summary>
        public static byte[] Make(int module, int action, Google.Protobuf.IMessage body)
        {
            SGameMsgHead head = new SGameMsgHead();
            head.SrcEndPoint = 5;
            head.DestEndPoint = 1;
            head.wKeyModule = module;
            head.wKeyAction = action;
            CPacketSend packet = new CPacketSend();
            packet.Push(head);
            if (body != null)
            {
                packet.PushPB(body);
            }
            return packet.GetByte();
        }

        public static SGameMsgHead Head(byte[] data, out CPacketRecv rest)
        {
            rest = new CPacketRecv();
            rest.Init(data);
            SGameMsgHead head;
            rest.Pop(out head);
            return head;
        }
    }
}
