using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Game.Entity;
using Game.Messages;
using GLib.Common;
using Google.Protobuf;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P005
{
    /// <summary>
    /// Login and the game server's jobs on the shipped program: each test boots it in a fresh
    /// AppDomain; where the job needs the game server, the test plays its end of the client's
    /// connection on a loopback port.
    /// </summary>
    public class LoginJobTests : IDisposable
    {
        readonly TempDir m_Dir = new TempDir();

        public void Dispose()
        {
            m_Dir.Dispose();
        }

        /// <summary>
        /// N1: with no token stored the boot waits for the user in the shipped login window; its
        /// account-and-password button shows the password form, whose login button needs both
        /// fields; the verification-code form asks the web root for a code for the phone number.
        /// </summary>
        [Fact]
        public void WithoutAStoredTokenTheBootOpensTheLoginWindow()
        {
            Assert.Equal(new[] { "login window", "password form, no login without a password", "asked /api/open/login/send-sms-code?PhoneNumber=13900000002" },
                BootDomain.RunShipped<LoginRun>(m_Dir, "window"));
        }

        /// <summary>
        /// N2, N3: the gateway's handshake, authentication and the scene server's ready notice
        /// finish the login; the heartbeat runs while connected; when the server drops the link
        /// the client closes it, and when the window gets the focus back it connects again.
        /// </summary>
        [Fact]
        public void LoginFinishesOnTheGameServerAndTheFocusReconnectsALostLink()
        {
            Assert.Equal(new[] { "login finished", "player ready", "heartbeat", "closed", "reconnected" }, BootDomain.RunShipped<LoginRun>(m_Dir, "reconnect"));
        }

        /// <summary>
        /// The server's hero comes in as the client's hero; the console command move x y z asks
        /// the server to move it along the path to the point.
        /// </summary>
        [Fact]
        public void TheServersHeroIsTheClientsHeroAndMoveAsksTheServerToMoveIt()
        {
            Assert.Equal(new[] { "hero 5b0c2f61", "move 5b0c2f61 (0, 0, 0) (1, 0, 2)" }, BootDomain.RunShipped<LoginRun>(m_Dir, "move"));
        }
    }

    public class LoginRun : BootDomain
    {
        protected override string[] Job(string job)
        {
            using (Peer peer = new Peer())
                return Job(job, peer);
        }

        string[] Job(string job, Peer peer)
        {
            // The web services are the test's too: the program keeps the first web root it is given.
            GHelp.SetDefaultWebUrl(peer.WebUrl);
            Start(ArtsCrafts.MakiE);
            Frames.RunUntil(() => GameObject.Find("_Manager(Clone)") != null && Window("LoginWindow(Clone)") != null);
            List<string> seen = new List<string>();
            if (Window("LoginWindow(Clone)") != null)
                seen.Add("login window");
            if (job == "window")
            {
                Transform window = Window("LoginWindow(Clone)").transform;
                Host.Click("Header/LoginType/AccountPassword");
                Host.Type("PassWordLogin/Account", "13800000001");
                if (window.Find("PassWordLogin").gameObject.activeSelf && !window.Find("PassWordLogin/Login").gameObject.activeSelf)
                    seen.Add("password form, no login without a password");
                Host.Click("PassWordLogin/Back");
                Host.Click("Header/LoginType/VerificationCode");
                Host.Type("OtherPhoneLogin/Phone", "13900000002");
                Host.Set("OtherPhoneLogin/Agreement/Toggle", "true");
                Host.Click("OtherPhoneLogin/Next");
                Frames.RunUntil(() => peer.Asked.Count > 0);
                foreach (string url in peer.Asked)
                    seen.Add("asked " + url.Substring(0, url.IndexOf("&time=")));
                return seen.ToArray();
            }
            seen.Clear();
            // The user takes a moment at the window, while the boot starts the game's modules.
            float shown = Time.realtimeSinceStartup;
            Frames.RunUntil(() => Time.realtimeSinceStartup > shown + 3);
            {
                INetManager net = GlobalGame.Instance.NetManager;
                net.Connect("127.0.0.1", peer.Port);
                Frames.RunUntil(() => (peer.Accept() || peer.Accepted > 0) && net.Connected);
                peer.Send(1, 50, new ServerInfoResponse { AuthenticateRequest = true });
                peer.Send(1, 52, new AuthenticateResponse { Result = AuthenticateResult.Success });
                peer.Send(3, 3505, new Google.Protobuf.WellKnownTypes.Empty());
                Frames.RunUntil(() => GlobalGame.Instance.LoginManager.GetNowLoginState() == LoginState.LoginFinish);
                if (GlobalGame.Instance.LoginManager.GetNowLoginState() == LoginState.LoginFinish)
                    seen.Add("login finished");
                if (job == "move")
                    return Move(peer, seen);
                Frames.RunUntil(() => peer.Got.FindAll(f => f.Key == "1/0").Count >= 2);
                if (peer.Got.Exists(f => f.Key == "3/3005"))
                    seen.Add("player ready");
                if (peer.Got.FindAll(f => f.Key == "1/0").Count >= 2)
                    seen.Add("heartbeat");
                peer.Drop();
                Frames.RunUntil(() => !net.Connected);
                if (!net.Connected)
                    seen.Add("closed");
                Host.Focus(false);
                Host.Focus(true);
                Frames.RunUntil(() => peer.Accept());
                if (peer.Accepted == 2)
                    seen.Add("reconnected");
            }
            return seen.ToArray();
        }

        string[] Move(Peer peer, List<string> seen)
        {
            seen.Clear();
            peer.Send(4, 4004, new Entity_CreateHero { Heroid = "5b0c2f61", Position = new game.common.PBVec3() });
            Frames.RunUntil(() => GHelp.GetHero() != null);
            if (GHelp.GetHero() != null)
                seen.Add("hero " + GHelp.GetHero().GetStrGUID());
            GlobalGame.Instance.LuaManager.ClientRunScript("move(1,0,2)");
            Frames.RunUntil(() => peer.Got.Exists(f => f.Key == "4/4009"));
            foreach (KeyValuePair<string, byte[]> f in peer.Got.FindAll(f => f.Key == "4/4009"))
            {
                Entity_Move move = Entity_Move.Parser.ParseFrom(f.Value);
                string line = "move " + move.EntityGuid;
                foreach (game.common.PBVec3 p in move.Positions)
                    line += " (" + p.X + ", " + p.Y + ", " + p.Z + ")";
                seen.Add(line);
            }
            return seen.ToArray();
        }

        static GameObject Window(string name)
        {
            foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
                if (t.name == name && t.gameObject.activeInHierarchy)
                    return t.gameObject;
            return null;
        }

        /// <summary>
        /// The servers' end of the client's connections as the test plays it: the game server's
        /// (each packet an int32 length and a body: the message head, then a length-prefixed
        /// protobuf message), and web services that answer every call with an empty object.
        /// </summary>
        sealed class Peer : IDisposable
        {
            readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
            readonly HttpListener m_Web = new HttpListener();
            readonly MemoryStream m_In = new MemoryStream();
            TcpClient m_Client;
            public int Accepted;

            readonly List<KeyValuePair<string, byte[]>> m_Got = new List<KeyValuePair<string, byte[]>>();

            /// <summary>
            /// The packets the client has sent so far: "module/action" and the message's bytes.
            /// </summary>
            public List<KeyValuePair<string, byte[]>> Got
            {
                get
                {
                    Read();
                    return m_Got;
                }
            }

            public Peer()
            {
                m_Listener.Start();
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                WebUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                m_Web.Prefixes.Add(WebUrl + "/");
                m_Web.Start();
                m_Web.BeginGetContext(Answer, null);
            }

            public readonly string WebUrl;

            /// <summary>
            /// The path and query of each web call.
            /// </summary>
            public readonly List<string> Asked = new List<string>();

            public int Port { get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; } }

            void Answer(IAsyncResult ar)
            {
                try
                {
                    HttpListenerContext context = m_Web.EndGetContext(ar);
                    m_Web.BeginGetContext(Answer, null);
                    lock (Asked)
                        Asked.Add(context.Request.Url.PathAndQuery);
                    context.Response.ContentLength64 = 2;
                    context.Response.OutputStream.Write(new byte[] { (byte)'{', (byte)'}' }, 0, 2);
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }

            public bool Accept()
            {
                Read();
                if (!m_Listener.Pending())
                    return false;
                m_Client = m_Listener.AcceptTcpClient();
                m_In.SetLength(0);
                Accepted++;
                return true;
            }

            public void Send(int module, int action, IMessage body)
            {
                byte[] data = Packets.Make(module, action, body).GetByte();
                m_Client.GetStream().Write(BitConverter.GetBytes(data.Length), 0, 4);
                m_Client.GetStream().Write(data, 0, data.Length);
            }

            public void Drop()
            {
                m_Client.Client.Shutdown(SocketShutdown.Both);
                m_Client.Close();
                m_Client = null;
            }

            /// <summary>
            /// Takes the whole packets that have come so far.
            /// </summary>
            void Read()
            {
                if (m_Client == null || m_Client.Available == 0)
                    return;
                byte[] chunk = new byte[m_Client.Available];
                m_Client.GetStream().Read(chunk, 0, chunk.Length);
                m_In.Write(chunk, 0, chunk.Length);
                byte[] all = m_In.ToArray();
                int at = 0;
                while (all.Length - at >= 4 && all.Length - at - 4 >= BitConverter.ToInt32(all, at))
                {
                    byte[] packet = new byte[BitConverter.ToInt32(all, at)];
                    Array.Copy(all, at + 4, packet, 0, packet.Length);
                    at += 4 + packet.Length;
                    CPacketRecv rest;
                    SGameMsgHead head = Packets.Head(packet, out rest);
                    m_Got.Add(new KeyValuePair<string, byte[]>(head.wKeyModule + "/" + head.wKeyAction, packet.Length > 20 ? Packets.Body(rest) : new byte[0]));
                }
                m_In.SetLength(0);
                m_In.Write(all, at, all.Length - at);
            }

            public void Dispose()
            {
                if (m_Client != null)
                    m_Client.Close();
                m_Listener.Stop();
                m_Web.Close();
            }
        }
    }
}
