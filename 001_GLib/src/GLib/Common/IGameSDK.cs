/*
 * SDK module for login, logout and verification. It keeps user info and a result code that can be
 * read, set or reset, plus a settable NeedLogout flag.
 */
using UnityEngine;

namespace GLib.Common
{
	public interface IGameSDK : IModule
	{ 
		bool NeedLogout { get; set;}
		CSDKUserInfo GetUserInfo();
		bool Login();
		bool Logout();
		void SetUserLoginFlag(bool bFlag);
		EMGameSDKResult GetResult();
		bool ReqVerify();
		void SetUserID(string userID);
		void SetPhoneNumber(string num);
		void ResetUserInfo();
	}
}
