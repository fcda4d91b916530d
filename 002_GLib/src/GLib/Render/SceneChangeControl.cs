/*
 * Turns game-logic scene-change events into requests to the scene server. Create subscribes and
 * Release unsubscribes. In between, OnExecute routes each scene-change state to a create, enter,
 * leave or reset request. The create-finish reply fills the stored scene info with the server's
 * IDs, remembers the scene GUID and then enters the scene. Because the create-finish branch writes
 * into m_curSceneInfo, a scene-change event must have set it first.
 */
using System;
using GLib.Common;
using GLib.Render.Scene;
using UnityEngine;

namespace GLib.Render {
    public class SceneChangeControl : IEventExecuteSink {
        private gamelogic_SceneChange m_curSceneInfo;
        /// <summary>
        /// GUID of the scene the server created. It stays empty until a create-finish reply with
        /// Result 1 sets it, and enter and reset requests both send it.
        /// </summary>
        private string m_curSceneGUID = "";

        public SceneChangeControl() { }

        ~SceneChangeControl() { }

        /// <summary>
        /// Both subscriptions use the game-logic module as source with ID 0. If no event engine is
        /// available, nothing is subscribed.
        /// </summary>
        public void Create() {
            IEventEngine s_EventEngine = GHelp.GetEventEngine();
            if (s_EventEngine != null) {
                s_EventEngine.Subscibe(this, (ushort) eEventLogic.eEvent_SceneChange, (byte) eEventSrcType.eEST_GameLogicModule, 0, "SceneChangeControl");
                s_EventEngine.Subscibe(this, (ushort) eEventLogic.eEvent_SceneChangeCreateFinish, (byte) eEventSrcType.eEST_GameLogicModule, 0, "SceneChangeControlCreateFinsih");
            }
        }

        /// <summary>
        /// Uses the same IDs, source type and source ID as Create, so the same two subscriptions
        /// are removed.
        /// </summary>
        public void Release() {
            IEventEngine s_EventEngine = GHelp.GetEventEngine();
            if (s_EventEngine != null) {
                s_EventEngine.UnSubscibe(this, (ushort) eEventLogic.eEvent_SceneChange, (byte) eEventSrcType.eEST_GameLogicModule, 0);
                s_EventEngine.UnSubscibe(this, (ushort) eEventLogic.eEvent_SceneChangeCreateFinish, (byte) eEventSrcType.eEST_GameLogicModule, 0);
            }
        }

        public void OnExecute(UInt16 wEventID, Byte bSrcType, UInt32 dwSrcID, object pContext) {
            switch (wEventID) {
                case (ushort) eEventLogic.eEvent_SceneChange:
                    // The payload must be a gamelogic_SceneChange; any other type makes the cast
                    // null.
                    m_curSceneInfo = pContext as gamelogic_SceneChange;
                    // State 1 creates, 2 enters, 3 leaves and 4 resets. Any other value is
                    // ignored, though the payload is still stored.
                    switch (m_curSceneInfo.nState) {
                        case 1:
                            CreateScene(m_curSceneInfo);
                            break;
                        case 2:
                            EnterScene(m_curSceneInfo);
                            break;
                        case 3:
                            LeaveScene(m_curSceneInfo);
                            break;
                        case 4:
                            // Reset sends the stored GUID, not anything in the payload, so it
                            // targets the scene from the last successful create reply.
                            SendResetScene(m_curSceneGUID);
                            break;
                    }
                    break;

                case (ushort) eEventLogic.eEvent_SceneChangeCreateFinish:
                    gamelogic_SceneChange_CreateFinish finishInfo = pContext as gamelogic_SceneChange_CreateFinish;
                    // A zero SceneID from the server falls back to 3. For example, reply SceneID 0
                    // gives nSceneID 3, while SceneID 7 gives 7.
                    m_curSceneInfo.nSceneID = (UInt32) (finishInfo.reply.SceneID != 0 ? finishInfo.reply.SceneID : 3);
                    // A null or empty layout ID becomes the string "0".
                    m_curSceneInfo.nLayoutID = finishInfo.reply.ScratchLayoutId == "" || finishInfo.reply.ScratchLayoutId == null ? "0" : finishInfo.reply.ScratchLayoutId;
                    m_curSceneInfo.strPanGUInfo = finishInfo.reply.PanGuID;
                    // Only Result 1 counts as success. Any other result shows a retry tip and does
                    // not enter the scene.
                    if (finishInfo.reply.Result == 1) {
                        m_curSceneGUID = finishInfo.reply.SceneGUID;
                        EnterScene(m_curSceneInfo);
                    } else {
                        GHelp.addSystemTips(EMInfoPos.EMINFO_POS_SYSTEMTIPS, Api.NTR("创建地图失败，请重试！！"));
                    }
                    break;
            }
        }

        private void CreateScene(gamelogic_SceneChange _sceneInfo) {
            // Every request here uses the same header: a fresh serial number, server-node-begin as
            // source, scene server as destination, and module 3. Only the action differs: 3003
            // create, 3001 enter, 3002 leave, 3008 reset.
            SGameMsgHead tHead;
            tHead.SerialNumber = GHelp.GenSerialNumber();
            tHead.SrcEndPoint = (int) eMessagePort.eMSGPORT_SERVERNODE_BEGIN;
            tHead.DestEndPoint = (int) eMessagePort.eMSGPORT_SCENESERVER;
            tHead.wKeyModule = 3;
            tHead.wKeyAction = 3003;
            CPacketSend sendPack = new CPacketSend();
            sendPack.Push(tHead);
            // The create body carries the Pangu folder from the event, the user's robot target and
            // user IDs from the SDK, and the requested scene type.
            game.scene.Scene_CreateScene_CS createScene = new game.scene.Scene_CreateScene_CS();
            createScene.PanguFolder = _sceneInfo.strPanGUInfo;
            createScene.Targetid = GlobalGame.Instance.GameSDK.GetUserInfo().robotTargetID;
            createScene.Heroid = GlobalGame.Instance.GameSDK.GetUserInfo().userID;
            createScene.SceneType = _sceneInfo.nSceneType;
            sendPack.PushPB(createScene);
            GlobalGame.Instance.NetManager.SendMessage(sendPack);
        }

        /// <summary>
        /// Sends the enter request for m_curSceneGUID, not for data in _sceneInfo. It then fires
        /// load-start, switches the local scene to nSceneID at the origin and records the global
        /// transform's object as the hero.
        /// </summary>
        private void EnterScene(gamelogic_SceneChange _sceneInfo) {
            SGameMsgHead tHead;
            tHead.SerialNumber = GHelp.GenSerialNumber();
            tHead.SrcEndPoint = (int) eMessagePort.eMSGPORT_SERVERNODE_BEGIN;
            tHead.DestEndPoint = (int) eMessagePort.eMSGPORT_SCENESERVER;
            tHead.wKeyModule = 3;
            tHead.wKeyAction = 3001;
            CPacketSend sendPack = new CPacketSend();
            sendPack.Push(tHead);
            game.scene.Scene_EnterScene_CS enterScene = new game.scene.Scene_EnterScene_CS();
            enterScene.SceneId = m_curSceneGUID;
            enterScene.Targetid = GlobalGame.Instance.GameSDK.GetUserInfo().robotTargetID;
            enterScene.Heroid = GlobalGame.Instance.GameSDK.GetUserInfo().userID;
            sendPack.PushPB(enterScene);
            GlobalGame.Instance.NetManager.SendMessage(sendPack);
            TRACE.TraceLn("发送进入场景事件");
            // The load-info object is new and left empty, so listeners receive only the signal.
            gamelogic_LoadSceneInfo sceneInfo = new gamelogic_LoadSceneInfo();
            GlobalGame.Instance.EventEngine.FireExecute((UInt16) eEventLogic.eEvent_SendLoadSceneStart, (byte) eEventSrcType.eEST_GameLogicModule, 0, sceneInfo);
            GHelp.ChangeScene(_sceneInfo.nSceneID,Vector3.zero,false);
            Singleton<DataProvider>.Instance.HeroGO = GlobalGame.Instance.GlobalTransform.gameObject;
        }

        /// <summary>
        /// Leave sends a header-only message with no body. It then asks the render view to load the
        /// current scene by name and map ID, without reloading it if it is already loaded.
        /// </summary>
        private void LeaveScene(gamelogic_SceneChange _sceneInfo) {
            SGameMsgHead tHead;
            tHead.SerialNumber = GHelp.GenSerialNumber();
            tHead.SrcEndPoint = (int) eMessagePort.eMSGPORT_SERVERNODE_BEGIN;
            tHead.DestEndPoint = (int) eMessagePort.eMSGPORT_SCENESERVER;
            tHead.wKeyModule = 3;
            tHead.wKeyAction = 3002;
            CPacketSend sendPack = new CPacketSend();
            sendPack.Push(tHead);
            GlobalGame.Instance.NetManager.SendMessage(sendPack);
            IMapInfoCenter s_pMapInfoCenter = GlobalGame.Instance.SchemeCenter.GetMapInfo();
            // The map entry is looked up by the current scene ID, and its Id goes into the load
            // info.
            MapInfoDef pMapInfo = s_pMapInfoCenter.GetMapInfoByID((int) SceneManager.Instance.CurSceneID);
            gamelogic_LoadSceneInfo sceneInfo = GHelp.GetObjectItem<gamelogic_LoadSceneInfo>();
            sceneInfo.strSceneName = SceneManager.Instance.CurSceneName;
            sceneInfo.nMapID = (UInt32) pMapInfo.Id;
            sceneInfo.reloadIfAlreadyLoad = false;
            GlobalGame.Instance.RenderViewProxy.sendControllerCommand((int)RenderProxyOperations.RPOT_LoadScene, 0, "", sceneInfo);
        }

        /// <summary>
        /// 重置场景事件
        /// </summary>
        /// <param name="sceneID"></param>
        public void SendResetScene(string sceneID) {
            // When called from OnExecute, sceneID is m_curSceneGUID, which is still empty if no
            // create has succeeded.
            SGameMsgHead tHead;
            tHead.SerialNumber = GHelp.GenSerialNumber();
            tHead.SrcEndPoint = (int) eMessagePort.eMSGPORT_SERVERNODE_BEGIN;
            tHead.DestEndPoint = (int) eMessagePort.eMSGPORT_SCENESERVER;
            tHead.wKeyModule = 3;
            tHead.wKeyAction = 3008;
            CPacketSend sendPack = new CPacketSend();
            sendPack.Push(tHead);
            game.scene.Scene_ResetScene_CS resetScene = new game.scene.Scene_ResetScene_CS();
            resetScene.SceneId = sceneID;
            sendPack.PushPB(resetScene);
            GlobalGame.Instance.NetManager.SendMessage(sendPack);
        }
    }
}
