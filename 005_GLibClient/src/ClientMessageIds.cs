namespace game.proto
{
    /// <summary>
    /// Gateway (module 1) actions the server sends, by the GatewayMessageCodes they arrive under.
    /// CLoginModule reads 50 and 52 as literals.
    /// </summary>
    public enum MSG_S2C_LOGIN
    {
        GameMsgS2CLogin_GatewayVerifyRes = GatewayMessageCodes.ServerInfoResponse,
        GameMsgS2CLogin_HandShakeSucceed = GatewayMessageCodes.PongResponse,
        GameMsgS2CLogin_AuthResponse = GatewayMessageCodes.AuthenticateResponse,
        GameMsgS2CLogin_SetSessionPropsRes = GatewayMessageCodes.SessionPropertiesResponse,
        GameMsgP_S2CLoginClose = GatewayMessageCodes.KickOutNotification,
        /// <summary>
        /// The gateway's error reply; the client asks the user to log in again.
        /// </summary>
        GameMsgP_RccLogin3ReconnectFailure = GatewayMessageCodes.ErrorResponse,
    }

    /// <summary>
    /// Gateway (module 1) actions the client sends.
    /// </summary>
    public enum MSG_C2S_LOGIN
    {
        GameMsgC2SLogin_Ping = GatewayMessageCodes.PingRequest,
        Msg_SetSessionPropsReq = GatewayMessageCodes.SetSessionPropertiesRequest,
    }

    /// <summary>
    /// Scene (module 3) actions, by SceneMessageCodes. A server reply is its request plus 500
    /// (3006/3506, 3008/3508, 3010/3505 aside), which gives the create-scene reply 3503. The colour,
    /// courseware and chat notices have no code in SceneMessageCodes; they take free numbers at the
    /// top of the scene range.
    /// </summary>
    public enum MsgSceneAction
    {
        SceneCreateScene = game.scene.SceneMessageCodes.CodeCreateScene,
        SceneClientReady = game.scene.SceneMessageCodes.CodePlayerReadyCs,
        SceneCreateSceneReplyNotify = 3503,
        SceneServerReadyNotify = game.scene.SceneMessageCodes.CodeSceneServerReadySc,
        SceneFindPath = game.scene.SceneMessageCodes.CodeFindPathByNavigationSc,
        SceneFindPath_CS = game.scene.SceneMessageCodes.CodeFindPathByNavigationCs,
        SceneReconnected = game.scene.SceneMessageCodes.CodeSceneReconnectedCs,
        SceneReconnected_Result = game.scene.SceneMessageCodes.CodeSceneReconnectedResultSc,
        SceneColorNotify = 3996,
        CoursewareElement = 3997,
        PlayerChat = 3998,
    }
}

namespace GLib.Client
{
    /// <summary>
    /// Endpoint bytes of the gateway messages, by game.proto's ENDPOINT.
    /// </summary>
    public enum ClientOrServerEndPoint
    {
        CLIENT = game.proto.ENDPOINT.Appclient,
        SERVER = game.proto.ENDPOINT.Gateway,
    }

    /// <summary>
    /// Task (module 9) actions TaskClient turns into client events. TaskAction has no code for
    /// these; they take free numbers of the task range.
    /// </summary>
    public enum TASK
    {
        SEND_ANSWER = 9600,
        FIND_ANSWER = 9601,
        SEND_QUESTION = 9602,
        CLOSE_QUESTION = 9603,
        RED_POINT_SHOW = 9604,
        RED_POINT_HIDE = 9605,
        SCORE_SHOW = 9606,
        SCORE_HIDE = 9607,
        CHANGE_TEXT = 9608,
    }

    /// <summary>
    /// Entity (module 4) actions the client sends, by MessageCodesOfEntity.
    /// </summary>
    public enum EntityMessageID
    {
        MsgSyncPostion = Game.Entity.MessageCodesOfEntity.CodeMcsyncPosCs,
    }

    /// <summary>
    /// CEntityClient registers the entity message handler under this, the entity module's id.
    /// </summary>
    public enum MtSERVER_PRIORITY
    {
        EPP_Benign = game.proto.MSG_MODULEID.Entity,
    }
}
