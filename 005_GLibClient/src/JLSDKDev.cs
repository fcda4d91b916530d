/*
 * Development login backend that talks to a token endpoint over HTTP. Password, SMS and one-click
 * logins post a form to GHelp.GetLoginUrl() with this object as the response handler and return
 * true at once. The answer comes back through OnDataStream or OnError, which set m_result and fill
 * the user info. Auto login skips the network and decodes a saved access token locally. A
 * successful response stores the access and refresh tokens in PlayerPrefs, where GameSDK.Login
 * reads the access token for the next auto login.
 */
using GLib.Common;
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace GLib.Client
{
    public class JLSDKDev : JLBase, HTTP_Response_Handler
    {
        public override EMGameSDKType GetSDKType()
        {
            return EMGameSDKType.JL_DEV;
        }

        /// <summary>
        /// Read from the login module on every call, so GameSDK.Login follows whatever type that
        /// module holds at the moment.
        /// </summary>
        public override EMGameLoginType GetLoginType()
        {
            return GlobalGame.Instance.LoginModule.LoginType;
        }

        public override bool Exit()
        {
            return false;
        }
        public override EMGameSDKResult GetResult()
        {
            return m_result;
        }

        /// <summary>
        /// Field names must match the JSON keys of the token response exactly, because JsonUtility
        /// binds by name. OnDataStream treats a null or empty error as success.
        /// </summary>
        [Serializable]
        class LoginRequsetNode
        {
            public string access_token;
            public int expires_in;
            public string token_type;
            public string refresh_token;
            public string scope;
            public string error;
            public string error_description;
        }

        /// <summary>
        /// Claims read from the decoded access-token payload; only sub and phone_number are used.
        /// The names must match the claim keys for JsonUtility to fill them.
        /// </summary>
        [Serializable]
        class accesstokenData
        {
            public int nbf;
            public int exp;
            public string iss;
            public string client_id;
            public string sub;
            public int auth_time;
            public string idp;
            public int iat;
            public string[] scope;
            public string[] amr;
            public string phone_number;
        }
        public void SetOrderResult(int nResult, int productId, long nOrderID)
        {

        }

        public override void FixedUpdate()
        {
            base.FixedUpdate();
        }

        public override void Init()
        {
            TRACE.WarningLn("CBCSDKDev::当前是<开发版>登录模式, 该模式是内网开发测试使用.只支持登录");
            base.Init();
        }
        /// <summary>
        /// Sends a password grant with the login module's user name and password, using a WWWForm
        /// taken from the spawn pool. The request is not awaited: returning true only means it was
        /// issued.
        /// </summary>
        public override bool LoginByPassWord()
        {
            WWWForm post = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<WWWForm>();
            post.AddField("grant_type", "password");
            post.AddField("client_id", "open.admin");
            post.AddField("username", GlobalGame.Instance.LoginModule.UserName);
            post.AddField("password", GlobalGame.Instance.LoginModule.Password);

            Singleton<CHttp>.Instance.Request(EMHTTP_METHOD.EHHTTP_METHOD_UNITYWEB_POST, GHelp.GetLoginUrl(), this, post, "");
            return true;
        }

        /// <summary>
        /// SMS grant carrying the phone number, the code token and the code held by the login
        /// module.
        /// </summary>
        public override bool LoginBySMS()
        {
            WWWForm post = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<WWWForm>();
            post.AddField("grant_type", "sms_code");
            post.AddField("client_id", "open.admin");
            post.AddField("phoneNumber", GlobalGame.Instance.LoginModule.PhoneNumber.ToString());
            post.AddField("sms_code_token", GlobalGame.Instance.LoginModule.SMSCodeToken);
            post.AddField("sms_code", GlobalGame.Instance.LoginModule.SMSCode);
            Singleton<CHttp>.Instance.Request(EMHTTP_METHOD.EHHTTP_METHOD_UNITYWEB_POST, GHelp.GetLoginUrl(), this, post, "");
            return true;
        }

        /// <summary>
        /// Signs in from the stored token without a request. The payload's sub claim becomes both
        /// the user ID and the access_token field, phone_number becomes the phone number, and the
        /// result turns Succee. A malformed token makes Decode or FromJson throw before the result
        /// changes.
        /// </summary>
        public override bool LoginByAuto(string accessToken)
        {
            var data = JWT.JsonWebToken.Decode(accessToken, "<jwt-secret>", false);
            accesstokenData tt = UnityEngine.JsonUtility.FromJson<accesstokenData>(data);
            SetUserInfo(accessToken, tt.sub);
            SetUserID(tt.sub);
            SetPhoneNumber(tt.phone_number);
            m_result = EMGameSDKResult.Succee;
            return true;
        }

        /// <summary>
        /// One-click grant using the token GameSDK.Login read from PlayerPrefs.
        /// </summary>
        public override bool LoginByOneClick(string token)
        {
            WWWForm post = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<WWWForm>();
            post.AddField("grant_type", "auto_login");
            post.AddField("client_id", "open.admin");
            post.AddField("auto_login_token", token);
            Singleton<CHttp>.Instance.Request(EMHTTP_METHOD.EHHTTP_METHOD_UNITYWEB_POST, GHelp.GetLoginUrl(), this, post, "");
            return true;
        }

        public override bool Logout()
        {
            return false;
        }
        public override void SwitchLogin()
        {

        }
        public override bool ShowAccountCenter()
        {
            return false;
        }
        /// <summary>
        /// True only after a login has set Succee and no later error or GameSDK event has reset it.
        /// </summary>
        public override bool ReqVerify()
        {
            return m_result == EMGameSDKResult.Succee;
        }
        /// <summary>
        /// Only logs the payload size; parsing happens in OnDataStream.
        /// </summary>
        public void OnResponse(byte[] pContent, uint dwLen, string url)
        {
            if (pContent == null)
                return;
            Debug.LogError("JLSDKDev::OnResponse " + pContent.Length + " bytes");

        }

        /// <summary>
        /// Every error hides the wait indicator, sets GameSDK_SIGN_ERROR and fires the
        /// hide-access-tip event. Code 0 shows a network-error tip. Codes of 300 or above show the
        /// segment after the first '~' in url, so "login~Bad password" shows the translated "Bad
        /// password"; with no '~' a generic login-failed tip appears instead. Codes 1 to 299 show
        /// no tip.
        /// </summary>
        public void OnError(uint dwError, string url)
        {
            GHelp.HideWait();
            m_result = EMGameSDKResult.GameSDK_SIGN_ERROR;
            if (dwError == 0)
            {
                TRACE.TraceLn("===未知响应");
                GHelp.addSystemTipsWithIcon(Api.TR("网络错误"), EMFInfoIcon.Icon_False);
            }
            if (dwError >= 300)
            {
                string[] arr = url.Split('~');
                if (arr.Length > 1)
                {
                    GHelp.addSystemTipsWithIcon(Api.TR(arr[1]), EMFInfoIcon.Icon_False);
                }
                else
                {
                    GHelp.addSystemTipsWithIcon(Api.TR("登录失败!"), EMFInfoIcon.Icon_False);
                }
            }

            GlobalGame.Instance.EventEngine.FireExecute((ushort)emFormOpcode.enFormHideAccessTip, (byte)emMSGFromType.MSG_FROM_SERVER, 0, null);
        }

        public void OnLocation(string new_url, string url)
        {

        }

        /// <summary>
        /// Parses the whole response as a UTF-8 JSON token reply. A null or empty error means
        /// success: the access token is decoded as in LoginByAuto, the result turns Succee and both
        /// tokens are saved. Otherwise the server's error_description is shown, the result becomes
        /// GameSDK_SIGN_ERROR, and the wait indicator and access tip are dismissed. Returns true in
        /// every case, including null data.
        /// </summary>
        public bool OnDataStream(byte[] pData, uint dwLen, float fProgress, string url)
        {
            if (pData == null) return true;
            string val = Encoding.UTF8.GetString(pData);
            LoginRequsetNode tt = UnityEngine.JsonUtility.FromJson<LoginRequsetNode>(val);
            if (tt.error == null || tt.error.Equals(""))
            {
                var data = JWT.JsonWebToken.Decode(tt.access_token, "<jwt-secret>", false);
                accesstokenData token = UnityEngine.JsonUtility.FromJson<accesstokenData>(data);
                SetUserInfo(tt.access_token, token.sub);
                SetUserID(token.sub);
                SetPhoneNumber(token.phone_number);
                m_result = EMGameSDKResult.Succee;

                // Saved under the key that GameSDK.Login reads for AUTO_LOGIN.
                PlayerPrefs.SetString("AccessToken", tt.access_token);
                PlayerPrefs.SetString("RefreshToken", tt.refresh_token);
            }
            else
            {
                GHelp.addSystemTipsWithIcon(tt.error_description, EMFInfoIcon.Icon_False);
                m_result = EMGameSDKResult.GameSDK_SIGN_ERROR;
                GHelp.HideWait();

                GlobalGame.Instance.EventEngine.FireExecute((ushort)emFormOpcode.enFormHideAccessTip, (byte)emMSGFromType.MSG_FROM_SERVER, 0, null);
            }

            return true;
        }

        public EMHTTP_METHOD GetCurrentHttpMethod()
        {
            return EMHTTP_METHOD.EHHTTP_METHOD_UNITYWEB_POST;
        }
        //token 需要验证的字符串Token
        //secret 密钥字符串
        public static string ValidateJwtToken(string token, string secret)
        {
            // Returns the decoded payload JSON, or the literal "invalid" for a signature failure
            // and "error" for any other exception. Callers must compare against those two strings
            // before parsing the result.
            try
            {
                var data = JWT.JsonWebToken.Decode(token, "<jwt-secret>", false);
                return data;
            }
            catch (JWT.SignatureVerificationException)
            {
                return "invalid";
            }
            catch (Exception)
            {
                return "error";
            }
        }
    }
}
