/*
 * Runs the client login sequence. After creation it waits for the login module to reach its
 * waiting state, then either opens the login window or starts an automatic login with the access
 * token kept in PlayerPrefs. Navigation requests are retried by a timeout check in FixedUpdate,
 * and by a one-shot one-second timer when the connection check fails. Login finishes only when
 * SceneReadyOK arrives after ConnectSuccessEvent has set m_netSuccess, because that flag is
 * checked only on scene-ready. Logout switches off reconnect, closes the connection and clears the
 * user data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using JWT;
using GLib.Common;


//===资源初始化，登录
namespace GLib.UI
{
    //===登录管理器1登录web返回2登录完成返回
    public class LoginManager : ILoginManager, IModule, IEventExecuteSink, IEventSink, HTTP_Response_Handler, ITimerHandler
    {
        /// <summary>
        /// Moves from NoLogin to Logging in RequestAppMyInfo, then to LoginFinish in
        /// SendLoginFinish. Logout, HTTP errors and an empty stored token set it back to NoLogin.
        /// FixedUpdate stops its timeout check once it is LoginFinish.
        /// </summary>
        private LoginState m_nowLoginState = LoginState.NoLogin; //===当前登录状态

        ///===当前请求类型
        private EMGameLoginStage m_nowLoginType = EMGameLoginStage.NONE;
        /// <summary>
        /// OnError hides the wait indicator, shows a failure tip and reopens the login window only
        /// while this is true. SendLoginFinish clears it.
        /// </summary>
        private bool m_isRequest = false;
       
        private int m_maxLoadTime = 3;  //===最大重连3次
        private bool m_isAuto = true;   //===是否主动重连

        private LoginInfos m_infos;     //===登录信息

        private float m_nowLoadTime;

        /// <summary>
        /// Measured in Api.GetTickCount units. For example, a request sent at tick 10000 that has
        /// not finished is retried by FixedUpdate at tick 15000.
        /// </summary>
        private float m_overTime = 5000;    //===当前超时时间
        /// <summary>
        /// Tick at which the current timeout window began. RequestAppMyInfo sets it, and
        /// ChangeRequestState sets it only on a real stage change.
        /// </summary>
        private float m_nowOverTime = 0;    //===当前超时时间长度
        /// <summary>
        /// Set by ConnectSuccessEvent and used up by CheckLoginFinish, which clears it so a later
        /// scene-ready event cannot finish login a second time.
        /// </summary>
        private bool m_netSuccess;          //===网关成功
        /// <summary>
        /// While true, FixedUpdate skips the timeout check. RequestAppMyInfo and CheckLoginFinish
        /// set it back to false.
        /// </summary>
        private bool m_breakLogin = false;  //===是否打断登录
        private WaitForSeconds waitForSeconds = new WaitForSeconds(1);   //===断开登录处理

        //===场景服是否准备就绪
        private bool m_isStartLogin = false;
        //===初始化
        public void Init()
        {
            m_nowLoginState = Common.LoginState.NoLogin;

            // Sent before the subscriptions below, so this manager does not receive its own
            // notice.
            GHelp.FireExecute((ushort)SysEventType.LoginConnectSceneBefore, (byte)EventExecuteType.UI);
            //=== 初始化
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)SocketEventType.LoginSuccess, (byte)EventExecuteType.SelfPlayer, 0, "LoginSuccess");
            // The handshake handler both marks the network as ready and sends a new navigation
            // request through CheckNetConnect(true).
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)SocketEventType.ConnectSuccessEvent, (byte)EventExecuteType.SelfPlayer, 0, "握手成功");
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameSceneType.SceneReadyOK, (byte)EventExecuteType.SelfPlayer, 0, "场景服准备完成");

            // This manager also publishes this event, with true, from SendReConnectMessage.
            // OnExecute acts only on a false payload, so it ignores its own notice.
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)LoginEventType.SendReConnect, (byte)EventExecuteType.SelfPlayer, 0, "NetManaer::Create");  //===重连事件（最小化，后台，回车页面）
        }

        //===获得当前登录状态
        public Common.LoginState GetNowLoginState()
        {
            return m_nowLoginState;
        }

        //===是否自动登录
        public void SetAutoLogin(bool isAuto)
        {
            // When false, SendLoginFinish hides the wait indicator itself.
            m_isAuto = isAuto;
        }

        //===请求登出
        public void RequestLogout()
        {
            ExitLoginDot();//===退出登陆埋点
            m_nowLoginState = Common.LoginState.NoLogin;
            TRACE.TraceLn("===关闭网络连接，手动把重联给关闭掉");
            // Reconnect is switched off before Close so the closed connection is not reconnected.
            GlobalGame.Instance.NetManager.SetAllowReconnectBool(false);
            GlobalGame.Instance.NetManager.Close();
            // An empty user id and nickname with hero id 0 clear the identity set at login.
            HideByEnterScene("", "", 0);
            GlobalGame.Instance.GameSDK.ResetUserInfo();
            MonoBehaviourEX<UIHelper>.Instance.SetRoleAvatarTexture(null);
            GlobalGame.Instance.GameSDK.SetPhoneNumber("");
            GlobalGame.Instance.EventEngine.FireExecute((ushort)GameLogicEvent.EventLoginOut, EventExecuteType.SelfPlayer);
            TRACE.TraceLn("===发送登出消息出去");

            m_startWaitScene = false;
            m_isStartLogin = false;
            GHelp.FireExecute((ushort)WindowLoadingEventType.RequestWindowCreate, (byte)EventExecuteType.UI, 0, null);
            // With false, the navigation request is sent without the access token. It still turns
            // the timeout on and sets the state to Logging again.
            RequestAppMyInfo(false);
        }

        //===改变请求状态
        private void ChangeRequestState(EMGameLoginStage stage)
        {
            // Only a real stage change restarts the timeout window. Asking for the same stage
            // again keeps the earlier start tick.
            if (m_nowLoginType != stage)
            {
                m_nowOverTime = Api.GetTickCount();
                m_nowLoginType = stage;
            }
        }

        //==进入登录界面
        private void InLoginWindow()
        {
            cmd_AsyncBase contex = new cmd_AsyncBase();
            contex.wModel = WindowModel.LoginWindow;
            contex.aCommandState = AsyncCommandState.CreateCommmand;
            GHelp.FireExecute((ushort)ViewLogicDef.EVENT_CREATE_LOGINWINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, contex);
        }

        //===开始自动登录
        private void StartAutoLogin()
        {
            // The empty default means a missing key and an empty stored value both lead to the
            // login window.
            string token = PlayerPrefs.GetString("AccessToken", "");
            if (string.IsNullOrEmpty(token))
            {
                m_nowLoginState = Common.LoginState.NoLogin;
                InLoginWindow();
            }
            else
            {
                TRACE.TraceLn("===开始自动登录");
                // The stored token goes to the login module without being checked here.
                GlobalGame.Instance.LoginModule.StartLoginByAuto(token);
            }
        }

        /// <summary>
        /// Stores the user identity through GHelp and the hero id on DataProvider. Logout calls it
        /// with empty values.
        /// </summary>
        public void HideByEnterScene(string userID, string nickName, int heroInfoId)
        {
            //===userID
            TRACE.TraceLn("===LoginManager::userID:" + userID);
            GHelp.SetUserInfoByLogin(userID, nickName);
            Singleton<GLib.Render.DataProvider>.Instance.HeroInfoId = heroInfoId;
        }

        //===检查登录是否成功
        private void CheckLoginFinish()
        {
            // Runs only from the SceneReadyOK handler. Both the handshake flag and the scene
            // client's ready state must hold.
            if (m_netSuccess && GlobalGame.Instance.SceneClient.GetSceneServerReady() )
            {
                // Clearing both flags first stops a second scene-ready event from firing
                // LoginFinish again.
                m_netSuccess = false;
                m_breakLogin = false;
                SendLoginFinish();
            }
        }

        //===发送登录完成
        public void SendLoginFinish()
        {
            TRACE.TraceLn("===登录成功");
            // Reconnect is allowed again only once login has finished.
            GlobalGame.Instance.NetManager.SetAllowReconnectBool(true);
            // Turns the timeout check off, so no further retries follow a finished login.
            m_isStartLogin = false;
            
            if(!m_isAuto)
            {
                GHelp.HideWait();
            }

            m_nowLoginState = LoginState.LoginFinish;
            m_isRequest = false;

            GlobalGame.Instance.EventEngine.FireExecute((ushort)LoginEventType.LoginFinish, EventExecuteType.SelfPlayer, 0, m_infos); //发送登录完成 
            // Going back to NONE counts as a stage change, so the timeout start tick resets too.
            ChangeRequestState(EMGameLoginStage.NONE);
        }

        /// <summary>
        /// Each timer removes itself on its first tick, so timers 0 and 1 both act once.
        /// </summary>
        public void OnTimer(TimerInfo ti)
        {
            if (ti.timerId == 0)
            {
                GlobalGame.Instance.TimerManager.RemoveTimer(this, 0);
                GHelp.HideWait();
            }
            //===重新请求
            if(ti.timerId == 1)
            {
                // RequestAppMyInfo overwrites this reset straight away when it starts a new
                // timeout window.
                m_nowOverTime = 0;
                GlobalGame.Instance.TimerManager.RemoveTimer(this, 1);
                RequestAppMyInfo();
            }
        }

        //===检查游戏服连接
        private void CheckNetConnect(bool reslut)
        {
            TRACE.TraceLn("===CheckNetConnect,reslut:" + reslut);
            if (!reslut)
            {
                // On failure, the navigation request is retried through timer 1 after 1000 ms
                // instead of at once.
                GlobalGame.Instance.TimerManager.AddTimer(this, 1, 1000, "CheckNetConnect");
            }else
            {
                RequestAppMyInfo();
            }
        }

        //===请求我的信息
        private void RequestAppMyInfo(bool isLogin = true)
        {
            string token = PlayerPrefs.GetString("AccessToken", "");
            string RefreshToken = PlayerPrefs.GetString("RefreshToken", "");

            TRACE.TraceLn("===请求我的数据");
            
            string radid = PluginPlatform.Instance.Plugin().Radid();
            string rsid = PluginPlatform.Instance.Plugin().Rsid();
            string mac = PluginPlatform.Instance.Plugin().GetMac();

            //==请求服务器信息信息
             m_requestUrl = WebURL.AppNavigations + GHelp.GetClusterName() +
                "&mac=" + mac +
                "&radid=" + radid +
                "&rsid=" + rsid +
                "&ver=" + ProductConfig.Version +
                "&platform=" + ResUtil.GetCurrentPlatformName() +
                "&deviceInfo=" + string.Empty;
            TRACE.TraceLn(m_requestUrl);
            // Logout calls pass false, so the request carries no token.
            if (!isLogin) token = null;
            //===请求具体服务器目录
            Singleton<CHttp>.Instance.Request(EMHTTP_METHOD.EHHTTP_METHOD_UNITYWEB, m_requestUrl, this, null, token);

            //===开启超时检查
            m_nowOverTime = Api.GetTickCount();
            // Turns on the FixedUpdate timeout for this request.
            m_isStartLogin = true;

            m_nowLoginState = LoginState.Logging;
            // Clearing this lets the timeout check run again after a retry that set it.
            m_breakLogin = false;
        }

        //===发送登录完成
        private void RequestSceneReadyMessage()
        {
            // The header must be pushed before the protobuf body, since the packet is read in push
            // order.
            game.scene.SceneServerReady_CS sceneServerReady_CS = new game.scene.SceneServerReady_CS();

            //==发送公告数据
            SGameMsgHead stMsgHead;

            stMsgHead = new SGameMsgHead();
            // Each request gets a new serial number from GHelp.
            stMsgHead.SerialNumber = GHelp.GenSerialNumber();
            stMsgHead.SrcEndPoint = (int)MSG_ENDPOINT.MSG_ENDPOINT_CGS;
            stMsgHead.DestEndPoint = (int)MSG_ENDPOINT.MSG_ENDPOINT_BOTH;
            stMsgHead.wKeyModule = (ushort)CS_MAINID.CS_MAINID_SCENE;
            stMsgHead.wKeyAction = (ushort)CS_SUBID_SCENE.SCENE_CS_SERVERREADY;

            CPacketSend PacketSend = new CPacketSend();
            PacketSend.Push(stMsgHead);
            PacketSend.PushPB(sceneServerReady_CS);

            GlobalGame.Instance.NetManager.SendMessage(PacketSend);
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case (ushort)SocketEventType.LoginSuccess:
                    //===成功接收了信息包
                    if (m_nowLoginState == Common.LoginState.Logging)
                    {
                        TRACE.TraceLn("===登录成功(非IP地址)");
                        // The last login state is saved only when the event arrives during an
                        // active login.
                        PlayerPrefs.SetInt("LastLoginState", 1);
                        PlayerPrefs.Save();
                    }

                    // Stays false until ConnectSuccessEvent sets it again, so SendReConnectMessage
                    // waits for the handshake.
                    m_gateWayReady = false;
                    m_startWaitScene = true;
                    m_nowSenceReadyTime = Api.GetTickCount();
                    m_nowGateWayTime = Api.GetTickCount();
                    // m_isSendUrlRefresh makes this message fire at most once for the manager's
                    // lifetime, as nothing here clears it.
                    if(!string.IsNullOrEmpty(GHelp.GetLoadWebUrl()) && !m_isSendUrlRefresh)
                    {
                        GHelp.FireExecute((ushort)WindowEventType.PlayNextFloatingMessage, (byte)EventExecuteType.UI, 0, false);
                        m_isSendUrlRefresh = true;
                    }
                    break;
                case (ushort)SocketEventType.ConnectSuccessEvent:
                    // Moving to this stage restarts the timeout window.
                    ChangeRequestState(EMGameLoginStage.login_overWindowLoadMessage);
                    TRACE.TraceLn("===握手成功");
                    m_netSuccess = true;
                    m_gateWayReady = true;
                    // CheckNetConnect(true) calls RequestAppMyInfo at once, which turns the
                    // timeout on and sets the state to Logging.
                    CheckNetConnect(true);
                    SendReConnectMessage();
                    break;
                case (ushort)GameSceneType.SceneReadyOK:
                    TRACE.TraceLn("===收到场景服准备完毕");
                    // If ConnectSuccessEvent has not come yet, m_netSuccess is false and login
                    // does not finish here.
                    CheckLoginFinish();
                    SendReConnectMessage();
                    break;
                case (ushort)LoginEventType.SendReConnect:
                    // The payload must be a boxed bool. Any other object makes the cast throw.
                    bool isLogin = (bool)pContext;
                    if(!isLogin)
                    {
                        TRACE.TraceLn("===开始重连，关闭场景服准备状态");
                        GlobalGame.Instance.SceneClient.CloseSceneServerReady();
                        m_gateWayReady = false;
                    }
                    break;
            }
        }

        //===是否可以发送重连成功
        private void SendReConnectMessage()
        {
            TRACE.TraceLn("===IsReConnect:"+ GlobalGame.Instance.NetManager.IsReConnect + ",场景服准备:"+ GlobalGame.Instance.SceneClient.GetSceneServerReady() + ",网关状态:"+ m_gateWayReady);
            // All three must hold: the net manager is in a reconnect, the scene server is ready,
            // and the gateway handshake has arrived.
            if ( GlobalGame.Instance.NetManager.IsReConnect && GlobalGame.Instance.SceneClient.GetSceneServerReady()  && m_gateWayReady)
            {
                TRACE.TraceLn("===重连成功");
                GlobalGame.Instance.EventEngine.FireExecute((ushort)LoginEventType.SendReConnect, EventExecuteType.SelfPlayer, 0, true);
            }
        }

        //==设置网关IP，Port
        void SetIP(ServiceEntryDef serviceEntryDef)
        {
            // A null entry changes nothing.
            if (serviceEntryDef != null)
            {
                GHelp.SetTempIP(serviceEntryDef.gateway_HostAddress);
                GHelp.SetTempPort(serviceEntryDef.gateway_Port);
                GHelp.SetServerSceneNode(serviceEntryDef.sceneServerNodeName);
                TRACE.TraceLn("===IP sceneServerNodeName:" + serviceEntryDef.sceneServerNodeName);
                GHelp.SetVMServerSceneNode(serviceEntryDef.vmServerNodeName);
                TRACE.TraceLn("===IP vmServerNodeName:" + serviceEntryDef.vmServerNodeName);
            }
        }


        public EMHTTP_METHOD GetCurrentHttpMethod()
        {
            // Matches the method RequestAppMyInfo uses for its request.
            return EMHTTP_METHOD.EHHTTP_METHOD_UNITYWEB;
        }
        public bool OnDataStream(byte[] pData, uint dwLen, float fProgress, string url)
        {
            // A null payload is acknowledged without parsing.
            if (pData == null) return true;
            string str = System.Text.Encoding.UTF8.GetString(pData);

            // Responses to the navigation URL return here without being parsed.
            if (url == m_requestUrl)
            {
                return true;
            }
            // Only the login_checkLogin stage is handled. Responses in any other stage are
            // acknowledged and ignored.
            switch (m_nowLoginType)
            {
                case EMGameLoginStage.login_checkLogin:
                    {
                        LoginCheckNode node = JsonUtility.FromJson<LoginCheckNode>(str);

                        string payload = JWT.JsonWebToken.Decode(node.access_token, "ABC", false);

                        // Both tokens are saved before StartAutoLogin reads AccessToken back and
                        // passes it to the login module.
                        PlayerPrefs.SetString("AccessToken", node.access_token);
                        PlayerPrefs.SetString("RefreshToken", node.refresh_token);
                        StartAutoLogin();
                    }
                    break;
            }
            return true;
        }

        public void OnError(uint dwError, string url)
        {
            // Any HTTP error sets the state to NoLogin, whatever m_isRequest holds.
            m_nowLoginState = Common.LoginState.NoLogin;

            if (m_isRequest)
            {
                GHelp.HideWait();
                GHelp.addSystemTipsWithIcon(Api.NTR("登录失败，请重新登录"), EMFInfoIcon.Icon_False);
                InLoginWindow();
            }
        }

        public void OnLocation(string new_url, string url)
        {

        }

        public void OnResponse(byte[] pContent, uint dwLen, string url)
        {
        }

        public string ModuleName { get; set; }

        public EMModuleLoadState ModuleLoadState { get; set; }
        public float Progress { get; set; }

        public bool Create()
        {
            TRACE.TraceLn("===创建出类");
            // Init subscribes before the coroutine starts, so no event sent during auto login is
            // missed.
            Init();

            GlobalGame.Instance.RegisterModuleEvent(this, ModuleLoadCoreEvent.FirstModuleLoadOk);
            GlobalGame.Instance.StartCoroutineEx(WaitToAutoLogin());
            return true;
        }

        IEnumerator WaitToAutoLogin()
        {
            // Checks the login module once per frame until it reports the waiting state.
            while (!GlobalGame.Instance.LoginModule.CheckLoginStateIsWaitLogin())
            {
                yield return 0;
            }

            StartAutoLogin();
        }

        public void Release()
        {
            // Removes the same four subscriptions that Init added.
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)SocketEventType.LoginSuccess, (byte)EventExecuteType.SelfPlayer, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)SocketEventType.ConnectSuccessEvent, (byte)EventExecuteType.SelfPlayer, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameSceneType.SceneReadyOK, (byte)EventExecuteType.SelfPlayer, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)LoginEventType.SendReConnect, (byte)EventExecuteType.SelfPlayer, 0);
        }

        private void ErrorTime(string t)
        {
            m_breakLogin = true;
            // Tips are shown in every build except release version 1.
            if (GHelp.GetReleaseVer() != 1 )
            {
                GHelp.addSystemTipsWithIcon(Api.TR(t), EMFInfoIcon.Icon_False);
            }
            
            TRACE.TraceLn("===" + t);
        }
        
        //===监听信息
        public void FixedUpdate()
        {
            // The check runs only while login has started, is not broken off, and has not
            // finished.
            if (!m_breakLogin && m_isStartLogin && m_nowLoginState != LoginState.LoginFinish)
            {
                // Example: m_nowOverTime 20000 and current tick 25000 give a gap of 5000, which
                // meets m_overTime and triggers a retry.
                if (Api.GetTickCount() - m_nowOverTime >= m_overTime)
                {
                    m_nowOverTime = Api.GetTickCount();

                    // RequestAppMyInfo clears this flag again, so the check turns back on and
                    // retries every 5000 ticks until login finishes.
                    m_breakLogin = true;
                    //===超时重新请求
                    RequestAppMyInfo();

                    if (GHelp.GetReleaseVer() != 1)
                    {
                        GHelp.addSystemTipsWithIcon(Api.NTR("自动登录超时，正在重新请求登录"), EMFInfoIcon.Icon_False);
                    }
                }
            }
        }
        //===退出登陆埋点
        private void ExitLoginDot()
        {
        }
        public void LateUpdate()
        {
            
        }

        /// <summary>
        /// Set when LoginSuccess arrives and cleared on logout.
        /// </summary>
        bool m_startWaitScene = false;
        int m_nowSenceReadyTime = 0;

        /// <summary>
        /// Starts true. LoginSuccess and a reconnect start clear it; ConnectSuccessEvent sets it.
        /// </summary>
        bool m_gateWayReady = true;
        int m_nowGateWayTime = 0;

        //===更新信息
        public void Update()
        {
            
        }

        /// <summary>
        /// Holds the last navigation URL, which OnDataStream compares against incoming responses.
        /// </summary>
        string m_requestUrl = "";

        bool m_isSendUrlRefresh = false;
    }
}
