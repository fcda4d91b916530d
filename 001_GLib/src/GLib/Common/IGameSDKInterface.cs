/*
 * One platform SDK backend. It reports its SDK type and login type. It logs in by password, SMS,
 * auto access token or one-click token, and it can switch accounts, show the account center, log
 * out or exit. It holds a result and user info that callers read, set or reset. FixedUpdate lets
 * the owner drive it each physics tick.
 */
using UnityEngine;

namespace GLib.Common
{
    public interface IGameSDKInterface
    {
        EMGameSDKType GetSDKType();

        EMGameLoginType GetLoginType();

        EMGameSDKResult GetResult();

        void SetResult(EMGameSDKResult result);

        CSDKUserInfo GetUserInfo();

        void FixedUpdate();

        void Init();

        bool LoginByPassWord();

        bool LoginBySMS();

        bool LoginByAuto(string accessToken);

        bool LoginByOneClick(string token);

        bool Logout();

        void SwitchLogin();

        bool ShowAccountCenter();

        bool Exit();

        bool ReqVerify();

        bool IsLogined();

        void SetUserInfo(string token, string userid);

        void SetUserID(string userID);

        void SetPhoneNumber(string num);

        void ResetUserInfo();

    }
}
