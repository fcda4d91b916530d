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
        class Handler : IMessageHandler
        {
            public readonly List<string> Got = new List<string>();

            public void OnMessage(SGameMsgHead head, CPacketRecv package)
            {
                int len;
                package.Pop(out len);
                byte[] body;
                package.ReadByteBuffer(out body, len);
                Got.Add(head.wKeyModule + "/" + head.wKeyAction + " " + PlayerReady_CS.Parser.ParseFrom(body).ClientVersion);
            }
        }

        [Fact]
        public void ReceivedPacketGoesToTheHandlerOfItsModuleOnly()
        {
            CNetManager net = new CNetManager();
            Handler scene = new Handler();
            net.RegisterMessageHandler(MSG_MODULEID.Scene, scene);

            Assert.True(net.OnRecv(Packets.Make(3, 3505, new PlayerReady_CS { ClientVersion = "7" })));
            Assert.False(net.OnRecv(Packets.Make(9, 9500, new PlayerReady_CS { ClientVersion = "8" })));
            Assert.False(net.OnRecv(new byte[10]));

            Assert.Equal(new List<string> { "3/3505 7" }, scene.Got);
        }

        static CNetManager Gateway(P005Game game, CLoginModule login)
        {
            game.Login = login;
            CNetManager net = new CNetManager();
            net.Create();
            return net;
        }

        [Fact]
        public void HandshakeAskingForAuthenticationSendsTheTokensAndTheReplyFinishesLogin()
        {
            P005Game game = P005Game.Install();
            game.SDK.User.token = "jwt-token";
            game.SDK.User.access_token = "0123abcd";
            CLoginModule login = new CLoginModule();
            CNetManager net = Gateway(game, login);

            net.OnRecv(Packets.Make(1, 50, new ServerInfoResponse { AuthenticateRequest = true }));

            Assert.Single(game.Sent.Packets);
            CPacketRecv rest;
            SGameMsgHead head = Packets.Head(game.Sent.Packets[0], out rest);
            Assert.Equal(1, head.wKeyModule);
            Assert.Equal(2, head.wKeyAction);
            int len;
            rest.Pop(out len);
            byte[] body;
            rest.ReadByteBuffer(out body, len);
            AuthenticateRequest req = AuthenticateRequest.Parser.ParseFrom(body);
            Assert.Equal("jwt-token", req.AclToken);
            Assert.Equal("0123abcd", req.UserId);
            Assert.Equal("0123abcd-c72f-461f-bc17-48403763591a", req.RAMUserId);
            Assert.False(login.IsLoginFinished());

            AuthenticateResponse reply = new AuthenticateResponse { Result = AuthenticateResult.Success };
            reply.Properties["access_token"] = "next-token";
            net.OnRecv(Packets.Make(1, 52, reply));
            login.FixedUpdate();

            Assert.True(login.IsLoginFinished());
            Assert.Equal("next-token", PlayerPrefs.GetString("AccessToken"));
        }

        [Fact]
        public void HandshakeWithoutAuthenticationFinishesLoginAtOnce()
        {
            P005Game game = P005Game.Install();
            CLoginModule login = new CLoginModule();
            CNetManager net = Gateway(game, login);

            net.OnRecv(Packets.Make(1, 50, new ServerInfoResponse { AuthenticateRequest = false }));

            Assert.True(login.IsLoginFinished());
            Assert.Empty(game.Sent.Packets);
        }

        [Fact]
        public void RefusedAuthenticationClearsTheTokensAndWaitsForLoginAgain()
        {
            P005Game game = P005Game.Install();
            CLoginModule login = new CLoginModule();
            CNetManager net = Gateway(game, login);
            PlayerPrefs.SetString("AccessToken", "old-token");
            net.OnRecv(Packets.Make(1, 50, new ServerInfoResponse { AuthenticateRequest = true }));

            net.OnRecv(Packets.Make(1, 52, new AuthenticateResponse { Result = AuthenticateResult.Error }));
            login.FixedUpdate();
            login.FixedUpdate();

            Assert.False(login.IsLoginFinished());
            Assert.True(login.CheckLoginStateIsWaitLogin());
            Assert.Equal("", PlayerPrefs.GetString("AccessToken"));
        }
    }
}
