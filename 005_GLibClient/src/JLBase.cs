/*
 * Base implementation of IGameSDKInterface that keeps a login result and one user-info record.
 * Each of the four login methods here marks the result Succee and returns true without any
 * request. Most members are virtual, so a backend such as JLSDKDev can replace them. Init must run
 * before the user-info setters, because m_userInfo stays null until then.
 */
using GLib.Common;
using System;
using UnityEngine;

namespace GLib.Client
{
    /// <summary>
    /// SDK基类
    /// </summary>
    public class JLBase : IGameSDKInterface
    {

        /// <summary>
        /// Starts as Failed and is changed by the login methods and by SetResult.
        /// </summary>
        protected EMGameSDKResult m_result = EMGameSDKResult.Failed;

        protected CSDKUserInfo m_userInfo = null;


        #region IGameSDKInterface成员
        /// <summary>
        /// Quits the application and reports true. JLSDKDev overrides this to do nothing and return
        /// false.
        /// </summary>
        public virtual bool Exit()
        {
            Application.Quit();

            return true;
        }

        public virtual void FixedUpdate()
        {
        }

        public virtual EMGameSDKResult GetResult()
        {
            return m_result;
        }

        public virtual EMGameSDKType GetSDKType()
        {
            return EMGameSDKType.NONE;
        }

        public virtual EMGameLoginType GetLoginType()
        {
            return EMGameLoginType.NONE;
        }

        public CSDKUserInfo GetUserInfo()
        {
            return m_userInfo;
        }

        /// <summary>
        /// Creates a new record rather than clearing the old one: every field listed gets a blank
        /// string, except timestamp, which ends as "0". access_token is not set here.
        /// </summary>
        public virtual void Init()
        {
            m_userInfo = new CSDKUserInfo();
            m_userInfo.sdkUserID = "";
            m_userInfo.sdkUsername = "";
            m_userInfo.userID = "";
            m_userInfo.username = "";
            m_userInfo.timestamp = "";
            m_userInfo.token = "";
            m_userInfo.timestamp = "0";
            m_userInfo.robotTargetID = "";
            m_userInfo.phoneNumber = "";
        }

        public bool IsLogined()
        {
            throw new NotImplementedException();
        }

        public virtual bool LoginByPassWord()
        {
            m_result = EMGameSDKResult.Succee;
            return true;
        }

        public virtual bool LoginBySMS()
        {
            m_result = EMGameSDKResult.Succee;
            return true;
        }

        public virtual bool LoginByAuto(string accessToken)
        {
            m_result = EMGameSDKResult.Succee;
            return true;
        }

        public virtual bool LoginByOneClick(string token)
        {
            m_result = EMGameSDKResult.Succee;
            return true;
        }


        public virtual bool Logout()
        {
            return true;
        }

        public virtual bool ReqVerify()
        {
            return false;
        }

        public void SetResult(EMGameSDKResult result)
        {
            m_result = result;
        }

        public virtual bool ShowAccountCenter()
        {
            return false;
        }

        public virtual void SwitchLogin()
        {

        }
        #endregion

        /// <summary>
        /// A null or empty token leaves both fields unchanged and only writes a trace line.
        /// Otherwise token and access_token are both overwritten.
        /// </summary>
        public void SetUserInfo(string token, string accesstoken)
        {
            if (string.IsNullOrEmpty(token))
            {
                TRACE.TraceLn("===JLBase::SetUserInfo:token是空的");
                return;
            }
            m_userInfo.token = token;
            m_userInfo.access_token = accesstoken;
        }

        /// <summary>
        /// Clears only the two token fields; the IDs and phone number stay. Like the setters below,
        /// this needs Init to have run first.
        /// </summary>
        public void ResetUserInfo()
        {
            m_userInfo.token = "";
            m_userInfo.access_token = "";
        }

        public void SetUserID(string userID)
        {
            m_userInfo.userID = userID;
            PluginPlatform.Instance.Plugin().SetBuglyUserID(userID);
        }

        public void SetRobotTargetID(string targetID)
        {
            m_userInfo.robotTargetID = targetID;

        }

        public void SetPhoneNumber(string num)
        {
            m_userInfo.phoneNumber = num;
            TRACE.TraceLn("===设置当前手机号为：" + num);
        }
    }
}
