// Stand-in for the game server (its gateway, scene and entity services), written from the client's
// callers and handlers (CNetManager, CLoginModule, SceneClient, SceneChangeControl,
// CEntityPropMessageHandler, CommonApi): TCP on the client's game address, each packet an int32 length
// and a body of SGameMsgHead and, for a protobuf message, an int32 length and the message. It greets a
// connection, authenticates it with a token the stand-in issued, takes the pings, makes the scenes the
// client asks for, keeps the logged-in user's hero and moves it as the client asks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Game.Entity;
using Game.Messages;
using game.common;
using game.proto;
using game.scene;
using GLib;
using GLib.Common;
using Google.Protobuf;
using Newtonsoft.Json.Linq;

namespace Servers
{
    public class GameServer
    {
        // Modules and endpoints of the message head (game.proto's MSG_MODULEID and ENDPOINT).
        const int ModuleGateway = (int)MSG_MODULEID.Gateway, ModuleScene = (int)MSG_MODULEID.Scene, ModuleEntity = (int)MSG_MODULEID.Entity;
        const int EndpointClient = (int)ENDPOINT.Appclient, EndpointGateway = (int)ENDPOINT.Gateway, EndpointScene = (int)ENDPOINT.Scene;
        const int HeroSpeed = 2;

        readonly Settings m_Settings;
        readonly Accounts m_Accounts;
        readonly Tokens m_Tokens;
        readonly Dictionary<string, string> m_Scenes = new Dictionary<string, string>();
        readonly Dictionary<string, PBVec3> m_Heroes = new Dictionary<string, PBVec3>();
        int m_Serial;

        public GameServer(Settings settings, Accounts accounts, Tokens tokens)
        {
            m_Settings = settings;
            m_Accounts = accounts;
            m_Tokens = tokens;
        }

        public void Start()
        {
            TcpListener listener = new TcpListener(IPAddress.Parse(m_Settings.GameHost), m_Settings.GamePort);
            listener.Start();
            Console.WriteLine("game: listening on " + m_Settings.GameHost + ":" + m_Settings.GamePort);
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => new Session(this, client).Run()) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        class Session
        {
            readonly GameServer m_Server;
            readonly TcpClient m_Client;
            readonly NetworkStream m_Stream;
            readonly string m_Peer;
            Account m_User;
            string m_Scene = "";
            int m_Pings;

            public Session(GameServer server, TcpClient client)
            {
                m_Server = server;
                m_Client = client;
                m_Stream = client.GetStream();
                m_Peer = client.Client.RemoteEndPoint.ToString();
            }

            public void Run()
            {
                Console.WriteLine("game: " + m_Peer + " connected");
                try
                {
                    Send(ModuleGateway, (int)GatewayMessageCodes.ServerInfoResponse, EndpointGateway, new ServerInfoResponse { AuthenticateRequest = true });
                    while (true)
                    {
                        byte[] length = Read(4);
                        if (length == null)
                            break;
                        byte[] body = Read(BitConverter.ToInt32(length, 0));
                        if (body == null)
                            break;
                        CPacketRecv packet = new CPacketRecv();
                        packet.Init(body);
                        SGameMsgHead head;
                        packet.Pop(out head);
                        lock (m_Server)
                            OnMessage(head, packet);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("game: " + m_Peer + " " + e.Message);
                }
                m_Client.Close();
                Console.WriteLine("game: " + m_Peer + " disconnected" + (m_User != null ? " (" + m_User.Phone + ")" : ""));
            }

            byte[] Read(int count)
            {
                byte[] data = new byte[count];
                for (int got = 0; got < count;)
                {
                    int n = m_Stream.Read(data, got, count - got);
                    if (n <= 0)
                        return null;
                    got += n;
                }
                return data;
            }

            static T Parse<T>(CPacketRecv packet, MessageParser<T> parser) where T : IMessage<T>
            {
                int length;
                packet.Pop(out length);
                byte[] data;
                packet.ReadByteBuffer(out data, length);
                return parser.ParseFrom(data);
            }

            void Send(int module, int action, int source, IMessage message)
            {
                SGameMsgHead head;
                head.SerialNumber = Interlocked.Increment(ref m_Server.m_Serial);
                head.SrcEndPoint = source;
                head.DestEndPoint = EndpointClient;
                head.wKeyModule = module;
                head.wKeyAction = action;
                CPacketSend packet = new CPacketSend();
                packet.Push(head);
                packet.PushPB(message);
                byte[] body = packet.GetByte();
                byte[] frame = new byte[4 + body.Length];
                BitConverter.GetBytes(body.Length).CopyTo(frame, 0);
                body.CopyTo(frame, 4);
                lock (m_Stream)
                    m_Stream.Write(frame, 0, frame.Length);
            }

            void OnMessage(SGameMsgHead head, CPacketRecv packet)
            {
                int key = head.wKeyModule * 10000 + head.wKeyAction;
                if (key == ModuleGateway * 10000 + (int)GatewayMessageCodes.PingRequest)
                {
                    if (++m_Pings % 5 == 1)
                        Console.WriteLine("game: ping #" + m_Pings + " from " + m_Peer);
                    return;
                }
                if (key == ModuleGateway * 10000 + (int)GatewayMessageCodes.AuthenticateRequest)
                {
                    Authenticate(Parse(packet, AuthenticateRequest.Parser));
                    return;
                }
                if (m_User == null)
                {
                    Console.WriteLine("game: " + m_Peer + " sent " + head.wKeyModule + "/" + head.wKeyAction + " before authenticating; ignored");
                    return;
                }
                switch (key)
                {
                    case ModuleGateway * 10000 + (int)GatewayMessageCodes.SetSessionPropertiesRequest:
                        SetSessionPropertiesRequest props = Parse(packet, SetSessionPropertiesRequest.Parser);
                        SessionPropertiesResponse answer = new SessionPropertiesResponse();
                        answer.Properties.Add(props.Properties);
                        answer.Properties["serverNodeName"] = m_Server.m_Settings.SceneNode;
                        Send(ModuleGateway, (int)GatewayMessageCodes.SessionPropertiesResponse, EndpointGateway, answer);
                        break;
                    case ModuleScene * 10000 + (int)SceneMessageCodes.CodeSceneServerReadyCs:
                        Send(ModuleScene, (int)SceneMessageCodes.CodeSceneServerReadySc, EndpointScene, new Google.Protobuf.WellKnownTypes.Empty());
                        break;
                    case ModuleScene * 10000 + (int)SceneMessageCodes.CodePlayerReadyCs:
                        PlayerReady_CS ready = Parse(packet, PlayerReady_CS.Parser);
                        Console.WriteLine("game: " + m_User.Phone + " is ready in the scene (client " + ready.ClientVersion + ")");
                        EnterHero(m_Scene);
                        break;
                    case ModuleScene * 10000 + (int)SceneMessageCodes.CodeCreateScene:
                        CreateScene(Parse(packet, Scene_CreateScene_CS.Parser));
                        break;
                    case ModuleScene * 10000 + (int)SceneMessageCodes.CodeEnterScene:
                        Scene_EnterScene_CS enter = Parse(packet, Scene_EnterScene_CS.Parser);
                        Console.WriteLine("game: " + m_User.Phone + " enters scene " + enter.SceneId);
                        EnterHero(enter.SceneId);
                        break;
                    case ModuleScene * 10000 + (int)SceneMessageCodes.CodeLeaveScene:
                        Console.WriteLine("game: " + m_User.Phone + " leaves scene " + m_Scene);
                        Entity_DestroyEntity gone = new Entity_DestroyEntity();
                        gone.Items.Add(m_User.Id);
                        m_Server.m_Heroes.Remove(m_User.Id);
                        Send(ModuleEntity, (int)MessageCodesOfEntity.CodeEntityDestroyEntity, EndpointScene, gone);
                        break;
                    case ModuleScene * 10000 + (int)SceneMessageCodes.CodeResetScene:
                        Scene_ResetScene_CS reset = Parse(packet, Scene_ResetScene_CS.Parser);
                        Send(ModuleScene, (int)SceneMessageCodes.CodeResetSceneSc, EndpointScene, new Scene_ResetScene_SC { SceneId = reset.SceneId });
                        break;
                    case ModuleEntity * 10000 + (int)MessageCodesOfEntity.CodeEntityHeroMove:
                        Move(Parse(packet, Entity_Move.Parser));
                        break;
                    case ModuleEntity * 10000 + (int)MessageCodesOfEntity.CodeMcsyncPosCs:
                        MCSyncPos_CS sync = Parse(packet, MCSyncPos_CS.Parser);
                        string at;
                        if (sync.Properties.TryGetValue("SyncPosition", out at) && m_Server.m_Heroes.ContainsKey(m_User.Id))
                        {
                            string[] xyz = at.Split(':');
                            m_Server.m_Heroes[m_User.Id] = new PBVec3 { X = float.Parse(xyz[0]), Y = float.Parse(xyz[1]), Z = float.Parse(xyz[2]) };
                        }
                        break;
                    default:
                        Console.WriteLine("game: " + m_User.Phone + " sent " + head.wKeyModule + "/" + head.wKeyAction + ", which this stand-in does not serve");
                        break;
                }
            }

            void Authenticate(AuthenticateRequest request)
            {
                JObject claims = m_Server.m_Tokens.Check(request.AclToken, "access");
                Account user = claims == null ? null : m_Server.m_Accounts.ById((string)claims["sub"]);
                AuthenticateResponse answer = new AuthenticateResponse();
                if (user == null || user.Id != request.UserId)
                {
                    Console.WriteLine("game: " + m_Peer + " refused: not a token this server issued to " + request.UserId);
                    answer.Result = AuthenticateResult.InvalidAuthenticationCredential;
                    Send(ModuleGateway, (int)GatewayMessageCodes.AuthenticateResponse, EndpointGateway, answer);
                    return;
                }
                m_User = user;
                Console.WriteLine("game: " + m_Peer + " authenticated as " + user.Phone + " (" + user.Id + "), node " + Property(request, "serverNodeName") + ", " + Property(request, "platform") + " " + Property(request, "version"));
                answer.Result = AuthenticateResult.Success;
                answer.Properties["access_token"] = m_Server.m_Tokens.Issue(user, (string)claims["amr"][0], "access", 24 * 3600);
                answer.Properties["refresh_token"] = m_Server.m_Tokens.Issue(user, (string)claims["amr"][0], "refresh", 30 * 24 * 3600);
                Send(ModuleGateway, (int)GatewayMessageCodes.AuthenticateResponse, EndpointGateway, answer);
                // The scene server takes the player: it says it is ready, the client answers PlayerReady.
                Send(ModuleScene, (int)SceneMessageCodes.CodeSceneServerReadySc, EndpointScene, new Google.Protobuf.WellKnownTypes.Empty());
            }

            static string Property(AuthenticateRequest request, string key)
            {
                string value;
                return request.Properties.TryGetValue(key, out value) ? value : "";
            }

            void CreateScene(Scene_CreateScene_CS create)
            {
                string guid = Guid.NewGuid().ToString();
                m_Server.m_Scenes[guid] = create.Heroid;
                Console.WriteLine("game: " + m_User.Phone + " created scene " + guid + " (type " + create.SceneType + ")");
                Send(ModuleScene, (int)MsgSceneAction.SceneCreateSceneReplyNotify, EndpointScene, new Scene_CreateScene_CS_Reply { Result = 1, SceneGUID = guid, SceneID = create.SceneType, PanGuID = create.PanguFolder, ScratchLayoutId = "" });
            }

            /// <summary>
            /// The logged-in user's hero comes into the scene (where it stood, else at the origin).
            /// </summary>
            void EnterHero(string scene)
            {
                m_Scene = scene;
                PBVec3 at;
                if (!m_Server.m_Heroes.TryGetValue(m_User.Id, out at))
                    at = new PBVec3();
                m_Server.m_Heroes[m_User.Id] = at;
                Entity_CreateHero hero = new Entity_CreateHero { Heroid = m_User.Id, Position = at, Targetid = "" };
                hero.Props.Add(new ProItem { PropType = eEntityProp.EEntityMoveSpeed, PropValue = HeroSpeed.ToString() });
                Console.WriteLine("game: hero " + m_User.Id + " of " + m_User.Phone + " at (" + at.X + ", " + at.Y + ", " + at.Z + ")");
                Send(ModuleEntity, (int)MessageCodesOfEntity.CodeEntityCreateHero, EndpointScene, hero);
            }

            void Move(Entity_Move move)
            {
                if (move.EntityGuid != m_User.Id || !m_Server.m_Heroes.ContainsKey(m_User.Id) || move.Positions.Count == 0)
                {
                    Console.WriteLine("game: " + m_User.Phone + " may not move entity " + move.EntityGuid);
                    return;
                }
                PBVec3 to = move.Positions[move.Positions.Count - 1];
                m_Server.m_Heroes[m_User.Id] = to;
                Console.WriteLine("game: hero " + m_User.Id + " moves to (" + to.X + ", " + to.Y + ", " + to.Z + ") over " + move.Positions.Count + " points");
                Entity_MoveTo_SC moveTo = new Entity_MoveTo_SC { Playerguid = m_User.Id, TargetType = eEntityType.Player };
                moveTo.Position.Add(move.Positions);
                Send(ModuleEntity, (int)MessageCodesOfEntity.CodeEntityMoveTo, EndpointScene, moveTo);
            }
        }
    }
}
