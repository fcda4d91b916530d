/*
 * Login module. It starts login by password, by SMS phone number with token and code, by auto
 * access token, or by one-click token. The entered credentials and login type are then exposed as
 * read-only properties. OnEnter and OnExit tie it to game state changes, and OnMessage receives
 * network packets.
 */
using UnityEngine;


namespace GLib.Common
{
    public interface ILoginModule : IModule
    {
        string UserName
        { get; }

        string Password
        { get; }

        long PhoneNumber
        { get; }
        
        string SMSCodeToken
        { get; }
        
        int SMSCode
        { get; }
        
        EMGameLoginType LoginType
        { get; }

        void OnEnter(GameState nState, GameState nOldState);

        void StartLoginByPassWord(string strUserName, string strPassword);
        
        void StartLoginBySMS(long phoneNumber, string token, int code);

        void StartLoginByAuto(string accessToken);

        void StartLoginByOneClick(string token);

        bool IsLoginFinished();


        void OnExit(GameState nState, GameState nNewState);

        void OnMessage(SGameMsgHead head, CPacketRecv package);

		/// <summary>
		/// Answers whether the login state is the wait-login one.
		/// </summary>
		bool CheckLoginStateIsWaitLogin();
    }

}
