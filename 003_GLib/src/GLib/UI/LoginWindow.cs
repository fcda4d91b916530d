/*
 * Drives the login screen panels. On enable it chooses one of three layouts: a one-click phone
 * login when the release version is 1 and the audit state is off, the other-phone SMS flow, or the
 * account/password layout. From there it validates input and hands credentials to
 * GlobalGame.Instance.LoginModule. SMS codes are requested through CHttp with this window as the
 * response handler; m_nowLoginStage tells OnDataStream and OnError which request a reply belongs
 * to, and the messageToken returned by a successful send is passed on with the typed code. Timers
 * keyed by ETimerEvent and handled in OnTimer drive the 60-second resend countdown and the loading
 * timeouts. Global events subscribed in Awake and removed in OnDestroy save the login choice after
 * success, request service info and hide the window.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GLib.Common;
using GLib.Render;

namespace GLib.UI
{
    /// <summary>
    /// Implements ITimerHandler for OnTimer, IEventExecuteSink for OnExecute, and
    /// HTTP_Response_Handler for the OnDataStream and OnError callbacks of requests sent with this
    /// window as the handler.
    /// </summary>
    public class LoginWindow : UIWindow, ITimerHandler, IEventExecuteSink, HTTP_Response_Handler

    {
        public InputField m_userIF;
        public CanHideInputField m_passwordIF;
        public InputField m_phoneIF;
        public InputField m_codeIF;
        public Button m_codeBtn;
        public UnityEngine.UI.Text m_getCodeDesc;
        public GameObject m_passWordLogin;
        public GameObject m_phoneLogin;
        public GameObject m_autoLoginNode;
        public GameObject m_CloseEyeNode;
        public GameObject m_OpenEyeNode;
        public GameObject m_LoginTypeNode;
        [SerializeField] private GameObject m_NoLoginButton;
        [SerializeField] private GameObject m_CanLOginButton;

        [SerializeField] private GameObject m_LoginAgreementGame; //登录页面中的协议界面
        [SerializeField] private Toggle m_AffirmAgreementToggle; //登录页面中的协议图标
        //验证码登录页面
        [SerializeField] private GameObject m_NoLoginButtonBySMS;
        [SerializeField] private GameObject m_CanLOginButtonBySMS;

        [SerializeField] private Text m_LoginTopText; //登录界面上的提示文字

        [SerializeField] private GameObject m_AccountAndPassword; //账户密码登录
        [SerializeField] private GameObject m_VerificationCode; //验证码登录

        //新添加的 手机一键登录
        [SerializeField] private GameObject m_OutlineLogin; //一键登录界面
        [SerializeField] private GameObject m_OtherPhoneLoginNode; //其他手机号界面
        [SerializeField] private GameObject m_CodeLoginNode; //输入验证码界面
        [SerializeField] private InputField m_OtherPhoneIF; //其他手机号登录
        [SerializeField] private InputField m_OtherCodeIF; //其他手机号登录中的验证码输入框
        [SerializeField] private Button m_OtherSubmit; //其他手机号登录中的提交按钮
        [SerializeField] private Button m_OtherCodeBtn; //获取验证码
        [SerializeField] private Button m_OtherPhoneBtn; //其他手机号登录下一步按钮
        [SerializeField] private Text m_GetCodeText; //其他手机号登录重新获取文字
        [SerializeField] private Text m_OtherTopText; //其他手机号头部文字
        [SerializeField] private GameObject m_OtherPhoneErrorTips; //其他手机错误提示
        [SerializeField] private Toggle m_OtherPhoneToggle; //其他手机号登录协议按键
        [SerializeField] private GameObject m_InputCodeNode; //验证码父节点 放在输入验证码框里面的
        /// <summary>
        /// SetCodeInInput gives m_SignFill to the code boxes up to and including the next one to
        /// type in; the remaining boxes get m_SignNot.
        /// </summary>
        [SerializeField] private Sprite m_SignFill;
        [SerializeField] private Sprite m_SignNot;
        /// <summary>
        /// Moved over the box at the current code length by SetCodeInputingCursor and made to blink
        /// by a repeating alpha tween.
        /// </summary>
        [SerializeField] private GameObject m_Cursor;

        [SerializeField] private Text m_CodeTopText; //输入验证码页面提示
        [SerializeField] private GameObject m_CleanPhoneNum; //一键清楚其他手机号输入框中的内容

        [SerializeField] private Text m_OneClickTopText; //一键登录界面手机要显示的文字
        [SerializeField] private GameObject m_OneClickLoginBtn; //一键登录按键
        [SerializeField] private Button m_MainBackBtn; //一键登录界面返回按键
        [SerializeField] private Toggle m_OneClickLoginAgreement; //一键登录协议按键
        [SerializeField] private GameObject m_OneClickErrorTips; //一键登陆错误提示

        [SerializeField] private Button m_OneClickOtherPhone; //一键登录另外一种按键

        //外网登录添加
        [SerializeField] private Toggle m_LoginAgreementWithPhone; //带连接的手机登陆协议
        [SerializeField] private GameObject m_ErrorTipsWithPhone;  //带链接的手机登陆协议
        [SerializeField] private UnityEngine.UI.Text m_PhoneAgreementText;  //带链接的手机登陆协议

        /// <summary>
        /// Token from a successful SMS send reply. OnLoginBySMS, OnLoginBySMSWithOtherPhone and the
        /// submit-button checks refuse to go on while it is null, and OnExecute saves it to prefs
        /// after login.
        /// </summary>
        private string m_codeToken;
        /// <summary>
        /// Masked number such as "123****8901", built in SendCodeMessage and shown on the code page
        /// once the send succeeds.
        /// </summary>
        private string m_merge;
        private long m_nowLoginPhoneNum = 0; //记录当前登录的手机号 用来判断在请求验证前更改了号码要重新发送验证

        //两个协议临时容器
        private Toggle m_ROneClickToggle;
        private GameObject m_ROneClickErrorTips;
        private string m_nowPhonePlatform;
        /// <summary>
        /// Countdown length in seconds. OnPressCode copies it into m_waitCode, and each 1000 ms
        /// WaitCode tick subtracts one.
        /// </summary>
        private int m_waitCodeMaxCount = 60;
        private int m_waitCode = 0;
        private bool m_bAllowAutoLogin = false;
        private bool m_dataLoadFinish = false;
        /// <summary>
        /// Stays NONE until ChangeLoginType receives another value. OnExecute uses it to decide
        /// which input field is saved as the last user name.
        /// </summary>
        private EMGameLoginType m_loginType = EMGameLoginType.NONE;
        private bool m_isAutoLoginIng = false;
        private bool m_isCreateRole = false;

        private EMGameLoginStage m_nowLoginStage = EMGameLoginStage.NONE; //当前的登录阶段  做什么检测用的
        /// <summary>
        /// Seconds before LoginOutTime fires and hides the wait indicator; it is multiplied by 1000
        /// for the timer, so 10 gives 10000 ms.
        /// </summary>
        private int m_maxLoadTime = 10;
        private bool m_CodeIsFocused = false;
        private bool m_hasCominOneClice = false; //是否进入过一键登录

        /// <summary>
        /// SetPhoneSubmitLoadState also writes this flag, so the phone button's loading look and
        /// this value always change together.
        /// </summary>
        private bool m_isSendMessage = false; //此号码是否发送过验证码 用来判断信息是否在发送过程中

        public void Awake()
        {
            // Awake runs once before OnEnable and Start. The six subscriptions below must stay
            // paired with the UnSubscibe calls in OnDestroy, matching both event id and source
            // type.
            gWindowSorting = Window_Sorting.LogoWindow;
            m_bAutoRecycle = false;
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort) EGameEvent.RegisterSucceed,(byte)EM_GLOBAL_EVENT_SRC_TYPE.EGEST_SYSTEM, 0, "RegisterSuccess");
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort) EGUIEvent.Login,(byte)EM_GLOBAL_EVENT_SRC_TYPE.EGEST_SYSTEM, 0, "LoginSuccess");
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort) EGUIEvent.OpenMain,(byte)EM_GLOBAL_EVENT_SRC_TYPE.EGEST_SYSTEM, 0, "打开MainWindow");
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort) EGameEvent.GetCityInfo,(byte)EM_GLOBAL_EVENT_SRC_TYPE.EGEST_GAME, 0, "获取机器人数据完成 关闭登录界面");
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort) EGameEvent.DelayLoginSucceed,(byte)EM_GLOBAL_EVENT_SRC_TYPE.EGEST_GAME, 0, "关闭登录界面");
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort) EGameEvent.LoginFail,(byte)EM_GLOBAL_EVENT_SRC_TYPE.EGEST_SYSTEM, 0, "登录失败");
        }

        //show时调用 Awake其次
        public void Start()
        {
            // Unity calls Start after the first OnEnable, so this clears the one-click flag even
            // if the phone-info callback from ChangeLoginTypeWithReleaseVer has already set it.
            m_hasCominOneClice = false;
            GHelp.FireExecute((ushort)UIWindow.EGUIWndEvent.OnOpenLogin, (byte)EM_GLOBAL_EVENT_SRC_TYPE.EGEST_GAME, 0, null); //打开登录界面
            PlayerPrefs.SetString("", m_loginType.ToString());
            // Restores the last saved login type. Enum.Parse throws on the empty default or on an
            // unknown name; the empty catch swallows that and temp stays NONE, which
            // ChangeLoginType treats as "keep the current type" while still refilling the saved
            // credentials.
            var temp = EMGameLoginType.NONE;
            try
            {
                temp = (EMGameLoginType)Enum.Parse(typeof(EMGameLoginType), PlayerPrefs.GetString("LoginType", ""));
            }
            catch
            {
            }

            ChangeLoginType(temp);
        }

        public void OnEnable()
        {
            // Runs on every show, so the panel layout is rebuilt each time the window becomes
            // active. Menu navigation is switched off here and back on in OnDisable.
            MonoBehaviourEX<UIHelper>.Instance.SetMeunNavigationWindowState(false);
            ChangeLoginTypeWithReleaseVer();
        }

        public void OnDisable()
        {
            MonoBehaviourEX<UIHelper>.Instance.SetMeunNavigationWindowState(true);
            // Stops the resend countdown and the login timeout so neither fires while the window
            // is hidden.
            GlobalGame.Instance.TimerManager.RemoveTimer(this, (int)ETimerEvent.WaitCode);
            GlobalGame.Instance.TimerManager.RemoveTimer(this, (int)ETimerEvent.LoginOutTime);
        }

        private void ChangeLoginTypeWithReleaseVer()
        {
            TRACE.TraceLn("===根据内网外网切换登录模式:" + GHelp.GetReleaseVer(), null);
            // These references must be set before InitVar, which deactivates and unchecks whatever
            // they point to. They start on the plain one-click pair and may be swapped inside the
            // callback below.
            m_ROneClickToggle = m_OneClickLoginAgreement;
            m_ROneClickErrorTips = m_OneClickErrorTips;
            InitVar();
            // Release version 1 with the audit state off selects the phone flows; any other
            // combination falls through to SetPassWordLogin.
            if (GHelp.GetReleaseVer() == 1 && !GHelp.GetAudState()) //是外网，走光速登录
            {
                m_LoginTopText.gameObject.SetActive(false);
                SetPhoneSubmitLoadState(false);
                // On iOS the device phone-info query is skipped and the other-phone SMS page opens
                // directly.
                if (ResUtil.GetCurrentPlatformName().Equals("IOS"))
                {
                    OnOtherPhoneLogin();
                    return;
                }

                // The plugin answers through a callback with a '&'-separated string. The first
                // field is "true" when one-click login is possible, the second is a carrier name
                // compared below, and the third is the text shown above the one-click button. For
                // example, "true&X&hint" shows the one-click page with "hint"; any other first
                // field falls back to OnOtherPhoneLogin.
                PluginPlatform.Instance.Plugin().GetPhoneInfo(delegate(string message)
                {
                    var array = message.Split('&');
                    if (array != null && array.Length > 0 && array[0] == "true") //可以走光速登录
                    {
                        m_OutlineLogin.SetActive(true);
                        m_hasCominOneClice = true;
                        if (array.Length >= 3)
                        {
                            m_OneClickTopText.text = array[2];
                        }

                        // When agreement URLs are configured, the linked toggle and tips replace
                        // the plain pair. The terms caption is set only when the carrier in
                        // array[1] matches one of the three keys checked below.
                        if (GHelp.GetPhoneAgreementUrl() != null && GHelp.GetPhoneAgreementUrl().Count > 0) //如果有链接 替换
                        {
                            m_ROneClickToggle = m_LoginAgreementWithPhone;
                            m_ROneClickErrorTips = m_ErrorTipsWithPhone;
                            m_OneClickLoginAgreement.transform.parent.gameObject.SetActive(false);
                            m_LoginAgreementWithPhone.transform.parent.gameObject.SetActive(true);
                            if (GHelp.GetPhoneAgreementUrl().ContainsKey("10086") && array[1] == "移动")
                            {
                                m_PhoneAgreementText.text = Api.TR("中国移动认证服务条款");
                                m_nowPhonePlatform = "移动";
                                
                            }
                            else if (GHelp.GetPhoneAgreementUrl().ContainsKey("10000") && array[1] == "电信")
                            {
                                m_PhoneAgreementText.text = Api.TR("中国电信认证服务条款");
                                m_nowPhonePlatform = "电信";
                            }
                            else if (GHelp.GetPhoneAgreementUrl().ContainsKey("10010") && array[1] == "联通")
                            {
                                m_PhoneAgreementText.text = Api.TR("中国联通认证服务条款");
                                m_nowPhonePlatform = "联通";
                            }
                        }
                        else
                        {
                            // With no agreement URLs, the plain toggle is shown and the linked one
                            // hidden.
                            m_ROneClickToggle = m_OneClickLoginAgreement;
                            m_ROneClickErrorTips = m_OneClickErrorTips;
                            m_OneClickLoginAgreement.transform.parent.gameObject.SetActive(true);
                            m_LoginAgreementWithPhone.transform.parent.gameObject.SetActive(false);
                        }
                        
                        
                    }
                    else
                    {
                        TRACE.TraceLn("===手机信息获取失败，消息为：" + message, null);
                        OnOtherPhoneLogin();
                    }
                });
            }
            else
            {
                SetPassWordLogin();
            }
        }

        private void InitVar()
        {
            // Hides every login sub-panel and unchecks both agreement toggles. Zeroing
            // m_nowLoginPhoneNum makes GetOtherCodeByPhoneLogin send a fresh code instead of
            // reopening the code page.
            m_CodeLoginNode.SetActive(false);
            m_OutlineLogin.SetActive(false);
            m_OtherPhoneLoginNode.SetActive(false);
            m_passWordLogin.SetActive(false);
            m_ROneClickErrorTips.SetActive(false);
            m_OtherPhoneToggle.isOn = false;
            m_ROneClickToggle.isOn = false;
            m_OtherPhoneIF.text = "";

            m_nowLoginPhoneNum = 0;
            m_hasCominOneClice = false;
            SetOneClickLoadState(false);
        }

        private void SetPassWordLogin()
        {
            // Shows the login-type chooser with both the account/password and verification-code
            // entries, plus the agreement row.
            m_LoginTypeNode.SetActive(true);
            m_LoginTopText.gameObject.SetActive(true);
            m_AccountAndPassword.SetActive(true);
            m_VerificationCode.SetActive(true);
            m_LoginAgreementGame.SetActive(true);
        }

        private void RequestIPInfo()
        {
            // Builds ServiceEntry plus the cluster name, followed by mac, radid, rsid, ver and
            // platform query pairs, giving "...&mac=M&radid=R&rsid=S&ver=V&platform=P". The
            // request is sent with the SDK user token.
            PluginPlatform Plugin = PluginPlatform.Instance;
            string radid = Plugin.Plugin().Radid();
            string rsid = Plugin.Plugin().Rsid();
            string mac = Plugin.Plugin().GetMac();
            string ver = ProductConfig.Version;
            string platform = ResUtil.GetCurrentPlatformName();
            string webUrl = WebURL.ServiceEntry + GHelp.GetClusterName() + (string.Format(
                "&mac={0}{1}", mac,
                string.Format("&radid={0}", radid) + string.Format("&rsid={0}", rsid) +
                string.Format("&ver={0}", ver) + string.Format("&platform={0}", platform)));
            TRACE.TraceLn(webUrl, null);
            Singleton<CHttp>.Instance.Request(EMHTTP_METHOD.EHHTTP_METHOD_UNITYWEB, webUrl, this, null,
                GlobalGame.Instance.GameSDK.GetUserInfo().token);
            // For the GET_IP stage, OnDataStream only returns true and OnError only shows the
            // generic tips.
            m_nowLoginStage = EMGameLoginStage.GET_IP;
        }

        public bool OnDataStream(byte[] pData, uint dwLen, float fProgress, string url)
        {
            // Called with the reply of a request sent with this handler. A null buffer is accepted
            // with true; otherwise the UTF-8 text is interpreted according to m_nowLoginStage.
            if (pData == null)
                return true;
            string strMsg = System.Text.Encoding.UTF8.GetString(pData);
            switch (m_nowLoginStage)
            {
                case EMGameLoginStage.EMGLS_SENDSMS:
                {
                    // Only processed while a send is marked in flight.
                    // SetPhoneSubmitLoadState(false) on the next line clears that mark, so any
                    // later reply for the same send takes the else branch and returns false.
                    if (m_isSendMessage)
                    {
                        SetPhoneSubmitLoadState(false);
                        GlobalGame.Instance.TimerManager.RemoveTimer(this, (int)ETimerEvent.SendSmsOutTime);
                        // A result of false shows errorMessage as a tip and returns false; the
                        // phone button has already left its loading state.
                        var msg = JsonUtility.FromJson<LoginSMSDef>(strMsg);
                        if (msg.result)
                        {
                            m_codeToken = msg.messageToken;
                            // The code page slides in from the right edge only the first time. A
                            // resend from an already open code page just refreshes its texts.
                            if (!m_CodeLoginNode.activeSelf)
                            {
                                m_CodeLoginNode.SetActive(true);
                                PropertyTween<float>.Tween<TweenPositionX>(m_CodeLoginNode, Screen.width, 0, 0.1f, 0,
                                    () => { });
                            }

                            m_CodeTopText.text = string.Format("验证码已发送至 {0}", m_merge);
                            // The resend text is tinted while the countdown started by OnPressCode
                            // runs; OnTimer sets another colour when the countdown reaches zero.
                            m_GetCodeText.color = new Color(0.5490196f, 0.5490196f, 0.5490196f, 1);
                            m_OtherCodeIF.text = "";
                            m_OtherCodeIF.ActivateInputField();
                            SetCodeInputingCursor();
                            SetCodeSubmitLoadState(false);
                            m_OtherCodeBtn.interactable = false;
                            //记录发送验证码的手机号
                            long phoneNum = 0;
                            long.TryParse(m_OtherPhoneIF.text, out phoneNum);
                            m_nowLoginPhoneNum = phoneNum;
                        }
                        else
                        {
                            GHelp.addSystemTipsWithIcon(Api.TR(msg.errorMessage),EMFInfoIcon.Icon_False);
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }

                    break;
                }
                case EMGameLoginStage.GET_IP:
                {
                    break;
                }
            }

            return true;
        }

        public void OnResponse(byte[] pContent, uint dwLen, string url)
        {
        }

        public void OnError(uint dwError, string url)
        {
            TRACE.ErrorLn($"{url}出错", null);
            string[] errorMes;
            // Error codes map to tips as follows. 400 asks for a correct number and 500 says
            // sending failed. Any other code of 300 or more shows the segment after the first '~'
            // in the url, so "x~busy" shows "busy", or a generic failure if there is no '~'. Codes
            // below 300 show no tip.
            if (dwError == 400)
            {
                GHelp.addSystemTipsWithIcon(Api.TR("请输入正确的号码"),EMFInfoIcon.Icon_False);
            }
            else if (dwError == 500)
            {
                GHelp.addSystemTipsWithIcon(Api.TR("发送失败!请稍后再试"),EMFInfoIcon.Icon_False);
            }
            else if (dwError >= 300)
            {
                errorMes = url.Split('~');
                if (errorMes.Length > 1)
                {
                    GHelp.addSystemTipsWithIcon(Api.TR(errorMes[1]),EMFInfoIcon.Icon_False);
                }
                else
                {
                    GHelp.addSystemTipsWithIcon(Api.TR("登录失败!"),EMFInfoIcon.Icon_False);
                }
            }


            // A failed request during auto-login also abandons auto-login and brings back the
            // manual panels through CancelAutoLogin.
            if (m_isAutoLoginIng)
            {
                TRACE.TraceLn("===自动登录校验失败", null);
                m_isAutoLoginIng = false;
                CancelAutoLogin();
            }

            // The code-submit spinner is reset on every error, whatever the stage. This matters
            // because OnLoginBySMSWithOtherPhone refuses to run while that spinner is visible.
            SetCodeSubmitLoadState(false);

            switch (m_nowLoginStage)
            {
                // For a failed SMS send, the phone button leaves its loading state (clearing
                // m_isSendMessage) and the 5-second send timeout is removed, so OnTimer does not
                // report a second failure.
                case EMGameLoginStage.EMGLS_SENDSMS:
                {
                    SetPhoneSubmitLoadState(false);
                    GHelp.addSystemTipsWithIcon(Api.TR("验证码发送失败"),EMFInfoIcon.Icon_False);
                    GlobalGame.Instance.TimerManager.RemoveTimer(this, (int)ETimerEvent.SendSmsOutTime);
                    break;
                }
            }
        }

        public void OnLocation(string new_url, string url)
        {
        }

        public EMHTTP_METHOD GetCurrentHttpMethod()
        {
            // Reports the same method that RequestIPInfo and SendCodeMessage pass to CHttp.
            return EMHTTP_METHOD.EHHTTP_METHOD_UNITYWEB;
        }


        public void HideByEnterScene(string userID, string nickName, int heroInfoId)
        {
            // Stores the user id and nickname through GHelp and the hero id in DataProvider;
            // nothing in this method hides the window.
            TRACE.TraceLn("===LoginWindow::userID:" + userID, null);
            GHelp.SetUserInfoByLogin(userID, nickName);
            DataProvider.Instance.HeroInfoId = heroInfoId;
        }

        private void StartAutoLogin()
        {
            // Acts only when m_bAllowAutoLogin is set. A stored AccessToken starts token login; an
            // empty or missing one brings back the manual panels instead.
            if (m_bAllowAutoLogin)
            {
                var token = PlayerPrefs.GetString("AccessToken", "");
                if (!string.IsNullOrEmpty(token))
                {
                    GlobalGame.Instance.LoginModule.StartLoginByAuto(token);
                }
                else
                {
                    CancelAutoLogin();
                }
            }
        }

        private void CancelAutoLogin()
        {
            // Clears both auto-login flags and hides the auto, password, phone and other-phone
            // panels. It then shows the parent of the top text and, when assigned, the login-type
            // chooser.
            m_isAutoLoginIng = false;
            m_bAllowAutoLogin = false;
            m_autoLoginNode.SetActive(false);
            m_passWordLogin.SetActive(false);
            m_phoneLogin.SetActive(false);
            m_OtherPhoneLoginNode.SetActive(false);
            m_LoginTopText.transform.parent.gameObject.SetActive(true);
            if (m_LoginTypeNode != null)
            {
                m_LoginTypeNode.SetActive(true);
            }
        }

        /** 光速登录返回按键 */
        public void OnTouchLoginBack()
        {
            CancelAutoLogin();
        }

        public void OnLoginByPassWord()
        {
            // The checks run in this order and stop at the first failure: a user name of exactly
            // 11 characters, a non-empty password, then the agreement toggle if one is assigned.
            if (m_userIF.text.Length != 11)
            {
                GHelp.addSystemTipsWithIcon(Api.TR("请输入正确的手机号！"),EMFInfoIcon.Icon_False);
            }
            else if (m_passwordIF.text.Equals(""))
            {
                GHelp.addSystemTipsWithIcon(Api.TR("请输入密码！"),EMFInfoIcon.Icon_False);
            }
            else if (m_AffirmAgreementToggle != null && m_AffirmAgreementToggle.isOn == false)
            {
                GHelp.addSystemTipsWithIcon(Api.TR("请先确认登录协议以后在登录！"),EMFInfoIcon.Icon_False);
            }
            else
            {
                // Relogin is fired before the login request. The LoginOutTime timer is removed and
                // re-added, so repeated taps restart a single 10000 ms timeout instead of stacking
                // timeouts.
                GlobalGame.Instance.EventEngine.FireExecute((ushort)EGUIEvent.Relogin, (byte)EM_GLOBAL_EVENT_SRC_TYPE.EGEST_SYSTEM, 0, null);
                GlobalGame.Instance.LoginModule.StartLoginByPassWord(m_userIF.text, m_passwordIF.text); //登录请求
                GlobalGame.Instance.TimerManager.RemoveTimer(this, (int)ETimerEvent.LoginOutTime);
                GlobalGame.Instance.TimerManager.AddTimer(this, (int)ETimerEvent.LoginOutTime, m_maxLoadTime * 1000, 1,
                    "login");
            }
        }


        public void OnLoginBySMS()
        {
            // Requires an 11-character number, a 6-character code and a token from an earlier
            // successful send, plus the agreement when its toggle exists.
            if (m_phoneIF.text.Length != 11)
            {
                GHelp.addSystemTipsWithIcon(Api.TR("请输入正确的手机号！"),EMFInfoIcon.Icon_False);
            }
            else if (m_codeIF.text.Length != 6)
            {
                GHelp.addSystemTipsWithIcon(Api.TR("请输入正确的验证码！"),EMFInfoIcon.Icon_False);
            }
            else if (m_codeToken == null)
            {
                GHelp.addSystemTipsWithIcon(Api.TR("验证码获取失败！"),EMFInfoIcon.Icon_False);
            }
            else if (m_AffirmAgreementToggle != null && m_AffirmAgreementToggle.isOn == false)
            {
                GHelp.addSystemTipsWithIcon(Api.TR("请先确认登录协议以后在登录！"),EMFInfoIcon.Icon_False);
            }
            else
            {
                GlobalGame.Instance.EventEngine.FireExecute((ushort)EGUIEvent.Relogin, (byte)EM_GLOBAL_EVENT_SRC_TYPE.EGEST_SYSTEM, 0, null);
                long phoneNum = long.Parse(m_phoneIF.text);
                // int.Parse drops leading zeros, so a code typed as "012345" is passed as 12345.
                int code = int.Parse(m_codeIF.text);
                GlobalGame.Instance.LoginModule.StartLoginBySMS(phoneNum, m_codeToken, code);
                GlobalGame.Instance.TimerManager.RemoveTimer(this, (int)ETimerEvent.LoginOutTime);
                GlobalGame.Instance.TimerManager.AddTimer(this, (int)ETimerEvent.LoginOutTime, m_maxLoadTime * 1000, 1,
                    "login");
            }
        }

        private void OnPressCode()
        {
            // Starts the countdown at m_waitCodeMaxCount and shows it at once. Any running
            // WaitCode timer is replaced by a new 1000 ms one, so two countdowns never overlap.
            m_waitCode = m_waitCodeMaxCount;
            UpdateCodeDesc();
            GlobalGame.Instance.TimerManager.RemoveTimer(this, (int)ETimerEvent.WaitCode);
            GlobalGame.Instance.TimerManager.AddTimer(this, (int)ETimerEvent.WaitCode, 1000, "LoginWaitCode");
        }

        public void OnCancelAutoLogin()
        {
            // Differs from CancelAutoLogin in three ways: it leaves m_isAutoLoginIng and the
            // other-phone panel alone, and it hides the agreement row instead of showing the top
            // text.
            m_bAllowAutoLogin = false;
            m_autoLoginNode.SetActive(false);
            m_passWordLogin.SetActive(false);
            m_phoneLogin.SetActive(false);
            if (m_LoginTypeNode != null)
            {
                m_LoginTypeNode.SetActive(true);
            }

            if (m_LoginAgreementGame != null)
            {
                m_LoginAgreementGame.SetActive(false);
            }
        }

        private void UpdateCodeDesc()
        {
            // With m_waitCode at 60, the two labels read "60s后" and "重新获取(60)", each passed
            // through Api.TR.
            m_getCodeDesc.text = Api.TR(string.Format("{0}{1}", m_waitCode, "s后"));
            m_GetCodeText.text = Api.TR($"重新获取({m_waitCode})");
        }

        public void OnTimer(TimerInfo ti)
        {
            if (ti.timerId == (int)ETimerEvent.WaitCode)
            {
                // Each WaitCode tick subtracts one. Starting from 60, the 60th tick re-enables
                // both code buttons, restores the labels, removes the timer and recomputes the
                // next-button state from the current phone input.
                m_waitCode--;
                if (m_waitCode <= 0)
                {
                    m_codeBtn.interactable = true;
                    m_OtherCodeBtn.interactable = true;
                    m_getCodeDesc.text = Api.TR("获取验证码");
                    m_GetCodeText.color = new Color(0.1490196f, 0.1490196f, 0.1490196f, 1);
                    m_GetCodeText.text = Api.TR("重新获取");
                    GlobalGame.Instance.TimerManager.RemoveTimer(this, (int)ETimerEvent.WaitCode);
                    OnInputOtherPhoneChangeValue();
                }
                else
                {
                    UpdateCodeDesc();
                }
            }

            if (ti.timerId == (int)ETimerEvent.LoginOutTime)
            {
                // The login timeout only hides the wait indicator; this handler does nothing to
                // the login request itself.
                GlobalGame.Instance.TimerManager.RemoveTimer(this, (int)ETimerEvent.LoginOutTime);
                GHelp.HideWait();
            }

            if (ti.timerId == (int)ETimerEvent.LoginOneClickState)
            {
                // When this timer fires, the one-click button leaves its loading state and the
                // back and other-phone buttons become usable again.
                GlobalGame.Instance.TimerManager.RemoveTimer(this, (int)ETimerEvent.LoginOneClickState);
                SetOneClickLoadState(false);
            }

            if (ti.timerId == (int)ETimerEvent.OpenMouthOnTouchBack)
            {
                // This is the 10000 ms guard started by SetOneClickLoadState(true), which releases
                // the one-click loading state.
                GlobalGame.Instance.TimerManager.RemoveTimer(this, (int)ETimerEvent.OpenMouthOnTouchBack);
                SetOneClickLoadState(false);
            }

            if (ti.timerId == (int)ETimerEvent.SendSmsOutTime)
            {
                // Fires 5000 ms after a send unless OnDataStream or OnError removed it first.
                SetPhoneSubmitLoadState(false);
                GHelp.addSystemTipsWithIcon(Api.TR("发送超时"),EMFInfoIcon.Icon_False);
                GlobalGame.Instance.TimerManager.RemoveTimer(this, (int)ETimerEvent.SendSmsOutTime);
            }
        }

        public void OnPwdInputChanged(string strPwd)
        {
            // First refreshes the password login button. It then strips runs of characters in
            // U+4E00–U+9FA5 from m_codeIF (not from the password field), and writes the text back
            // only when something was actually removed.
            OnInputChangeValue();
            var newValue = System.Text.RegularExpressions.Regex.Replace(m_codeIF.text, "[\\u4e00-\\u9fa5]+", "");
            if (m_codeIF.text != newValue)
                m_codeIF.text = newValue;
        }

        public void OnShowOrHidePassWord()
        {
            // Toggles between masked and plain input and swaps which eye icon is visible, then
            // calls MyUpdateLabel on the field once the type has changed.
            if (m_passwordIF.inputType == InputField.InputType.Password)
            {
                m_passwordIF.inputType = InputField.InputType.Standard;
                m_OpenEyeNode.SetActive(true);
                m_CloseEyeNode.SetActive(false);
            }
            else
            {
                m_passwordIF.inputType = InputField.InputType.Password;
                m_OpenEyeNode.SetActive(false);
                m_CloseEyeNode.SetActive(true);
            }

            m_passwordIF.MyUpdateLabel();
        }

        public void OnCloseAccount()
        {
            // For password login the user field is cleared; for any other type the SMS phone field
            // is cleared. The other-phone field is cleared in every case.
            if (m_loginType == EMGameLoginType.PASSWORD_LOGIN)
            {
                m_userIF.text = "";
            }
            else
            {
                m_phoneIF.text = "";
            }

            m_OtherPhoneIF.text = "";
        }

        public void OnCheckAccountPassword()
        {
            // Records password login as the type, shows only the password panel and hides the type
            // chooser, then recomputes the login button from the refilled fields.
            ChangeLoginType(EMGameLoginType.PASSWORD_LOGIN);
            m_autoLoginNode.SetActive(false);
            m_passWordLogin.SetActive(true);
            m_phoneLogin.SetActive(false);
            if (m_LoginTypeNode != null)
            {
                m_LoginTypeNode.SetActive(false);
            }

            OnInputChangeValue();
        }

        public void OnInputChangeValue()
        {
            // The enabled login button appears as soon as both user and password are non-empty;
            // the exact length is checked later in OnLoginByPassWord.
            if (!string.IsNullOrEmpty(m_userIF.text) && !string.IsNullOrEmpty(m_passwordIF.text))
            {
                m_NoLoginButton.SetActive(false);
                m_CanLOginButton.SetActive(true);
            }
            else
            {
                m_NoLoginButton.SetActive(true);
                m_CanLOginButton.SetActive(false);
            }
        }

        public void OnLookUserAgreement()
        {
        }

        public void OnLookPrivacyAgreement()
        {
        }


        public void OnCheckVerificationCode()
        {
            // Opens the other-phone page and slides it from x = Screen.width to 0 over 0.1 s.
            OnOtherPhoneLogin();
            PropertyTween<float>.Tween<TweenPositionX>(m_OtherPhoneLoginNode, Screen.width, 0, 0.1f, 0, () => { });
        }

        public void OnInputCodeChangeValue()
        {
            // The SMS login button is enabled only with an 11-character number, a 6-character code
            // and a received token, mirroring the checks in OnLoginBySMS.
            if (!string.IsNullOrEmpty(m_phoneIF.text) && !string.IsNullOrEmpty(m_codeIF.text) && m_codeToken != null &&
                m_phoneIF.text.Length == 11 && m_codeIF.text.Length == 6)
            {
                m_NoLoginButtonBySMS.SetActive(false);
                m_CanLOginButtonBySMS.SetActive(true);
            }
            else
            {
                m_NoLoginButtonBySMS.SetActive(true);
                m_CanLOginButtonBySMS.SetActive(false);
            }
        }

        private void SendCodeMessage()
        {
            // Uses the SMS-page number when it is non-empty, otherwise the other-phone field, and
            // sends it as the PhoneNumber query parameter.
            string phoneInfo = "";
            if (!string.IsNullOrEmpty(m_phoneIF.text))
            {
                phoneInfo = m_phoneIF.text;
            }
            else if (!string.IsNullOrEmpty(m_OtherPhoneIF.text))
            {
                phoneInfo = m_OtherPhoneIF.text;
            }

            Singleton<CHttp>.Instance.Request(EMHTTP_METHOD.EHHTTP_METHOD_UNITYWEB,
                WebURL.LoginBySMS + "?PhoneNumber=" + phoneInfo, this);
            m_nowLoginStage = EMGameLoginStage.EMGLS_SENDSMS;
            // Masking needs at least 11 characters, because Substring(7, 4) takes characters 7 to
            // 10; "12345678901" becomes "123****8901". GetOtherCodeByPhoneLogin and GetOtherCode
            // check m_OtherPhoneIF for 11 characters before calling here.
            string frontNum = phoneInfo.Substring(0, 3);
            string backNum = phoneInfo.Substring(7, 4);
            m_merge = string.Format("{0}****{1}", frontNum, backNum);
            // Marks a send as in flight; OnDataStream processes an SMS reply only while this is
            // true.
            m_isSendMessage = true;
            TRACE.TraceLn("===验证码已成功发送：" + phoneInfo, null);
        }

        private void ChangeLoginType(EMGameLoginType LoginType)
        {
            // Whenever a user name was stored, the account and password are refilled from the last
            // saved values, whatever type is requested. NONE leaves m_loginType unchanged.
            string temp = PlayerPrefs.GetString("LastUserName", "");
            if (!temp.Equals(""))
            {
                m_userIF.text = temp;
                m_passwordIF.text = PlayerPrefs.GetString("LastPassWord", "");
            }

            if (LoginType != EMGameLoginType.NONE)
            {
                m_loginType = LoginType;
            }
        }


        /** 开始一键登录 */
        public void OnOneClickLogin()
        {
            // Without the agreement checked, the tips are shown and a 2-second Invoke hides them.
            // CancelInvoke runs first, so each tap restarts the 2 seconds instead of an earlier
            // Invoke hiding the tips early.
            if (m_ROneClickToggle != null && m_ROneClickToggle.isOn == false)
            {
                m_ROneClickErrorTips.SetActive(true);
                CancelInvoke("CloseOneClickErrorTips");
                Invoke("CloseOneClickErrorTips", 2);
            }
            else
            {
                SetOneClickLoadState(true);
                OpenClickLogin();
            }
        }

        private void OpenClickLogin()
        {
            // A 10-second Invoke reports failure unless the plugin callback arrives first and
            // cancels it. The callback string is '&'-separated: "1&<json>" passes the json to
            // StartLoginByOneClick, and anything else just leaves the loading state without a tip.
            CancelInvoke("CloseOneClickState");
            Invoke("CloseOneClickState", 10);
            PluginPlatform.Instance.Plugin().AuthLogin(delegate(string s)
            {
                var array = s.Split('&');
                CancelInvoke("CloseOneClickState");
                if (array != null && array.Length > 1 && array[0].Equals("1"))
                {
                    string json = array[1];
                    GlobalGame.Instance.LoginModule.StartLoginByOneClick(json);
                }
                else
                {
                    SetOneClickLoadState(false);
                }
            });
        }

        private void CloseOneClickState()
        {
            // Invoke target for the 10-second one-click timeout: it releases the button and shows
            // a failure tip.
            SetOneClickLoadState(false);
            GHelp.addSystemTipsWithIcon(Api.NTR("登陆失败，请稍后再试"),EMFInfoIcon.Icon_False);
        }

        //返回按钮
        public void OnTouchBack()
        {
            Close(false);
        }

        public void OnOtherLoginBack()
        {
            // If the one-click page was not shown in this session, back hides the window.
            // Otherwise the other-phone page slides out to the right and is deactivated when its
            // tween ends.
            if (!m_hasCominOneClice)
            {
                //返回头部提示界面
                Close(false);
            }
            else
            {
                //放侧滑动画
                PropertyTween<float>.Tween<TweenPositionX>(m_OtherPhoneLoginNode, 0, Screen.width, 0.1f, 0,
                    () => { m_OtherPhoneLoginNode.SetActive(false); });
            }
        }

        //其他号码登录
        public void OnOtherPhoneLogin()
        {
            // Resets the phone button (which clears m_isSendMessage) and records OTHER_PHONE_LOGIN
            // as the type. It then shows the page, hides the top text's parent and the agreement
            // row, and recomputes the next button.
            SetPhoneSubmitLoadState(false);
            ChangeLoginType(EMGameLoginType.OTHER_PHONE_LOGIN);
            m_OtherPhoneLoginNode.SetActive(true);
            m_LoginTopText.transform.parent.gameObject.SetActive(false);
            OnInputOtherPhoneChangeValue();


            if (m_LoginAgreementGame != null)
            {
                m_LoginAgreementGame.SetActive(false);
            }
        }

        public void OnInputOtherPhoneChangeValue()
        {
            // The next button is enabled only at exactly 11 characters, with its tint switched
            // between an active and an inactive colour. The clear button shows for any non-empty
            // input.
            if (m_OtherPhoneIF.text.Length == 11)
            {
                m_OtherPhoneBtn.interactable = true;
                m_OtherPhoneBtn.GetComponent<Image>().color = new Color(1, 0.5019608f, 0.04705882f, 1);
                m_OtherPhoneBtn.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 1);
            }
            else
            {
                m_OtherPhoneBtn.interactable = false;
                m_OtherPhoneBtn.GetComponent<Image>().color = new Color(0.9333333f, 0.9333333f, 0.9333333f);
                m_OtherPhoneBtn.transform.GetChild(0).GetComponent<Image>().color =
                    new Color(0.8980392f, 0.8980392f, 0.8980392f, 1);
            }

            if (m_OtherPhoneIF.text.Length > 0) // 显示清除按钮
            {
                m_CleanPhoneNum.SetActive(true);
            }
            else
            {
                m_CleanPhoneNum.SetActive(false);
            }
        }


        public void OnInputOtherCodeChangeValue()
        {
            // When the code reaches 6 characters and a token exists, submit is enabled and the
            // code is submitted at once, without a tap. Every change also redraws the code boxes.
            if (m_OtherCodeIF.text.Length == 6 && m_codeToken != null)
            {
                m_OtherSubmit.interactable = true;
                m_OtherSubmit.GetComponent<Image>().color = new Color(1, 0.5019608f, 0.04705882f, 1);
                m_OtherSubmit.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 1);
                OnLoginBySMSWithOtherPhone();
            }
            else
            {
                m_OtherSubmit.interactable = false;
                m_OtherSubmit.GetComponent<Image>().color = new Color(0.9333333f, 0.9333333f, 0.9333333f);
                m_OtherSubmit.transform.GetChild(0).GetComponent<Image>().color =
                    new Color(0.8980392f, 0.8980392f, 0.8980392f, 1);
            }

            SetCodeInInput();
        }

        private void SetCodeInInput()
        {
            // Expects m_InputCodeNode to have six children, each with a Text as its first child.
            // Box i gets the filled sprite when i is no greater than the typed length: with "12"
            // typed, boxes 0–2 are filled and show "1", "2" and "", and box 2 marks where the next
            // digit goes.
            for (int i = 0; i < 6; ++i)
            {
                Sprite sprite = m_SignNot;
                var item = m_InputCodeNode.transform.GetChild(i);
                var temp = item.GetChild(0).GetComponent<Text>();

                if (i < m_OtherCodeIF.text.Length + 1)
                {
                    sprite = m_SignFill;
                }

                if (i < m_OtherCodeIF.text.Length)
                {
                    temp.text = m_OtherCodeIF.text[i].ToString();
                }
                else
                {
                    temp.text = "";
                }

                item.GetComponent<Image>().sprite = sprite;
            }

            SetCodeInputingCursor();
        }

        private void SetCodeInputingCursor()
        {
            // The cursor is parked at x 9999 when the field is unfocused or all six characters are
            // typed; otherwise it sits over box nowIndex.
            int nowIndex = m_OtherCodeIF.text.Length;
            float posX = 9999;
            if (nowIndex < 6 && m_OtherCodeIF.isFocused)
            {
                posX = m_InputCodeNode.transform.GetChild(nowIndex).localPosition.x;
            }

            m_Cursor.transform.SetPosition(new Vector3(posX, m_Cursor.transform.localPosition.y,
                m_Cursor.transform.localPosition.z));
            // Each 0.5 s fade from opaque to transparent ends by calling this method again, which
            // repositions the cursor and restarts the fade. The result is a continuous blink that
            // follows typing.
            PropertyTween<float>.Tween<TweenImageAlpha>(m_Cursor, 1, 0, 0.5f, 0,
                () => { SetCodeInputingCursor(); });
        }

        public void GetOtherCodeByPhoneLogin()
        {
            // The agreement is checked first and its tip auto-hides after 2 s, using the same
            // Invoke pattern as OnOneClickLogin. The 11-character number check comes second.
            if (m_OtherPhoneToggle != null && m_OtherPhoneToggle.isOn == false)
            {
                m_OtherPhoneErrorTips.SetActive(true);
                CancelInvoke("ClosePhoneErrorTips");
                Invoke("ClosePhoneErrorTips", 2);
            }
            else if (m_OtherPhoneIF.text.Length != 11)
            {
                GHelp.addSystemTipsWithIcon(Api.TR("请输入正确的手机号！"),EMFInfoIcon.Icon_False);
            }
            else
            {
                // While a send is in flight and the code page is hidden, further taps are ignored,
                // so the same request is not sent twice.
                if (m_isSendMessage)
                {
                    if (true != m_CodeLoginNode.activeSelf)
                        return;
                }

                //获取输入号码的值
                long tempPhoneIndex = 9999;
                // TryParse stores 0 on failure, replacing the 9999 start value.
                long.TryParse(m_OtherPhoneIF.text, out tempPhoneIndex);
                // While the countdown is still running, the number is unchanged and the code page
                // is hidden, the page is reopened without a new send. For example, after sending
                // to 12345678901, going back and tapping again 20 s later reuses the pending code.
                if (m_waitCode > 0 && m_nowLoginPhoneNum == tempPhoneIndex && false == m_CodeLoginNode.activeSelf)
                {
                    //如果验证码发送成功
                    m_CodeLoginNode.SetActive(true);
                    PropertyTween<float>.Tween<TweenPositionX>(m_CodeLoginNode, Screen.width, 0, 0.1f, 0,
                        () => { });

                    m_OtherCodeIF.text = "";
                    m_OtherCodeIF.ActivateInputField();
                }
                else
                {
                    // Otherwise the button shows loading, a 5000 ms send timeout is armed, the
                    // countdown starts and the request goes out.
                    SetPhoneSubmitLoadState(true);
                    GlobalGame.Instance.TimerManager.AddTimer(this, (int)ETimerEvent.SendSmsOutTime, 5000, 1,
                        "发送验证码");
                    OnPressCode();
                    SendCodeMessage();
                }
            }
        }

        public void OnPhoneToggleChange(bool isOn)
        {
            // Any change of the toggle hides a visible agreement tip; the isOn value is not read.
            if (m_OtherPhoneErrorTips.activeSelf)
            {
                m_OtherPhoneErrorTips.SetActive(false);
            }
        }

        public void OnOneClickToggleChange(bool isOn)
        {
            if (m_ROneClickErrorTips.activeSelf)
            {
                m_ROneClickErrorTips.SetActive(false);
            }
        }

        private void ClosePhoneErrorTips()
        {
            // Invoke target, run 2 s after GetOtherCodeByPhoneLogin shows the tip.
            if (m_OtherPhoneErrorTips != null && m_OtherPhoneErrorTips.activeSelf)
            {
                m_OtherPhoneErrorTips.SetActive(false);
            }
        }

        private void CloseOneClickErrorTips()
        {
            // Invoke target, run 2 s after OnOneClickLogin shows the tip; it goes through
            // m_ROneClickErrorTips, so it hides whichever tip is current.
            if (m_ROneClickErrorTips != null && m_ROneClickErrorTips.activeSelf)
            {
                m_ROneClickErrorTips.SetActive(false);
            }
        }

        public void BackOtherPhoneLogin()
        {
            // Reactivates the phone page, resets its button, then slides the code page out to the
            // right and deactivates it when the tween ends.
            m_OtherPhoneLoginNode.SetActive(true);
            SetPhoneSubmitLoadState(false);
            //退出侧滑
            PropertyTween<float>.Tween<TweenPositionX>(m_CodeLoginNode, 0, Screen.width, 0.1f, 0,
                () => { m_CodeLoginNode.SetActive(false); });
        }


        private bool GetCode()
        {
            bool success = false;

            SendCodeMessage();
            success = true;
            return success;
        }

        public void GetOtherCode()
        {
            // Resend from the code page. It is allowed only once the countdown has re-enabled
            // m_OtherCodeBtn and the number still has 11 characters; the wrong-number tip is shown
            // when either condition fails.
            if (m_OtherCodeBtn.interactable && m_OtherPhoneIF.text.Length == 11)
            {
                m_GetCodeText.color = new Color(0.5490196f, 0.5490196f, 0.5490196f, 1);
                m_OtherCodeBtn.interactable = false;
                OnPressCode();
                SendCodeMessage();
                GlobalGame.Instance.TimerManager.AddTimer(this, (int)ETimerEvent.SendSmsOutTime, 5000, 1,
                    "发送验证码ByOther");
            }
            else
            {
                GHelp.addSystemTipsWithIcon(Api.TR("请输入正确的手机号！"),EMFInfoIcon.Icon_False);
            }
        }

        public void OnLoginBySMSWithOtherPhone()
        {
            // Child 1 of the submit button is the loading indicator shown by
            // SetCodeSubmitLoadState(true). While it is visible this returns early, so the
            // automatic submit from OnInputOtherCodeChangeValue cannot fire twice. OnError,
            // LoginFail and a successful SMS reply clear it.
            if (m_OtherSubmit.transform.GetChild(1).gameObject.activeSelf)
            {
                return;
            }

            if (m_OtherCodeIF.text.Length != 6)
            {
                GHelp.addSystemTipsWithIcon(Api.TR("请输入正确的验证码！"),EMFInfoIcon.Icon_False);
            }
            else if (m_codeToken == null)
            {
                GHelp.addSystemTipsWithIcon(Api.TR("验证码获取失败！"),EMFInfoIcon.Icon_False);
            }
            else
            {
                GlobalGame.Instance.EventEngine.FireExecute((ushort)EGUIEvent.Relogin, (byte)EM_GLOBAL_EVENT_SRC_TYPE.EGEST_SYSTEM, 0, null);
                long phoneNum = long.Parse(m_OtherPhoneIF.text);
                int code = int.Parse(m_OtherCodeIF.text);
                GlobalGame.Instance.LoginModule.StartLoginBySMS(phoneNum, m_codeToken, code);
                // Switches the submit button to loading after the request starts; unlike
                // OnLoginBySMS, no LoginOutTime timer is armed here.
                SetCodeSubmitLoadState(true);
            }
        }

        private void SetPhoneSubmitLoadState(bool isLoad)
        {
            // Also writes m_isSendMessage, so showing loading marks a send in flight and hiding it
            // ends one. Child 0 is the button text and child 1 the loading indicator.
            m_isSendMessage = isLoad;
            var textGo = m_OtherPhoneBtn.transform.GetChild(0).gameObject;
            var loadGo = m_OtherPhoneBtn.transform.GetChild(1).gameObject;
            if (isLoad)
            {
                textGo.SetActive(false);
                loadGo.SetActive(true);
            }
            else
            {
                textGo.SetActive(true);
                loadGo.SetActive(false);
            }
        }

        private void SetCodeSubmitLoadState(bool isLoad)
        {
            // Same child layout as the phone button, but no flags are touched.
            var textGo = m_OtherSubmit.transform.GetChild(0).gameObject;
            var loadGo = m_OtherSubmit.transform.GetChild(1).gameObject;
            if (isLoad)
            {
                textGo.SetActive(false);
                loadGo.SetActive(true);
            }
            else
            {
                textGo.SetActive(true);
                loadGo.SetActive(false);
            }
        }

        private void SetOneClickLoadState(bool isLoad)
        {
            var textGo = m_OneClickLoginBtn.transform.GetChild(0).gameObject;
            var loadGo = m_OneClickLoginBtn.transform.GetChild(1).gameObject;
            if (isLoad)
            {
                textGo.SetActive(false);
                loadGo.SetActive(true);
            }
            else
            {
                textGo.SetActive(true);
                loadGo.SetActive(false);
            }

            // The back and other-phone buttons are blocked while one-click login is loading.
            m_MainBackBtn.interactable = !isLoad;
            m_OneClickOtherPhone.interactable = !isLoad;

            // Each start of loading restarts a 10000 ms OpenMouthOnTouchBack timer that forces the
            // loading state off; ending the load does not remove that timer.
            if (isLoad) //如果一键登录 开启防止闪烁计时器
            {
                GlobalGame.Instance.TimerManager.RemoveTimer(this, (int)ETimerEvent.OpenMouthOnTouchBack);
                GlobalGame.Instance.TimerManager.AddTimer(this, (int)ETimerEvent.OpenMouthOnTouchBack, 10000, 1, "OpenBackAble");
            }
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            // Dispatches the events subscribed in Awake; RegisterSucceed is received but does
            // nothing.
            switch (wEventID)
            {
                case (ushort)EGameEvent.RegisterSucceed:
                    {
                        break;
                    }
                case (ushort)EGUIEvent.Login:
                    {
                        // Once the login manager reports LoginFinish, further Login events are
                        // ignored, so the prefs and the info request are not repeated.
                        if (GlobalGame.Instance.LoginManager.GetNowLoginState() == LoginState.LoginFinish)
                        {
                            break;
                        }

                        // Saves the login type and, depending on it, the fields that
                        // ChangeLoginType reads back on the next Start. SMS and other-phone logins
                        // store the phone number as LastUserName.
                        PlayerPrefs.SetString("LoginType", m_loginType.ToString());
                        if (m_loginType == EMGameLoginType.PASSWORD_LOGIN)
                        {
                            PlayerPrefs.SetString("LastUserName", m_userIF.text);
                            PlayerPrefs.SetString("LastPassWord", m_passwordIF.text);
                        }
                        else if (m_loginType == EMGameLoginType.SMS_LOGIN)
                        {
                            PlayerPrefs.SetString("LastUserName", m_phoneIF.text);
                            PlayerPrefs.SetString("LastCodeToken", m_codeToken);
                        }
                        else if (m_loginType == EMGameLoginType.OTHER_PHONE_LOGIN)
                        {
                            PlayerPrefs.SetString("LastUserName", m_OtherPhoneIF.text);
                            PlayerPrefs.SetString("LastCodeToken", m_codeToken);
                        }

                        PlayerPrefs.SetInt("LastLoginState", (int)SDK.UserState.EUS_SELECT);
                        PlayerPrefs.Save();
                        TRACE.TraceLn("===获取信息登录", null);
                        // Requests service info, which sets the GET_IP stage, and then stops the
                        // resend countdown.
                        RequestIPInfo();
                        GlobalGame.Instance.TimerManager.RemoveTimer(this, (int)ETimerEvent.WaitCode);
                        break;
                    }

                case (ushort)EGameEvent.GetCityInfo:
                    {
                        // EnterScene has an empty body, so this event causes no visible change.
                        EnterScene();
                        break;
                    }
                case (ushort)EGUIEvent.OpenMain:
                    {
                        // OpenMain and DelayLoginSucceed both only hide the window, without
                        // destroying it.
                        this.Close(false);
                        break;
                    }
                case (ushort)EGameEvent.DelayLoginSucceed:
                    {
                        this.Close(false);
                        break;
                    }
                case (ushort)EGameEvent.LoginFail:
                    {
                        // A failed login releases the code-submit and one-click loading states, so
                        // the user can retry.
                        SetCodeSubmitLoadState(false);
                        SetOneClickLoadState(false);
                        break;
                    }
                default:
                    break;
            }
        }

        public void EnterScene()
        {
        }

        private void Close(bool isDestroy)
        {
            // Hides through UIWindow.Hide; every caller in this window passes false.
            this.Hide(isDestroy);
        }

        public void OnDestroy()
        {
            // Removes exactly the six subscriptions made in Awake, using the same event ids and
            // source types.
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort) EGameEvent.RegisterSucceed,
                (byte)EM_GLOBAL_EVENT_SRC_TYPE.EGEST_SYSTEM, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort) EGUIEvent.Login,
                (byte)EM_GLOBAL_EVENT_SRC_TYPE.EGEST_SYSTEM, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort) EGUIEvent.OpenMain,
                (byte)EM_GLOBAL_EVENT_SRC_TYPE.EGEST_SYSTEM, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort) EGameEvent.GetCityInfo,
                (byte)EM_GLOBAL_EVENT_SRC_TYPE.EGEST_GAME, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort) EGameEvent.DelayLoginSucceed,
                (byte)EM_GLOBAL_EVENT_SRC_TYPE.EGEST_GAME, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort) EGameEvent.LoginFail,
                (byte)EM_GLOBAL_EVENT_SRC_TYPE.EGEST_SYSTEM, 0);
        }
    }
}
