/*
 * Front end for the login and account calls the client makes through IGameSDK. Create registers
 * the module, builds a JLSDKDev backend, initialises it and subscribes to the client-create and
 * send-user-info events. Most other methods forward to that backend and need Create to have run
 * first. Login picks a backend login call from the backend's login type and stored tokens.
 * OnExecute resets the backend result to Failed when either subscribed event arrives, so ReqVerify
 * and GetResult report failure until a new login succeeds.
 */
using System;
using GLib.Common;
using UnityEngine;

namespace GLib.Client
{
    public class GameSDK : IGameSDK, IEventExecuteSink
    {
        #region IModule Members

        public string ModuleName { get; set; }
        public EMModuleLoadState ModuleLoadState { get; set; }
        public float Progress { get; set; }
        #endregion IModule Members

        public bool NeedLogout { get; set; }

        /// <summary>
        /// Always returns true. The backend is always a JLSDKDev, so GetSDKType reports JL_DEV
        /// afterwards and Login takes its typed branches. When no event engine is available the
        /// subscriptions are skipped, but the backend is still built.
        /// </summary>
        public bool Create()
        {
            GlobalGame.Instance.RegisterModuleEvent(this, (uint)emGameModule.emGameModLogic);

            EMGameSDKType sdkType = GHelp.GetConfigGameSDK();
            m_gameSDKInterface = new JLSDKDev();
            m_gameSDKInterface.Init();

            IEventEngine eventEngine = GHelp.GetEventEngine();
            if (eventEngine != null)
            {
                eventEngine.Subscibe(this, (ushort)emEntityEventID.ENTITY_EVENT_CLIENTCREATE, (byte)emMSGFromType.MSG_FROM_SERVER, 0, "EntityClient::Create");
                eventEngine.Subscibe(this, (ushort)emLoginOpcode.enLogin_SendUserInfo, (byte)emMSGFromType.MSG_FROM_SERVER, 0, "点击了登录按钮，初始化值");
            }

            return true;
        }
        public void FixedUpdate()
        {

        }

        /// <summary>
        /// GetUserInfo and SetPhoneNumber are the only accessors that tolerate a missing backend.
        /// Before Create, GetUserInfo returns null and SetPhoneNumber does nothing.
        /// </summary>
        public CSDKUserInfo GetUserInfo()
        {
            if (m_gameSDKInterface == null)
            {
                return null;
            }

            return m_gameSDKInterface.GetUserInfo();
        }

        public void SetPhoneNumber(string num)
        {
            if (m_gameSDKInterface != null)
            {
                m_gameSDKInterface.SetPhoneNumber(num);
            }
        }

        /// <summary>
        /// Drives the backend's FixedUpdate hook once per LateUpdate. The module's own FixedUpdate
        /// and Update do nothing.
        /// </summary>
        public void LateUpdate()
        {
            if (m_gameSDKInterface != null)
                m_gameSDKInterface.FixedUpdate();
        }
        /// <summary>
        /// Unregisters the module and drops both subscriptions. m_gameSDKInterface is not cleared,
        /// so SDK calls still reach the backend afterwards.
        /// </summary>
        public void Release()
        {
            GlobalGame.Instance.UnRegisterModuleEvent(this);

            IEventEngine eventEngine = GHelp.GetEventEngine();
            if (eventEngine != null)
            {
                eventEngine.UnSubscibe(this, (ushort)emEntityEventID.ENTITY_EVENT_CLIENTCREATE, (byte)emMSGFromType.MSG_FROM_SERVER, 0);
                eventEngine.UnSubscibe(this, (ushort)emLoginOpcode.enLogin_SendUserInfo, (byte)emMSGFromType.MSG_FROM_SERVER, 0);

            }
        }

        public void Update()
        {

        }

        #region SDK
        /// <summary>
        /// The SDK methods below dereference m_gameSDKInterface without a check, so they throw
        /// NullReferenceException if called before Create.
        /// </summary>
        public EMGameSDKType GetSDKType()
        {
            return m_gameSDKInterface.GetSDKType();
        }

        public EMGameSDKResult GetResult()
        {
            return m_gameSDKInterface.GetResult();
        }

        /// <summary>
        /// Stores the ID on the backend's user info and also hands it to the platform plugin.
        /// </summary>
        public void SetUserID(string userID)
        {
            m_gameSDKInterface.SetUserID(userID);
            PluginPlatform.Instance.Plugin().SetBuglyUserID(userID);
        }

        public void ResetUserInfo()
        {
            m_gameSDKInterface.ResetUserInfo();
        }

        /// <summary>
        /// Returns the backend's answer. For the network logins this only means the request was
        /// sent; the outcome arrives later through the backend's result.
        /// </summary>
        public bool Login()
        {
            TRACE.WarningLn("GameSDK::Login()");

            if (m_gameSDKInterface.GetSDKType() == EMGameSDKType.JL_DEV)
            {
                if (m_gameSDKInterface.GetLoginType() == EMGameLoginType.PASSWORD_LOGIN)
                {
                    return m_gameSDKInterface.LoginByPassWord();
                }
                else if (m_gameSDKInterface.GetLoginType() == EMGameLoginType.SMS_LOGIN)
                {
                    return m_gameSDKInterface.LoginBySMS();
                }
                else if (m_gameSDKInterface.GetLoginType() == EMGameLoginType.AUTO_LOGIN)
                {
                    // AUTO_LOGIN reuses the access token the backend saved after an earlier
                    // successful login. With no saved token this branch returns nothing, and
                    // control falls through to the password login at the end of the method.
                    string accessToken = PlayerPrefs.GetString("AccessToken", "");

                    if (!string.IsNullOrEmpty(accessToken))
                    {
                        return m_gameSDKInterface.LoginByAuto(accessToken);
                    }
                }
                else if (m_gameSDKInterface.GetLoginType() == EMGameLoginType.ONE_CLICK)
                {
                    // ONE_CLICK passes the stored token with no emptiness check, so it sends an
                    // empty string if none was saved.
                    string token = PlayerPrefs.GetString("OneClickToken", "");
                    return m_gameSDKInterface.LoginByOneClick(token);
                }
                else
                {
                    return m_gameSDKInterface.LoginByPassWord();
                }
            }
           

            // Non-JL_DEV backends and an AUTO_LOGIN with no saved token end up here.
            return m_gameSDKInterface.LoginByPassWord();
        }
        public bool Logout()
        {
            TRACE.WarningLn("GameSDK::Logout()");

            return m_gameSDKInterface.Logout();
        }

        public void SwitchLogin()
        {
            TRACE.WarningLn("GameSDK::SwitchLogin()");
            m_gameSDKInterface.SwitchLogin();
        }

        public bool ShowAccountCenter()
        {
            TRACE.WarningLn("GameSDK::ShowAccountCenter()");

            return m_gameSDKInterface.ShowAccountCenter();
        }

        public void Exit()
        {
            m_gameSDKInterface.Exit();
        }

        /// <summary>
        /// For JL_DEV this is true only once the backend's result is Succee. Any other SDK type is
        /// treated as verified.
        /// </summary>
        public bool ReqVerify()
        {
            if (m_gameSDKInterface.GetSDKType() == EMGameSDKType.JL_DEV)
            {
                return m_gameSDKInterface.ReqVerify();
            }

            return true;
        }

        #endregion

        public void SetUserLoginFlag(bool bFlag)
        {
            m_UserLoginFlag = bFlag;
        }

        #region OnExecute
        /// <summary>
        /// Both subscribed events mark the backend result Failed, which keeps ReqVerify false until
        /// a login response sets it back.
        /// </summary>
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                #region case emEntityEventID.ENTITY_EVENT_CLIENTCREATE:
                case (ushort)emEntityEventID.ENTITY_EVENT_CLIENTCREATE:
                    {
                        m_gameSDKInterface.SetResult(EMGameSDKResult.Failed);
                    }
                    break;
                #endregion
                case (ushort)emLoginOpcode.enLogin_SendUserInfo:
                    {

                        // Init replaces the backend's user info with a new blank object, so
                        // references taken earlier through GetUserInfo keep the old values.
                        m_gameSDKInterface.SetResult(EMGameSDKResult.Failed);

                        m_gameSDKInterface.Init();
                    }
                    break;
            }
        }
        #endregion
        private IGameSDKInterface m_gameSDKInterface = null;
        private bool m_UserLoginFlag = false;
    }
}
