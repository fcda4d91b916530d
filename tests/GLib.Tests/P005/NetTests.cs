/*
 * Checks two things about CNetManager. First, a received packet reaches only the handler
 * registered for its module. Second, when installed on a test game, the gateway exchange drives
 * CLoginModule through handshake, authentication and finished or refused login. The gateway tests
 * build their manager through Gateway, so packets the login module sends land in m_Sent and the
 * tokens it sends come from m_SDK. After an authenticate reply, the tests call login.FixedUpdate
 * before checking the login state.
 */
using System.Collections.Generic;
using Game.Messages;
using GLib.Client;
using GLib.Common;
using game.proto;
using game.scene;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P005
{
    /// <summary>
    /// CNetManager hands each received packet to the handler registered for its module, and its
    /// own gateway module passes the handshake (50) and the authenticate reply (52) on to
    /// CLoginModule, which answers the handshake with an AuthenticateRequest (1/2) and finishes
    /// login on a successful reply.
    /// </summary>
    [Collection("GlobalGame")]
    public class NetTests
    {
        /// <summary>
        /// Records each message it gets as "module/action version", so any packet sent to it must
        /// carry a PlayerReady_CS body.
        /// </summary>
        class Handler : IMessageHandler
        {
            public readonly List<string> Got = new List<string>();

            public void OnMessage(SGameMsgHead head, CPacketRecv package)
            {
                // For example, a packet with module 3, action 3505 and ClientVersion "7" is
                // recorded as "3/3505 7".
                Got.Add(head.wKeyModule + "/" + head.wKeyAction + " " + PlayerReady_CS.Parser.ParseFrom(Packets.Body(package)).ClientVersion);
            }
        }

        /// <summary>
        /// Gateway installs this as the game's network manager, so whatever the login module sends
        /// is kept here. xUnit builds a new NetTests for each test, so the list starts empty every
        /// time.
        /// </summary>
        readonly SentPackets m_Sent = new SentPackets();
        /// <summary>
        /// The login module reads the user's tokens from this SDK when it answers a handshake.
        /// </summary>
        readonly TestSDK m_SDK = new TestSDK();

        [Fact]
        public void ReceivedPacketGoesToTheHandlerOfItsModuleOnly()
        {
            CNetManager net = new CNetManager();
            Handler scene = new Handler();
            net.RegisterMessageHandler(MSG_MODULEID.Scene, scene);

            // Module 3 is the Scene module, as the assert at the end shows. OnRecv returns true
            // when a registered handler took the packet.
            Assert.True(net.OnRecv(Packets.Make(3, 3505, new PlayerReady_CS { ClientVersion = "7" }).GetByte()));
            // No handler is registered for module 9, so OnRecv returns false and nothing is
            // recorded.
            Assert.False(net.OnRecv(Packets.Make(9, 9500, new PlayerReady_CS { ClientVersion = "8" }).GetByte()));
            // Ten zero bytes reach no handler either.
            Assert.False(net.OnRecv(new byte[10]));

            Assert.Equal(new List<string> { "3/3505 7" }, scene.Got);
        }

        /// <summary>
        /// The gateway's network manager, on a game with this login module, a network manager that
        /// keeps what is sent and an SDK that holds the user's tokens.
        /// </summary>
        CNetManager Gateway(CLoginModule login)
        {
            // The test game and its modules are set up before Create runs, so the gateway module's
            // handler finds this test's login module.
            TestGame game = TestGame.Install();
            game.LoginModule = login;
            game.NetManager = m_Sent;
            game.GameSDK = m_SDK;
            CNetManager net = new CNetManager();
            net.Create();
            return net;
        }

        [Fact]
        public void HandshakeAskingForAuthenticationSendsTheTokensAndTheReplyFinishesLogin()
        {
            m_SDK.User.token = "jwt-token";
            m_SDK.User.access_token = "0123abcd";
            CLoginModule login = new CLoginModule();
            CNetManager net = Gateway(login);

            // A handshake (module 1, action 50) that asks for authentication; the login module
            // answers it through m_Sent.
            net.OnRecv(Packets.Make(1, 50, new ServerInfoResponse { AuthenticateRequest = true }).GetByte());

            Assert.Single(m_Sent.Packets);
            CPacketRecv rest;
            // Packets.Head splits the sent bytes into the header and the rest, and the body is
            // then parsed from the rest.
            SGameMsgHead head = Packets.Head(m_Sent.Packets[0], out rest);
            Assert.Equal(1, head.wKeyModule);
            Assert.Equal(2, head.wKeyAction);
            AuthenticateRequest req = AuthenticateRequest.Parser.ParseFrom(Packets.Body(rest));
            Assert.Equal("jwt-token", req.AclToken);
            Assert.Equal("0123abcd", req.UserId);
            Assert.Equal("0123abcd-c72f-461f-bc17-48403763591a", req.RAMUserId);
            // Sending the request alone does not finish login; the reply has to arrive first.
            Assert.False(login.IsLoginFinished());

            AuthenticateResponse reply = new AuthenticateResponse { Result = AuthenticateResult.Success };
            // The reply's access_token property is the value stored under "AccessToken" in
            // PlayerPrefs, as the final assert checks.
            reply.Properties["access_token"] = "next-token";
            net.OnRecv(Packets.Make(1, 52, reply).GetByte());
            login.FixedUpdate();

            Assert.True(login.IsLoginFinished());
            Assert.Equal("next-token", PlayerPrefs.GetString("AccessToken"));
        }

        [Fact]
        public void HandshakeWithoutAuthenticationFinishesLoginAtOnce()
        {
            CLoginModule login = new CLoginModule();
            CNetManager net = Gateway(login);

            // Without an authentication request, login finishes on receipt, with no update call
            // and no packet sent.
            net.OnRecv(Packets.Make(1, 50, new ServerInfoResponse { AuthenticateRequest = false }).GetByte());

            Assert.True(login.IsLoginFinished());
            Assert.Empty(m_Sent.Packets);
        }

        [Fact]
        public void RefusedAuthenticationClearsTheTokensAndWaitsForLoginAgain()
        {
            CLoginModule login = new CLoginModule();
            CNetManager net = Gateway(login);
            // An old token is stored first so that the refusal can be seen clearing it.
            PlayerPrefs.SetString("AccessToken", "old-token");
            net.OnRecv(Packets.Make(1, 50, new ServerInfoResponse { AuthenticateRequest = true }).GetByte());

            net.OnRecv(Packets.Make(1, 52, new AuthenticateResponse { Result = AuthenticateResult.Error }).GetByte());
            login.FixedUpdate();
            login.FixedUpdate();

            Assert.False(login.IsLoginFinished());
            Assert.True(login.CheckLoginStateIsWaitLogin());
            // After the refusal and two updates, the stored token reads as an empty string.
            Assert.Equal("", PlayerPrefs.GetString("AccessToken"));
        }

        /// <summary>
        /// A login after a refused one waits for its own reply: the earlier refusal is not read
        /// again.
        /// </summary>
        [Fact]
        public void LoginAfterARefusedAuthenticationWaitsForItsOwnReply()
        {
            CLoginModule login = new CLoginModule();
            CNetManager net = Gateway(login);
            net.OnRecv(Packets.Make(1, 50, new ServerInfoResponse { AuthenticateRequest = true }).GetByte());
            net.OnRecv(Packets.Make(1, 52, new AuthenticateResponse { Result = AuthenticateResult.Error }).GetByte());
            login.FixedUpdate();
            login.FixedUpdate();

            net.OnRecv(Packets.Make(1, 50, new ServerInfoResponse { AuthenticateRequest = true }).GetByte());
            // This update runs between the second handshake and its reply, the point where an
            // earlier refusal could still be picked up. Login must nevertheless finish once the
            // success reply arrives.
            login.FixedUpdate();
            net.OnRecv(Packets.Make(1, 52, new AuthenticateResponse { Result = AuthenticateResult.Success }).GetByte());
            login.FixedUpdate();

            Assert.True(login.IsLoginFinished());
        }
    }
}
