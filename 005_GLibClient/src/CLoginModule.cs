/*
 * Runs the client's login flow as a state machine stepped once per FixedUpdate. A StartLogin
 * method stores the credentials and enters SDKLogin, and the SDK result sends it back to
 * WaitLogin. WaitLogin then opens or reuses the gateway connection, Connect waits for the
 * handshake, and Verify sends the authentication request until VerifySucc is reached. Every
 * transition goes through SetLoginState, which stamps the entry time used by the timeouts, runs
 * the entry handler and fires EVENT_LOGIN_STATE_CHANGE. Replies from the network arrive through
 * OnMessage and only set flags or states that later updates act on.
 */
using System;
using UnityEngine;
using GLib;
using GLib.Common;
using GLib.Scripts;
namespace GLib.Client
{
	public class CLoginModule : ILoginModule
	{
		/// <summary>
		/// Timeouts in seconds, each compared with Time.realtimeSinceStartup minus the time its
		/// state was last entered.
		/// </summary>
		private const float MOVEI_TIMEOUT = 60.0f;
		private const float SDK_LOGIN_TIMEOUT = 300.0f; 
		private const float NET_CONNECT_TIMEOUT = 10.0f;
		private const float VERIFY_TIMEOUT = 16.0f;
		private const float SCENE_SERVER_READYTIME_TIMEOUT = 10.0f;
		/// <summary>
		/// Max only sizes the per-state time and counter arrays, so any new state must be declared
		/// before it.
		/// </summary>
		enum LoginState
		{
			Idle = 0,
			Init,
			Movie,
			SDKLogin,
			WaitLogin,
			SDKLogin2,
			Connect,
			ConnectErr,
			Contected,
			Verify,
			VerifyErr,
			VerifySucc,
			SceneServerReady,
			SceneServerReadyErr,
			SceneServerReadySucc,
			Register,
			RegisterErr,
			RegisterSucc,
			End,
			Exit,
			Max
		};
		/// <summary>
		/// The Contected state only proceeds when this is Login.
		/// </summary>
		enum EmAction
		{
			Login,
			Register
		};
		/// <summary>
		/// Set by the StartLogin methods to reject a second login while one runs; cleared on
		/// entering WaitLogin, ConnectErr, VerifyErr, VerifySucc, SceneServerReadySucc and End, and
		/// in WaitLogin's SDK-failure branch.
		/// </summary>
		private bool m_bIsLogining = false;
		private bool m_bIsRegistering = false;
		private LoginState m_loginState = LoginState.Idle;
		private string m_strUserName = "";
		private string m_strPassword = "";
		private long m_phoneNumber = 0;
		private string m_smsCodeToken = "";
		private int m_smsCode = 0;
		private EMGameLoginType m_loginType = default(EMGameLoginType);
		/// <summary>
		/// A pending request to open or reuse the gateway connection, acted on by WaitLogin once
		/// the SDK holds a user ID; WaitLogin consumes it, and entering VerifyErr arms it again.
		/// </summary>
		private bool m_bStartConnect = false;
		private bool m_bIsSDKLogining = false;
		private GameState m_oldGameState = GameState.None;
		private GameState m_newGameState = GameState.None;
		private	bool	m_nSDKLogin = false;
		/// <summary>
		/// When true, WaitLogin closes an open connection and reconnects even after a good
		/// handshake.
		/// </summary>
		private	bool	m_bNeedReConnect = false;
        /// <summary>
        /// Set by the handshake message; cleared on a Verify timeout and in OnExit, which makes the
        /// next WaitLogin close the connection and open a new one instead of reusing it.
        /// </summary>
        private	bool	m_bHandShakeOk = false;
		private EmAction m_curAction = EmAction.Login;
		
		/// <summary>
		/// Real time of the last entry into each state and the number of entries, indexed by the
		/// state value and written only by SetLoginState.
		/// </summary>
		private float[] m_fLoginStateTime = new float[(int)LoginState.Max];
		private int[] m_nLoginStateEnterNum = new int[(int)LoginState.Max];
    	/// <summary>
    	/// Set by HandleVerifyMsg and turned into a transition by the Verify state on its next
    	/// update; reset on entering WaitLogin and in OnLoginExit.
    	/// </summary>
    	private bool m_bVerifySucc = false;
		private bool m_bVerifyFail = false;
		public string ModuleName { get; set; }
		public EMModuleLoadState ModuleLoadState { get; set; }
		public float Progress { get;  set; }
		public string UserName
		{
			get{ return m_strUserName;}
		}
		public string Password
		{
			get{ return m_strPassword;}
		}
		public long PhoneNumber
		{
			get{ return m_phoneNumber;}
		}
		public string SMSCodeToken
		{
			get{ return m_smsCodeToken;}
		}
		public int SMSCode
		{
			get{ return m_smsCode;}
		}
		public EMGameLoginType LoginType
		{
			get{ return m_loginType;}
		}
		public bool Create()
		{
			return true;
		}
		
		public void FixedUpdate()
		{
			OnLoginStateUpdate();
		}
		
		public void LateUpdate()
		{
			
		}
		public void Release()
		{

		}
		/// <summary>
		/// Accepted only when no login is flagged and the state is WaitLogin; otherwise the call is
		/// ignored, with a warning for a wrong state.
		/// </summary>
		public void StartLoginBySMS(long phoneNumber, string token, int code)
		{
			if(m_bIsLogining)
				return;
			if(m_loginState != LoginState.WaitLogin)
			{
				TRACE.WarningLn("LoginModule::StartLogin m_loginState != LoginState.WaitLogin curState=" + m_loginState.ToString() );
				return ;
			}			
			
			m_loginType = EMGameLoginType.SMS_LOGIN;
			
			m_phoneNumber = phoneNumber;
			m_smsCodeToken = token;
			m_smsCode =  code;
			
			// The state is set before m_bIsLogining turns true, so the SDKLogin entry handler
			// still sees false and calls GameSDK.Login; setting the flag first would skip the SDK
			// login.
			SetLoginState(LoginState.SDKLogin);
			//启动连接网关
			m_bStartConnect = true;
			m_bIsLogining = true;
			m_curAction = EmAction.Login;
			TRACE.TraceLn("TestAW_LoginModule_181");
			GlobalGame.Instance.LoginManager.SetAutoLogin(false);
		}
		public void StartLoginByPassWord(string strUserName, string strPassword)
		{
			if(m_bIsLogining)
				return;
			if(m_loginState != LoginState.WaitLogin)
			{
				TRACE.WarningLn("LoginModule::StartLogin m_loginState != LoginState.WaitLogin curState=" + m_loginState.ToString() );
				return ;
			}			
			EMGameSDKType emGameSDKType = GHelp.GetConfigGameSDK();
			
			m_loginType = EMGameLoginType.PASSWORD_LOGIN;
			
			m_strUserName = strUserName;
			m_strPassword = strPassword;
			
			SetLoginState(LoginState.SDKLogin);
			//启动连接网关
			m_bStartConnect = true;
			m_bIsLogining = true;
			m_curAction = EmAction.Login;
			TRACE.TraceLn("TestAW_LoginModule_208");
			// The wait indicator shown here is hidden later through UI_EVENT_HIDEWAIT or
			// GHelp.HideWait, depending on how the flow ends.
			GHelp.addWait(Api.NTR("请等待"));
			GlobalGame.Instance.LoginManager.SetAutoLogin(false);
		}
		public void StartLoginByAuto(string accessToken)
		{
			if(m_bIsLogining)
				return;
			if(m_loginState != LoginState.WaitLogin)
			{
				TRACE.WarningLn("LoginModule::StartLogin m_loginState != LoginState.WaitLogin curState=" + m_loginState.ToString() );
				return;
			}
			m_loginType = EMGameLoginType.AUTO_LOGIN;
			
			SetLoginState(LoginState.SDKLogin);
			//启动连接网关
			m_bStartConnect = true;
			m_bIsLogining = true;
			m_curAction = EmAction.Login;
			// Auto login is the only entry point that marks the LoginManager as auto login.
			GlobalGame.Instance.LoginManager.SetAutoLogin(true);
		}
		public void StartLoginByOneClick(string token)
		{
			if(m_bIsLogining)
				return;
			if(m_loginState != LoginState.WaitLogin)
			{
				TRACE.WarningLn("LoginModule::StartLogin m_loginState != LoginState.WaitLogin curState=" + m_loginState.ToString() );
				return ;
			}			
			
			m_loginType = EMGameLoginType.ONE_CLICK;
			// The token is kept only in PlayerPrefs under OneClickToken; no field holds it.
			PlayerPrefs.SetString("OneClickToken", token);
			
			SetLoginState(LoginState.SDKLogin);
			//启动连接网关
			m_bStartConnect = true;
			m_bIsLogining = true;
			m_curAction = EmAction.Login;
			GlobalGame.Instance.LoginManager.SetAutoLogin(false);
			
		}
		public void Update()
		{

		}
		/// <summary>
		/// Runs once per transition, after m_loginState already holds the new state; handlers that
		/// call SetLoginState themselves nest a second transition inside the first.
		/// </summary>
		void OnLoginStateEnter(LoginState state, LoginState oldState)
		{
			switch(state)
			{
				case LoginState.Idle:
					break;
				case LoginState.Init:
					OnInit();
					break;
				case LoginState.Movie:	//播放片头
					break;
				case LoginState.SDKLogin:
					if(m_bIsLogining == false)
					{
						GlobalGame.Instance.SceneClient.CloseSceneServerReady();
					
						GlobalGame.Instance.GameSDK.Login();
					}
					break;
				case LoginState.WaitLogin:
					// Clearing every in-progress flag here is what lets a new StartLogin call be
					// accepted.
					m_bIsLogining = false;
					m_bIsRegistering = false;
					m_bVerifySucc = false;
					m_bVerifyFail = false;
					break;
				case LoginState.Connect:
					// Without sockets there is no handshake or verify step: the nested transition
					// jumps to VerifySucc, and its state-change event fires before the one for
					// entering Connect.
					if(GHelp.GetIsUseSocket())
					{
						GlobalGame.Instance.NetManager.Connect(GHelp.GetIP(), GHelp.GetIPPort(), false);
						TRACE.TraceLn("===LoginModule::Connect,连接网络："+GHelp.GetIP() + ":" + GHelp.GetIPPort());
					}
					else
					{
						SetLoginState(LoginState.VerifySucc);
					}
					break;
				case LoginState.ConnectErr:
					m_bIsLogining = false;
					break;
				case LoginState.Contected:
					break;
				case LoginState.Register:
					break;
				case LoginState.RegisterErr:
					m_bIsRegistering = false;
					break;
				case LoginState.RegisterSucc:
					m_bIsRegistering = false;
					break;
				// With an empty SDK token nothing is sent, and the state stays in Verify until
				// VERIFY_TIMEOUT moves it to VerifyErr.
				case LoginState.Verify:
					//发送验证消息
					if(GlobalGame.Instance.GameSDK.GetUserInfo().token.Equals("") == false)
					{
						TRACE.TraceLn("===LoginModule::Verify,发送验证消息");
						Game.Messages.AuthenticateRequest req = new Game.Messages.AuthenticateRequest();
						req.AclToken = GlobalGame.Instance.GameSDK.GetUserInfo().token;

						//取access_token生成一个合法的RAMUserId
						//系统要求该ID必须是GUID形式而且全球唯一，所以只能这样生成
						req.UserId =  GlobalGame.Instance.GameSDK.GetUserInfo().access_token;
						// The access token overwrites the start of a fixed 36-character
						// GUID-shaped template: a token of n characters replaces the first n
						// characters and the rest of the template completes the string. Guid.Parse
						// throws FormatException unless the result is valid GUID text, and
						// Substring throws ArgumentOutOfRangeException for a token longer than 36
						// characters. ToString then yields the lowercase hyphenated form.
						string original = "7bb28bc2-c72f-461f-bc17-48403763591a";
						original = original.Substring(req.UserId.Length);
						original = req.UserId + original;
						Guid g = Guid.Parse(original);
						req.RAMUserId = g.ToString();
						
						req.Properties["serverNodeName"] = GHelp.GetServerSceneNode();
                        
                        req.Properties["vmServerNodeName"] = GHelp.GetVMServerSceneNode();

						// Version and platform are sent only when they are non-empty.
						if(!string.IsNullOrEmpty(ProductConfig.Version))
						{
							req.Properties["version"] = ProductConfig.Version;
						}
						if(!string.IsNullOrEmpty(ResUtil.GetCurrentPlatformName()))
						{
							req.Properties["platform"] = ResUtil.GetCurrentPlatformName();
						}

						//给服务器发送验证
						SGameMsgHead stHead;
						// The header is pushed before the protobuf body; the reply comes back as
						// action 52 and is read by HandleVerifyMsg.
						stHead.SerialNumber	= GHelp.GenSerialNumber();
						stHead.SrcEndPoint	= (byte)Common.EMMsgEndpointType.EMMS_ENDPOINT_CLIENT;
						stHead.DestEndPoint	= (byte)Game.Messages.Endpoints.Authentication;				//身份验证服(Login)
						stHead.wKeyModule	= 1;
						stHead.wKeyAction	= 2;	//	1_0x2_Authen_Request
						CPacketSend pPacket	= new CPacketSend();
						pPacket.Push(stHead);
						pPacket.PushPB(req);
						GlobalGame.Instance.NetManager.SendMessage(pPacket);
						//发送完之后等待Login Server 的回复
						TRACE.TraceLn("===LoginModule::Verify,SendMessage发送成功");
					}
					break;
				case LoginState.VerifyErr:
					// Arming m_bStartConnect again makes WaitLogin, which this state moves to on
					// the next update, reconnect at once if the SDK still holds a user ID.
					m_bIsLogining = false;
					//verify 失败，继续启动连接网关
					m_bStartConnect = true;
					break;
				case LoginState.VerifySucc:
					// The wait indicator is hidden immediately, while the load-finished event is
					// queued to run after the frame.
					GlobalGame.Instance.EventEngine.FireExecute(EVENTID.UI_EVENT_HIDEWAIT, Common.EventEngine.ENGINE_EXECUTE_IMMEDIATE_SENDER, 0, null);
					m_bIsLogining = false;

					GlobalGame.Instance.EventEngine.FireExecute(EVENTID.UI_EVENT_LOAD_FINISH, EventEngine.ENGINE_EXECUTE_AFTER_FRAME_SENDER, 0, null);
					break;
				case LoginState.SceneServerReady:
					break;
				case LoginState.SceneServerReadyErr:
					break;
				case LoginState.SceneServerReadySucc:
					GlobalGame.Instance.EventEngine.FireExecute(EVENTID.UI_EVENT_HIDEWAIT, Common.EventEngine.ENGINE_EXECUTE_IMMEDIATE_SENDER, 0, null);
					m_bIsLogining = false;
					GHelp.HideWait();
					break;
				case LoginState.End:
					m_bIsRegistering = false;
					m_bIsLogining = false;
					break;
				case LoginState.Exit:
					OnLoginExit();
					break;
			}
		}
		/// <summary>
		/// The SDK logout runs only when returning from character selection and the SDK asked for
		/// it; clearing NeedLogout makes it happen once.
		/// </summary>
		void OnInit()
		{
			if(m_oldGameState == GameState.SelChar )
			{
				if(GlobalGame.Instance.GameSDK.NeedLogout == true)
				{
					GlobalGame.Instance.GameSDK.Logout();
					GlobalGame.Instance.GameSDK.NeedLogout = false;
				}
			}
			GlobalGame.Instance.RegisterModuleEvent(this, 2);
		}
		/// <summary>
		/// A transition to the current state is rejected, so entry handlers, counters and events
		/// never run for a self-transition. Steps run in this order: stamp time and count, exit
		/// hook, assign, entry handler, then the change event. As a result, events from transitions
		/// nested in the entry handler reach listeners before this call's event.
		/// </summary>
		void SetLoginState(LoginState newState)
		{
			if(newState == m_loginState)
			{
				TRACE.WarningLn("LoginModule::SetLoginState SameState state=" + m_loginState.ToString());
				return;
			}
			LoginState oldState = m_loginState;
			
			//记录状态时间
			m_fLoginStateTime[(int)newState] = Time.realtimeSinceStartup;
			m_nLoginStateEnterNum[(int)newState] ++;
			OnLoginStateExit(oldState, newState);
			m_loginState = newState;
			OnLoginStateEnter(newState, oldState);
			
			//fire a change state event
			SEventLoginStateChange_C stChange = default(SEventLoginStateChange_C);
			stChange.nOldState = (int)oldState;
			stChange.nNewState = (int)newState;
			GlobalGame.Instance.EventEngine.FireExecute(EVENTID.EVENT_LOGIN_STATE_CHANGE, EventEngine.ENGINE_EXECUTE_IMMEDIATE_SENDER, 0, stChange);
		}
		/// <summary>
		/// Returning from character selection skips Init and goes straight to WaitLogin; any other
		/// entry goes through Init, which the next update turns into WaitLogin.
		/// </summary>
		public void OnEnter(GameState nState, GameState nOldState)
		{
			m_oldGameState = nOldState;
			
			if(m_oldGameState == GameState.SelChar )  //退出游戏
			{
				GlobalGame.Instance.RegisterModuleEvent(this, 2);
				SetLoginState(LoginState.WaitLogin);
			}
			else
			{
				SetLoginState(LoginState.Init);
			}

			//退出游戏关闭连接
			if(nOldState != GameState.Login && GlobalGame.Instance.NetManager.Connected == true)
			{
				// Only reached when the previous game state was not Login, so a connection made
				// during login survives re-entry from Login.
				GlobalGame.Instance.NetManager.Close();
			}
		}
		
		/// <summary>
		/// True only in VerifySucc; every other state, including the scene-server states, reports
		/// false.
		/// </summary>
		public bool IsLoginFinished()
		{
			return (m_loginState == LoginState.VerifySucc);
		}
		/// <summary>
		/// Entering Exit runs OnLoginExit, which nests a move to Idle, so the module is already
		/// Idle when this returns.
		/// </summary>
		public void OnExit(GameState nState, GameState nNewState)
		{
			m_newGameState = nNewState;
			SetLoginState(LoginState.Exit);
			
			m_bHandShakeOk = false;
			
			GlobalGame.Instance.GameSDK.SetUserLoginFlag(false);
			GlobalGame.Instance.EventEngine.FireExecute(EVENTID.EVENT_LOGIN_MSGEND, EventEngine.ENGINE_EXECUTE_IMMEDIATE_SENDER, 0, null);
		}
		/// <summary>
		/// Each timed case checks its deadline before its success or failure signal, so a result
		/// that arrives after the deadline is ignored.
		/// </summary>
		void OnLoginStateUpdate()
		{
			switch(m_loginState)
			{
				case LoginState.Idle:
					break;
				case LoginState.Init:
					SetLoginState(LoginState.WaitLogin);
					
					break;
				case LoginState.Movie:	//播放片头
					bool bMovieFinish = false;
					if(Time.realtimeSinceStartup - m_fLoginStateTime[(int)LoginState.Movie] > MOVEI_TIMEOUT)
					{
						TRACE.WarningLn("LoginModule::OnLoginStateUpdate 电影播放超时" );
						bMovieFinish = true;
					}
					if(bMovieFinish == false && GlobalGame.Instance.ControlManager.GetMovieFinish())
					{
						bMovieFinish = true;
					}
					if(bMovieFinish == true)
					{
						SetLoginState(LoginState.WaitLogin);
					}
					break;
				case LoginState.SDKLogin:
				// On timeout this logs once and returns to WaitLogin.
				if(Time.realtimeSinceStartup - m_fLoginStateTime[(int)LoginState.SDKLogin] > SDK_LOGIN_TIMEOUT)
				{
					TRACE.WarningLn("LoginModule::OnLoginStateUpdate 平台账号登录超时" );
					SetLoginState(LoginState.WaitLogin);
				}
				else if(GlobalGame.Instance.GameSDK.GetResult() == EMGameSDKResult.Failed)
				{
					// Failure and success both fall back to WaitLogin; WaitLogin then decides from
					// the SDK user ID and result whether to connect.
					SetLoginState(LoginState.WaitLogin);
				}
				else if(GlobalGame.Instance.GameSDK.GetResult() == EMGameSDKResult.Succee)
				{
					GlobalGame.Instance.EventEngine.FireExecute(EVENTID.UI_EVENT_CLOSE_DIALOG, EventEngine.ENGINE_EXECUTE_IMMEDIATE_SENDER, 0, null);
					
					SetLoginState(LoginState.WaitLogin);
				}
					break;
				case LoginState.WaitLogin:
					if(m_bIsSDKLogining == true)
					{
						SetLoginState(LoginState.SDKLogin2);
						m_bIsSDKLogining = false;
					}
					else
					{
					//登陆失败的时候，这些判断被当成已经登陆成功了，引起进入选人界面失败
					if(string.IsNullOrEmpty(GlobalGame.Instance.GameSDK.GetUserInfo().userID))
					{
						break;
					}
					// A failed SDK result cancels the pending connect request; clearing
					// m_bStartConnect here also keeps the next block from connecting in the same
					// update.
					if(m_bStartConnect&&GlobalGame.Instance.GameSDK.GetResult() == EMGameSDKResult.Failed)
					{
						m_bIsLogining = false;
						m_bStartConnect = false;

						GHelp.HideWait();
						TRACE.ErrorLn("LoginModule::SDK登录失败，游戏登录被中断...");
						GHelp.addSystemTipsWithIcon(Api.NTR("您尚未登录,请先点击按钮登录"),EMFInfoIcon.Icon_False);
					}
					if(m_bStartConnect)
					{
						GlobalGame.Instance.EventEngine.FireExecute(DGlobalEvent.EVENT_LOGIN_STATE_LOGIN_SUCCESS, EventEngine.ENGINE_EXECUTE_IMMEDIATE_SENDER, 0, null);
						// An open connection is reused only when the handshake already succeeded
						// and no reconnect was requested.
						if(GlobalGame.Instance.NetManager.Connected)
						{
							if(m_bNeedReConnect == true || m_bHandShakeOk == false)
							{	//关闭以前的连接，跳到connect重新启动连接
								GlobalGame.Instance.NetManager.Close();
								SetLoginState(LoginState.Connect);
							}
							else
							{	//不需要重新从新连接
								SetLoginState(LoginState.Contected);
							}
						}
						else
						{
							// A fresh connection starts with the manager's reconnect count reset.
							GlobalGame.Instance.NetManager.ResetReconnectCount();
							SetLoginState(LoginState.Connect);
						}
						// Consumed whichever branch ran, so each request connects once.
						m_bStartConnect = false;
					}
					}
					break;
				case LoginState.Connect:	//连接网关 
					if(Time.realtimeSinceStartup - m_fLoginStateTime[(int)LoginState.Connect] > NET_CONNECT_TIMEOUT)
					{
						TRACE.WarningLn("LoginModule::OnLoginStateUpdate 连接网关超时！！！");
						
						// On timeout, reconnects are allowed again on the manager, and a
						// connection that is still open is closed after the move to ConnectErr.
						GHelp.addSystemTipsWithIcon(Api.NTR("连接服务器超时,请稍后重试！"),EMFInfoIcon.Icon_False);
						GlobalGame.Instance.NetManager.SetAllowReconnectBool(true);
						SetLoginState(LoginState.ConnectErr);

						if(GlobalGame.Instance.NetManager.Connected == true)
						{
							GlobalGame.Instance.NetManager.Close();
						}
											
					}
					//管理器握手完后，此时可标识握手阶段已经完成
					//握手消息的响应函数为OnMessage
					else if(m_bHandShakeOk&&GlobalGame.Instance.NetManager.Connected)
					{
						SetLoginState(LoginState.Contected);
					}
					else if(GlobalGame.Instance.NetManager.ConnectErr)
					{
						// A connect error reported by the manager ends the attempt without waiting
						// for the timeout.
						GHelp.addSystemTipsWithIcon(Api.NTR("连接网络失败,请检查网络连接是否正常！"),EMFInfoIcon.Icon_False);
						SetLoginState(LoginState.ConnectErr);
					}
					break;
				case LoginState.ConnectErr:
					// m_bStartConnect is already false here, so WaitLogin does not retry until a
					// new StartLogin call.
					SetLoginState(LoginState.WaitLogin);
					break;
				case LoginState.Contected:
					if(m_curAction == EmAction.Login)
					{
						// SendLogin needs the handshake and a true result from the SDK's verify
						// request; a false result returns to WaitLogin.
						if(SendLogin())
						{
							SetLoginState(LoginState.Verify);
						}
						else
						{
							SetLoginState(LoginState.WaitLogin);
						}
					}
					break;
				case LoginState.Verify:
					//验证超时
					if(Time.realtimeSinceStartup - m_fLoginStateTime[(int)LoginState.Verify] > VERIFY_TIMEOUT)
					{
						TRACE.WarningLn("LoginModule::OnLoginStateUpdate 验证用户信息超时！！！");
						GHelp.addSystemTipsWithIcon(Api.NTR("用户信息校验超时,请稍后再试！"),EMFInfoIcon.Icon_False);
						// Clearing the handshake flag makes the next WaitLogin close this
						// connection instead of reusing it.
						m_bHandShakeOk = false;
						SetLoginState(LoginState.VerifyErr);
					}
					else if(m_bVerifySucc)
					{
						SetLoginState(LoginState.VerifySucc);
					}
					else if(m_bVerifyFail)
					{
						SetLoginState(LoginState.VerifyErr);
					}
					break;
				case LoginState.VerifyErr:
					SetLoginState(LoginState.WaitLogin);
					break;
				case LoginState.VerifySucc:
					break;
				case LoginState.SceneServerReady:
					if(Time.realtimeSinceStartup - m_fLoginStateTime[(int)LoginState.SceneServerReady] > SCENE_SERVER_READYTIME_TIMEOUT)
					{
						TRACE.WarningLn("LoginModule::OnLoginStateUpdate 场景服准备时间超时" );
					
						SetLoginState(LoginState.SceneServerReadyErr);
					}
					else if(GlobalGame.Instance.SceneClient.GetSceneServerReady() == true)
					{
						SetLoginState(LoginState.SceneServerReadySucc);
					}
					break;
				case LoginState.SceneServerReadyErr:
					break;
				case LoginState.SceneServerReadySucc:
					break;
				case LoginState.Register:
					break;
				case LoginState.RegisterErr:
					SetLoginState(LoginState.WaitLogin);
					break;
				case LoginState.RegisterSucc:
					SetLoginState(LoginState.WaitLogin);
					break;
				case LoginState.End:
					break;
				case LoginState.Exit:
					SetLoginState(LoginState.Idle);
					break;
			}
		}
		void OnLoginExit()
		{			
			SetLoginState(LoginState.Idle);
			// The verify flags are cleared here and on each entry to WaitLogin.
			m_bVerifySucc = false;
		   	m_bVerifyFail = false;
		}
		public void OnMessage(SGameMsgHead head, CPacketRecv package)
		{

			// Any other action code is ignored.
			switch( head.wKeyAction )
			{
				case 50:
					//	1_0x50_BScreen_Login_HandShake;
					HandleLoginHandShakeMsg(package);
					
					break;
				case 52:
					//1_0x52_BScreen_Login_VerifyRet;
					HandleVerifyMsg(package);
					
					break;

			}
		}
	
		
		void OnLoginStateExit(LoginState oldState, LoginState State)
		{
			switch(oldState)
			{
				case LoginState.Idle:
					break;
				case LoginState.Init:
					break;
				case LoginState.SDKLogin:
					break;
				case LoginState.WaitLogin:
					break;
				case LoginState.Connect:
					break;
				case LoginState.ConnectErr:
					break;
				case LoginState.Contected:
					break;
				case LoginState.Verify:
					break;
				case LoginState.VerifyErr:
					break;
				case LoginState.VerifySucc:
					break;
				case LoginState.Register:
					break;
				case LoginState.RegisterErr:
					break;
				case LoginState.RegisterSucc:
					break;
				case LoginState.End:
					break;
				case LoginState.Exit:
					break;
			}
		}
		/// <summary>
		/// The flag is set before parsing so Connect can move on. The body is length-prefixed: an
		/// int byte count, then that many bytes parsed as ServerInfoResponse.
		/// </summary>
		public void HandleLoginHandShakeMsg(CPacketRecv package)
		{
			m_bHandShakeOk = true;
			
			int stLen = 0;
			package.Pop(out stLen);
			byte[] stData = null;
			package.ReadByteBuffer( out stData, stLen);
			Game.Messages.ServerInfoResponse pbserverInfo = Game.Messages.ServerInfoResponse.Parser.ParseFrom(stData);
			// The state is set from whatever state is current, so a handshake received in Connect
			// goes straight to Verify, which sends the request at once, or to VerifySucc when the
			// server asks for no authentication.
			if(pbserverInfo.AuthenticateRequest)
			{
				SetLoginState(LoginState.Verify);
			}
			else
			{
				//用户账户已经登录直接进入选人界面
				SetLoginState(LoginState.VerifySucc);
			}
		}
		
		//验证回复
		public void HandleVerifyMsg(CPacketRecv package)
		{
			// The reply is read with the same length prefix and only sets a flag; the Verify state
			// acts on it at its next update.
			int stLen = 0;
			package.Pop(out stLen);
			byte[] stData = null;
			package.ReadByteBuffer( out stData, stLen );
			
			bool bError = true;
			Game.Messages.AuthenticateResponse msg = Game.Messages.AuthenticateResponse.Parser.ParseFrom(stData);
			
			if(msg != null)
			{
				if(msg.Result == Game.Messages.AuthenticateResult.Success )
				{
					// Tokens are saved only when present, so a success without properties keeps
					// the values stored earlier.
					if(msg.Properties != null)
					{
						/*msg.Properties:
						"access_token"  验证服授权码
						"refresh_token"   刷新令牌
						 */
						if(msg.Properties.ContainsKey("access_token"))
						{
							//获取账户验证服给颁发的安全链接token  access_token （用于连接登入服务器）
							PlayerPrefs.SetString("AccessToken", msg.Properties["access_token"]);
						}
						if(msg.Properties.ContainsKey("refresh_token"))
						{
							//刷新令牌
							PlayerPrefs.SetString("RefreshToken", msg.Properties["refresh_token"]);
						}
					}
					
					bError = false;
					m_bVerifySucc = true;
				}
			}
			
			// Any non-success result wipes both stored tokens and still fires the load-finished
			// event, as VerifySucc does.
			if(bError)
			{
				PlayerPrefs.SetString("AccessToken", "");
				PlayerPrefs.SetString("RefreshToken", "");
				GlobalGame.Instance.EventEngine.FireExecute(EVENTID.UI_EVENT_LOAD_FINISH, EventEngine.ENGINE_EXECUTE_AFTER_FRAME_SENDER, 0, null);
				m_bVerifyFail = true;
			}
		}
		//sendLogin
		private bool SendLogin()
		{
			// Refuses before the handshake; after it, the result is whatever GameSDK.ReqVerify
			// returns.
			if(m_bHandShakeOk == false)
			{
				TRACE.ErrorLn("LoginModule::SendLogin 还没有握手，发送登录请求失败");
				return false;
			}
			return GlobalGame.Instance.GameSDK.ReqVerify();
		}
		/// <summary>
		/// Callers can use this to see whether a StartLogin call would pass the state check.
		/// </summary>
		public bool CheckLoginStateIsWaitLogin()
		{
			return m_loginState == LoginState.WaitLogin;
		}
	}
}
