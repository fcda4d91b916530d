/*
 * Login manager module: reports the current login state, requests logout, toggles auto-login and
 * sends the login-finish request.
 */
using UnityEngine;
namespace GLib.Common
{
    public interface ILoginManager : IModule
    {
        /// <summary>
        /// 获取当前登录状态
        /// </summary>
        /// <returns></returns>
        LoginState GetNowLoginState();
        void RequestLogout();
        void SetAutoLogin(bool isAuto);
        /// <summary>
        /// 发送登陆完成请求
        /// </summary>
        void SendLoginFinish();
	}
}
