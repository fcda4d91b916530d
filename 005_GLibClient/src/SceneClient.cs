/*
 * Handles the Scene network module on the client: it receives scene messages, tracks whether the
 * scene server is ready and which scene GUID is current, and rejoins that scene after a network
 * reconnect. Create registers this object as the Scene message handler and subscribes it to three
 * network events, and Release undoes both. OnMessage records the GUID from the create-scene reply
 * notify, and OnExecute later sends that GUID in a reconnect request. The server-ready notify sets
 * the ready flag and is answered with a client-ready message. Actions not handled here are passed
 * to Lua.
 */
using System;
using System.Collections.Generic;
using GLib.Common;
using UnityEngine;
using game.proto;
using pbuf = Google.Protobuf;
using game.scene;
using game.common;
using GLib.Scripts;

namespace GLib.Client
{
public class SceneClient:ISceneClient, IMessageHandler, IEventExecuteSink
	{
        /// <summary>
        /// 客户端的模块名
        /// </summary>
        public string ModuleName
        {
            get;
            set;
        }
        /// <summary>
        /// 客户端模块加载状态
        /// </summary>
        public EMModuleLoadState ModuleLoadState
        {
            get;
            set;
        }

        /// <summary>
        /// 加载进度
        /// </summary>
        public float Progress { get; set; }

        /// <summary>
        /// 是否Server Ready
        /// </summary>
        private bool m_isReady = false;
        /// <summary>
        /// GUID of the scene this client was last told it joined; it is cleared on SceneCreateScene
        /// and set from SceneCreateSceneReplyNotify. When it is empty, a reconnect in the Plot,
        /// Interactive or Flowchart model exits to the main window instead of rejoining.
        /// </summary>
        private string m_curSceneGUID = "";
        /// <summary>
        /// 构造函数
        /// </summary>
        public SceneClient()
		{ }
		#region IModule 接口
		/// <summary>
		/// 初始化函数
		/// </summary>
        public bool Create()
        {
            // Both engines are checked before anything is registered, so a false return leaves no
            // handler or subscription behind.
            IEventEngine pEE = GlobalGame.Instance.EventEngine;
            if (null == pEE)
            {
                return false;
            }

            INetManager pNetManager = GlobalGame.Instance.NetManager;
            if (null == pNetManager)
            {
                return false;
            }

            pNetManager.RegisterMessageHandler(MSG_MODULEID.Scene, this);
            // The three network events are subscribed for the player source type with ID 0, and
            // Release unsubscribes with the same event, type and ID.
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)EVENTID.EventNetDisconnected, (byte)ENTITY_TYPE.TYPE_PLAYER, 0, "");
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)EVENTID.EventNetConnnected, (byte)ENTITY_TYPE.TYPE_PLAYER, 0, "");
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)EVENTID.EventNetReconnecd, (byte)ENTITY_TYPE.TYPE_PLAYER, 0, "");
            return true;
        }
        /// <summary>
        /// 销毁函数
        /// </summary>
        public void Release()
        {
            INetManager pNetManager = GlobalGame.Instance.NetManager;
            // The message handler is removed only when the net manager still exists; the event
            // subscriptions are removed either way.
            if (null != pNetManager)
            {
                pNetManager.UnRegisterMessageHandler(MSG_MODULEID.Scene);
            }
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)EVENTID.EventNetDisconnected, (byte)ENTITY_TYPE.TYPE_PLAYER, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)EVENTID.EventNetConnnected, (byte)ENTITY_TYPE.TYPE_PLAYER, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)EVENTID.EventNetReconnecd, (byte)ENTITY_TYPE.TYPE_PLAYER, 0);
            // With the flag cleared, GetSceneServerReady reports false until a new server-ready
            // notify arrives or OpenSceneServerReady is called.
            m_isReady = false;
        }

        /// <summary>
        /// 接收事件
        /// </summary>
        /// <param name="wEventID">事件ID</param>
        /// <param name="bSrcType">事件源类型</param>
        /// <param name="dwSrcID">事件源ID</param>
        /// <param name="pContext">事件内容</param>
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case (ushort)EVENTID.EventNetReconnecd:
                        {
                            // The reconnect event's context must be a boxed bool; any other type
                            // makes this cast throw InvalidCastException.
                            bool reconnected = (bool)pContext;
                            if (reconnected)
                            {
                                ProductModel pm = ProductGlobal.Instance.GetProductGlobal();
                                TRACE.TraceLn("NetReconnecd:" + pm);
                                switch (pm)
                                {
                                    case ProductModel.Plot:
                                    case ProductModel.Interactive:
                                    case ProductModel.Flowchart:
                                        // Client entities are cleared first, before the code
                                        // either rejoins the scene or leaves to the main window.
                                        GlobalGame.Instance.EntityClient.ReconnectedClearAll();
                                        if (!string.IsNullOrEmpty(m_curSceneGUID))
                                        {
                                            // Plot and Interactive ask to rejoin with kind Scene,
                                            // while Flowchart asks with ReloadScene. MindAchieve
                                            // and AGame take no action on reconnect.
                                            int kind = (int)ReconnectKind.Scene;
                                            if (pm == ProductModel.Flowchart)
                                            {
                                                kind = (int)ReconnectKind.ReloadScene;
                                            }
                                            SendReconnectedEvent(kind, m_curSceneGUID, 0);
                                        }
                                        else
                                        {
                                            // With no scene GUID recorded there is no scene to
                                            // rejoin, so the module exits to the main window
                                            // instead.
                                            GHelp.ExitModuleToMainWindow();
                                        }
                                        break;
                                    case ProductModel.MindAchieve:
                                        break;
                                    case ProductModel.AGame:
                                        break;
                                }
                            }

                        }
                        break;
                // Plain disconnect and connect events are subscribed but do nothing here; only a
                // successful reconnect acts.
                case (ushort)EVENTID.EventNetDisconnected:
                case (ushort)EVENTID.EventNetConnnected:
                        {
                        }
                        break;
            }
        }
        #endregion //IModule 接口

        /// <summary>
        /// OnUpdate()
        /// </summary>
        public void Update()
        {


        }

        public void FixedUpdate()
        {
        }
        public void LateUpdate()
        {

        }
        #region ISceneClient接口

        /// <summary>
        /// 获取是否Server Ready
        /// </summary>
        /// <returns></returns>
        public bool GetSceneServerReady()
        {
            return m_isReady;
        }

        /// <summary>
        /// 当打开场景server ready时
        /// </summary>
        public void OpenSceneServerReady()
        {
            m_isReady = true;
        }
        /// <summary>
        /// 当关闭场景server ready时
        /// </summary>
        public void CloseSceneServerReady()
        {
            m_isReady = false;
        }
        /// <summary>
        /// 发送客户端准备好了
        /// </summary>
        public void SendClientReadyMessage()
        {
            PlayerReady_CS ready = new PlayerReady_CS();
            // The client time and version are sent as the fixed values 0 and "0".
            ready.ClientTime = 0; ready.ClientVersion = "0";
            SGameMsgHead head;
            // Each outgoing message takes a new serial number and is addressed from the client
            // endpoint to the scene endpoint under the Scene module; the action selects the
            // message type.
            head.SerialNumber = GHelp.GenSerialNumber();
            head.SrcEndPoint = (int)MSG_ENDPOINT.endpointClient;
            head.DestEndPoint = (int)MSG_ENDPOINT.endpointScene;
            head.wKeyModule = (ushort)MSG_MODULEID.Scene;
            head.wKeyAction = (ushort)MsgSceneAction.SceneClientReady;

            CPacketSend pkt = new CPacketSend();
            // The header goes in first and the protobuf body second, the same order used by every
            // message sent in this class.
            pkt.Push<SGameMsgHead>(head);
            pkt.PushPB<game.scene.PlayerReady_CS>(ready);
            GlobalGame.Instance.NetManager.SendMessage(pkt);
            // EventClientReady is fired locally right after the message is sent, without waiting
            // for any reply.
            GlobalGame.Instance.EventEngine.FireExecute((ushort)EVENTID.EventClientReady, (byte)ENTITY_TYPE.TYPE_PLAYER, 0, null);
        }
        #endregion

        #region IMessageHandler接口

        /// <summary>
        /// 接收消息
        /// </summary>
        /// <param name="head">协议头</param>
        /// <param name="package">协议包</param>
        public void OnMessage(SGameMsgHead head, CPacketRecv package)
        {
            // The payload is a length prefix followed by that many bytes, and it is read before
            // the switch, so every case except chat sees the same buffer.
            int nLen = 0;
            // Stays null for PlayerChat, whose payload is left in the package for the chat
            // listeners to read.
            byte[] pbyMessage = null;
            if (head.wKeyAction != (ushort)MsgSceneAction.PlayerChat)
            {
                package.Pop(out nLen);
                package.ReadByteBuffer(out pbyMessage, nLen);
            }

            switch (head.wKeyAction)
            {
                //scene_user颜色通知消息
                case (ushort)game.proto.MsgSceneAction.SceneColorNotify://全场景
                    // The payload was already read above, even though this action ignores it.
                    break;
                //Scene_CreateScene回应
                case (ushort)game.proto.MsgSceneAction.SceneCreateScene:
                    {
                        // Clears the recorded scene until the reply notify supplies a new GUID, so
                        // a reconnect in between exits to the main window.
                        m_curSceneGUID = "";
                    }
                    break;
                //Scene_CreateScene_Reply通知
                case (ushort)game.proto.MsgSceneAction.SceneCreateSceneReplyNotify:
                    {
                        Scene_CreateScene_CS_Reply reply = Scene_CreateScene_CS_Reply.Parser.ParseFrom(pbyMessage);
                        gamelogic_SceneChange_CreateFinish data = new gamelogic_SceneChange_CreateFinish();
                        data.reply = reply;
                        // This GUID is what a later reconnect sends back to rejoin the same scene.
                        m_curSceneGUID = data.reply.SceneGUID;
                        GHelp.sendControllerCommand((int)CONTROLLER_CMD.GAMELOGIC_NEW_SCENE_FINISH, 0, "", data);
                        TRACE.TraceLn("收到创建场景事件");
                    }
                    break;
                //场景ServerReady通知
                case (ushort)game.proto.MsgSceneAction.SceneServerReadyNotify:
                    {
                        // Readiness is set before replying, so GetSceneServerReady is already true
                        // when EventClientReady fires.
                        m_isReady = true;
                        SendClientReadyMessage();
                    }
                    break;
                case (ushort)MsgSceneAction.CoursewareElement:
                    // The raw payload bytes are passed as the event context without being parsed.
                    GLib.Common.GHelp.FireExecute((ushort)EVENTID.EventCoursewareElementNotify, 4, 0, pbyMessage);
                    break;
                case (ushort)MsgSceneAction.PlayerChat:
                    // Listeners receive the package itself, with its payload still unread.
                    GLib.Common.GHelp.FireExecute((ushort)GLib.Scripts.EVENTID.EventPlayerChat, 2, 0, package);
                    break;
                case (ushort)MsgSceneAction.SceneFindPath:
                    game.scene.Scene_FindPath_SC pathMsg = game.scene.Scene_FindPath_SC.Parser.ParseFrom(pbyMessage);
                    // The path is computed by the navigation manager from the server's start and
                    // destination positions, then sent back to the server.
                    List<Vector3> pathLists = GlobalGame.Instance.NavigationManager.FindPath(GHelp.CVector(pathMsg.StartPosition), GHelp.CVector(pathMsg.DestPosition));
                    //调整终点
                    if (pathLists.Count > 0)
                    {
                        Vector3 endP = pathLists[pathLists.Count - 1];
                        Vector3 destP = new Vector3(pathMsg.DestPosition.X, pathMsg.DestPosition.Y, pathMsg.DestPosition.Z);
                        // Snaps the last waypoint onto the requested destination when it is less
                        // than 1 unit away. An end point of (10, 0, 5.4) for a destination of (10,
                        // 0, 5) is 0.4 away and is replaced, while one 1.5 away is kept as
                        // computed.
                        if (Vector3.Distance(endP,destP)<1.0f)
                        {
                            pathLists[pathLists.Count - 1] = destP;
                        }
                    }

                    SGameMsgHead header;
                    header.SerialNumber = GHelp.GenSerialNumber();
                    header.SrcEndPoint = (int)MSG_ENDPOINT.endpointClient;
                    header.DestEndPoint = (int)MSG_ENDPOINT.endpointScene;
                    header.wKeyModule = (ushort)MSG_MODULEID.Scene;
                    // The reply uses the separate SceneFindPath_CS action.
                    header.wKeyAction = (ushort)MsgSceneAction.SceneFindPath_CS;
                    CPacketSend pkt = new CPacketSend();
                    pkt.Push<SGameMsgHead>(header);
                    game.scene.Scene_FindPath_CS point = new game.scene.Scene_FindPath_CS();
                    // The request token is copied back unchanged; an empty path list is still
                    // sent, with no points.
                    point.Token = pathMsg.Token;
                    foreach (var data in pathLists)
                    {
                        point.Paths.Add(new game.common.PBVec3() { X = data.x, Y = data.y, Z = data.z });
                    }
                    pkt.PushPB<game.scene.Scene_FindPath_CS>(point);
                    GlobalGame.Instance.NetManager.SendMessage(pkt);
                    break;
                case (ushort)MsgSceneAction.SceneReconnected_Result:
                    game.scene.SceneReconnected_Result_CS re = game.scene.SceneReconnected_Result_CS.Parser.ParseFrom(pbyMessage);
                    // Only a result code of -1 is acted on, by leaving to the main window; every
                    // other code is ignored here.
                    if (re.ResultCode == -1)
                    {
                        GHelp.ExitModuleToMainWindow();
                    }
                    break;
                // Unhandled actions go to the Lua function OnSceneMessage, with the header and the
                // payload bytes already read above.
                default:
                    //所有客户端协议发给cientscene

                    GHelp.ToLuaDataByFunction("OnSceneMessage", new object[] { head, pbyMessage });
                    break;
            }
        }
        #endregion //IMessageHandler接口

        /// <summary>
        /// Sends the rejoin request for sceneGuid with the given reconnect kind and task ID, then
        /// fires EventPlayerStartJoin locally. The only caller here passes a task ID of 0.
        /// </summary>
        void SendReconnectedEvent(int kind, string sceneGuid,int TaskID)
        {
            SGameMsgHead head;
            head.SerialNumber = GHelp.GenSerialNumber();
            head.SrcEndPoint = (int)MSG_ENDPOINT.endpointClient;
            head.DestEndPoint = (int)MSG_ENDPOINT.endpointScene;
            head.wKeyModule = (ushort)MSG_MODULEID.Scene;
            head.wKeyAction = (ushort)MsgSceneAction.SceneReconnected;

            CPacketSend pkt = new CPacketSend();
            pkt.Push<SGameMsgHead>(head);
            game.scene.SceneReconnected_CS m = new game.scene.SceneReconnected_CS();
            m.ConnectKind = kind;
            m.SceneGUID = sceneGuid;
            m.TaskID = TaskID;
            pkt.PushPB<game.scene.SceneReconnected_CS>(m);
            GlobalGame.Instance.NetManager.SendMessage(pkt);
            GHelp.FireExecute((ushort)EVENTID.EventPlayerStartJoin, (byte)ENTITY_TYPE.TYPE_PLAYER, 0, null);
        }
    }
} 
