using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using GLib.Client;
using GLib.Common;
using GLib.Tests.P003;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P005
{
    /// <summary>
    /// The program's web API calls (CHttp over the engine stand-in's UnityWebRequest) against a
    /// server on a loopback port: a GET with the user's token, the voice upload and the account
    /// login with its token reply.
    /// </summary>
    [Collection("GlobalGame")]
    public class HttpJobTests : IDisposable
    {
        /// <summary>
        /// The caller's side of a request: what reaches each callback, in order.
        /// </summary>
        class Caller : HTTP_Response_Handler
        {
            public readonly List<string> Calls = new List<string>();
            public string Text;

            public void OnResponse(byte[] pContent, uint dwLen, string url) { Calls.Add("response " + url); }
            public void OnError(uint dwError, string url) { Calls.Add("error " + dwError + " " + url); }
            public void OnLocation(string new_url, string url) { }
            public EMHTTP_METHOD GetCurrentHttpMethod() { return EMHTTP_METHOD.EHHTTP_METHOD_UNITYWEB; }

            public bool OnDataStream(byte[] pData, uint dwLen, float fProgress, string url)
            {
                Calls.Add("data " + dwLen + " " + url);
                Text = Encoding.UTF8.GetString(pData, 0, (int)dwLen);
                return true;
            }
        }

        readonly TestSDK m_SDK = new TestSDK();
        readonly TestGame m_Game;

        /// <summary>
        /// The boot's part: the pool and the behaviour CHttp runs its requests on, the _Manager
        /// clone, and the server addresses ProductConfig.ini gives (the program keeps the first it
        /// is given).
        /// </summary>
        public HttpJobTests()
        {
            P003Ui.Install();
            // The platform plug-in the SDK tells the user id hangs under the _Manager prefab's clone.
            if (GameObject.Find("_Manager(Clone)") == null)
            {
                new GameObject("_Manager(Clone)");
            }
            if (CHttp.Instance.GetCoroutine() == null)
            {
                GSpawnPool host = MonoBehaviourEX<GSpawnPool>.Instance;
                CHttp.Instance.Create(new CoroutinePoolExecutor(host), host);
            }
            Loopback.Answer(200, "{}");
            GHelp.SetDefaultWebUrl(Loopback.Url);
            GHelp.SetWebApiUrl(WebURL.OSSs, Loopback.Url);
            GHelp.SetLoginUrl(Loopback.Url + "/connect/token");
            GHelp.SetTempIP("127.0.0.1");
            m_Game = TestGame.Install();
            m_Game.GameSDK = m_SDK;
            m_SDK.User.token = "user-token";
        }

        public void Dispose()
        {
            PlayerPrefs.SetString("AccessToken", "");
            PlayerPrefs.SetString("RefreshToken", "");
        }

        [Fact]
        public void WebApiCallGetsTheServiceEntryWithTheBearerToken()
        {
            new LuaHttpClient().Response("entry", EMHTTP_METHOD.EHHTTP_METHOD_UNITYWEB, WebURL.ServiceEntry + "dev", null, "user-token");

            Loopback.Request request = Loopback.Next();
            Assert.Equal("GET", request.Method);
            Assert.StartsWith("/api/rmserver/service-entry?clusterName=dev&time=", request.PathAndQuery);
            Assert.Equal("Bearer user-token", request.Authorization);
        }

        [Fact]
        public void LongReplyReachesItsCallerWholeUnderTheUrlItAskedFor()
        {
            string reply = "{\"url\":\"" + new string('a', 40000) + "\"}";
            Loopback.Answer(200, reply);
            Caller caller = new Caller();

            string api = FileApi.Instance.SendGetFile("f-1", caller);
            Loopback.Request request = Loopback.Next();
            Frames.RunUntil(() => caller.Calls.Count == 2);

            Assert.StartsWith("/api/blob/file/f-1/download-info?", request.PathAndQuery);
            Assert.Equal("Bearer user-token", request.Authorization);
            Assert.Equal(new List<string> { "data " + reply.Length + " " + api, "response " + api }, caller.Calls);
            Assert.Equal(reply, caller.Text);
        }

        [Fact]
        public void RefusedCallReachesOnErrorOnceWithTheServersReason()
        {
            Loopback.Answer(401, "{\"error\":\"invalid_token\",\"error_description\":\"token expired\"}");
            Caller caller = new Caller();

            string api = FileApi.Instance.SendGetFile("f-1", caller);
            Loopback.Next();
            Frames.RunUntil(() => caller.Calls.Count > 0);
            Frames.RunUntil(() => false, 10);

            Assert.Equal(new List<string> { "error 401 " + api + "~token expired~invalid_token" }, caller.Calls);
        }

        /// <summary>
        /// Voice recording without the record widget (no shipped window holds one): the voice manager records
        /// from the microphone (silence, 16 kHz) and saves the take as a wav under the persistent
        /// data; FileApi posts it as a form with the user's token, and the reply with the file id
        /// reaches the caller under the address it was posted to.
        /// </summary>
        [Fact]
        public void RecordedTakeIsSavedAsAWavAndUploadedAndTheFileIdHandedOn()
        {
            Loopback.Answer(200, "{\"fileInfo\":{\"id\":\"f-9\"}}");
            Caller caller = new Caller();

            GVoiceManager.Instance.StartRecording();
            System.Threading.Thread.Sleep(1100);
            GVoiceManager.Instance.StopRecording();
            string name = GVoiceManager.Instance.Save();
            string api = FileApi.Instance.SendSaveFileRes(name, FileTypeDef.FileType_Img, GVoiceManager.Instance.GetFileData(name), caller, false);
            Loopback.Request request = Loopback.Next();
            Frames.RunUntil(() => caller.Calls.Count > 0);

            string saved = GVoiceManager.Instance.FindHaveVoice(name);
            Assert.StartsWith(Path.Combine(Application.persistentDataPath, "Zalnolor/wav"), saved);
            Assert.Equal("POST /api/blob/file Bearer user-token", request.Method + " " + request.PathAndQuery + " " + request.Authorization);
            Dictionary<string, string> form = request.Form();
            Assert.Equal("course_resources", form["FileContainerName"]);
            string wav = form["File"].Substring(name.Length + 1);
            Assert.Equal(name + ":" + File.ReadAllText(saved, Encoding.GetEncoding(28591)), form["File"]);
            Assert.Equal("RIFF", wav.Substring(0, 4));
            Assert.Equal("WAVE", wav.Substring(8, 4));
            int samples = BitConverter.ToInt32(Encoding.GetEncoding(28591).GetBytes(wav.Substring(40, 4)), 0) / 2;
            Assert.InRange(samples, 16000, 16000 * 3);
            Assert.Equal(44 + samples * 2, wav.Length);
            Assert.Equal(new List<string> { "data " + caller.Text.Length + " " + api }, caller.Calls);
            Assert.Equal("f-9", JsonUtility.FromJson<FileResDef>(caller.Text).fileInfo.id);
            File.Delete(saved);
        }

        /// <summary>
        /// The login module, the real SDK module and the modules login touches, with the login
        /// module waiting for the user.
        /// </summary>
        GameSDK LoginGame(out CLoginModule login)
        {
            login = new CLoginModule();
            GameSDK sdk = new GameSDK();
            m_Game.LoginModule = login;
            m_Game.GameSDK = sdk;
            m_Game.NetManager = new SentPackets();
            m_Game.LoginManager = new GLib.UI.LoginManager();
            m_Game.SceneClient = new SceneClient();
            sdk.Create();
            login.OnEnter(GameState.Login, GameState.CreateClient);
            login.FixedUpdate();
            return sdk;
        }

        /// <summary>
        /// A token as the login server signs it; its payload is read without the signature.
        /// </summary>
        static string Token(string payload)
        {
            Func<string, string> part = s => Convert.ToBase64String(Encoding.UTF8.GetBytes(s)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            return part("{\"alg\":\"HS256\",\"typ\":\"JWT\"}") + "." + part(payload) + ".c2lnbmF0dXJl";
        }

        /// <summary>
        /// N1: the SDK login succeeds with the reply's tokens, the token's sub becomes the user id,
        /// and the login module goes on to connect to the game server.
        /// </summary>
        [Fact]
        public void PasswordLoginPostsTheAccountAndKeepsTheTokensOfTheReply()
        {
            string token = Token("{\"sub\":\"5b0c-user\",\"phone_number\":\"13800000000\",\"exp\":1900000000}");
            Loopback.Answer(200, "{\"access_token\":\"" + token + "\",\"expires_in\":3600,\"refresh_token\":\"r-1\"}");
            CLoginModule login;
            GameSDK sdk = LoginGame(out login);

            login.StartLoginByPassWord("zhang", "p@ss");
            Loopback.Request request = Loopback.Next();
            Frames.RunUntil(() => sdk.GetResult() == EMGameSDKResult.Succee);

            Assert.Equal("POST /connect/token", request.Method + " " + request.PathAndQuery);
            Assert.Equal("grant_type=password&client_id=open.admin&username=zhang&password=p%40ss", request.Body);
            Assert.Equal(token, sdk.GetUserInfo().token);
            Assert.Equal("5b0c-user", sdk.GetUserInfo().access_token);
            Assert.Equal("13800000000", sdk.GetUserInfo().phoneNumber);
            Assert.Equal(token, PlayerPrefs.GetString("AccessToken", ""));
            Assert.Equal("r-1", PlayerPrefs.GetString("RefreshToken", ""));
            Assert.Equal("5b0c-user", sdk.GetUserInfo().userID);
            login.FixedUpdate();
            login.FixedUpdate();
            Assert.Equal("127.0.0.1:9931", ((SentPackets)m_Game.NetManager).Target);
        }

        /// <summary>
        /// N1 by SMS: the code the user got goes to the token URL with the phone number and the
        /// code's token, and the reply's sub becomes the user id.
        /// </summary>
        [Fact]
        public void SmsLoginPostsThePhoneNumberAndTheCode()
        {
            string token = Token("{\"sub\":\"7c1d-user\",\"phone_number\":\"13900000002\"}");
            Loopback.Answer(200, "{\"access_token\":\"" + token + "\",\"refresh_token\":\"r-2\"}");
            CLoginModule login;
            GameSDK sdk = LoginGame(out login);

            login.StartLoginBySMS(13900000002L, "code-token", 123456);
            Loopback.Request request = Loopback.Next();
            Frames.RunUntil(() => sdk.GetResult() == EMGameSDKResult.Succee);

            Assert.Equal("grant_type=sms_code&client_id=open.admin&phoneNumber=13900000002&sms_code_token=code-token&sms_code=123456", request.Body);
            Assert.Equal("7c1d-user", sdk.GetUserInfo().userID);
        }

        /// <summary>
        /// N1's automatic login: once the login module waits for the user, the starting
        /// LoginManager logs in with the token the last login stored.
        /// </summary>
        [Fact]
        public void StartingLoginManagerLogsInWithTheStoredToken()
        {
            string token = Token("{\"sub\":\"7c1d-user\",\"phone_number\":\"13900000000\"}");
            PlayerPrefs.SetString("AccessToken", token);
            CLoginModule login;
            GameSDK sdk = LoginGame(out login);
            m_Game.CoroutineHost = MonoBehaviourEX<GSpawnPool>.Instance;

            m_Game.LoginManager.Create();
            Frames.RunUntil(() => sdk.GetResult() == EMGameSDKResult.Succee);

            Assert.Equal(token, sdk.GetUserInfo().token);
            Assert.Equal("7c1d-user", sdk.GetUserInfo().access_token);
            Assert.Equal("7c1d-user", sdk.GetUserInfo().userID);
        }

        /// <summary>
        /// With no token stored, the starting LoginManager opens the login window as the code opens
        /// its windows: the window command, created on demand.
        /// </summary>
        [Fact]
        public void StartingLoginManagerWithoutATokenOpensTheLoginWindow()
        {
            CLoginModule login;
            LoginGame(out login);
            m_Game.CoroutineHost = MonoBehaviourEX<GSpawnPool>.Instance;
            EventLog windows = new EventLog((byte)EMEventSource.EVENTSOURCE_NONE, ViewLogicDef.EVENT_CREATE_LOGINWINDOW);

            m_Game.LoginManager.Create();
            Frames.RunUntil(() => windows.Fired.Count > 0);

            cmd_AsyncBase open = (cmd_AsyncBase)windows.Of(ViewLogicDef.EVENT_CREATE_LOGINWINDOW)[0];
            Assert.Equal(WindowModel.LoginWindow, open.wModel);
            Assert.Equal(AsyncCommandState.CreateCommmand, open.aCommandState);
            Assert.Equal(LoginState.NoLogin, m_Game.LoginManager.GetNowLoginState());
        }

        [Fact]
        public void RefusedPasswordTipsTheServersReasonAndFailsTheSdkLogin()
        {
            Loopback.Answer(400, "{\"error\":\"invalid_grant\",\"error_description\":\"bad password\"}");
            CLoginModule login;
            GameSDK sdk = LoginGame(out login);
            EventLog tips = new EventLog((byte)EMEventSource.EVENTSOURCE_NONE, GameLogicDef.GVT_ADD_SYSTIP);

            login.StartLoginByPassWord("zhang", "wrong");
            Loopback.Next();
            Frames.RunUntil(() => sdk.GetResult() == EMGameSDKResult.GameSDK_SIGN_ERROR);

            Assert.Equal("bad password", ((gamelogic_SAddSystemTips)tips.Of(GameLogicDef.GVT_ADD_SYSTIP)[0]).text);
            Assert.Equal("", sdk.GetUserInfo().token);
        }
    }

    /// <summary>
    /// A web server on a free loopback port: it keeps each request it gets and answers it with
    /// the status and body last set. One for the test run, as the program keeps the first server
    /// address it is given.
    /// </summary>
    public static class Loopback
    {
        public class Request
        {
            public string Method;
            public string PathAndQuery;
            public string ContentType;
            public string Authorization;

            /// <summary>
            /// The body's bytes, one char each.
            /// </summary>
            public string Body;

            /// <summary>
            /// The fields of a multipart/form-data body; a file field's value is "name:content".
            /// </summary>
            public Dictionary<string, string> Form()
            {
                Dictionary<string, string> fields = new Dictionary<string, string>();
                string boundary = "--" + ContentType.Substring(ContentType.IndexOf("boundary=") + 9).Trim('"');
                foreach (string part in Body.Split(new[] { boundary }, StringSplitOptions.None))
                {
                    int head = part.IndexOf("\r\n\r\n");
                    if (head < 0)
                        continue;
                    Match name = Regex.Match(part.Substring(0, head), "name=\"([^\"]*)\"(; filename=\"([^\"]*)\")?");
                    string value = part.Substring(head + 4, part.Length - head - 6);
                    fields[name.Groups[1].Value] = name.Groups[3].Success ? name.Groups[3].Value + ":" + value : value;
                }
                return fields;
            }
        }

        static readonly object s_Lock = new object();
        static readonly Queue<Request> s_Got = new Queue<Request>();
        static HttpListener s_Listener;
        static int s_Status;
        static byte[] s_Reply;

        public static string Url { get; private set; }

        /// <summary>
        /// Starts the server once, forgets the requests got so far and sets the answer.
        /// </summary>
        public static void Answer(int status, string body)
        {
            lock (s_Lock)
            {
                if (s_Listener == null)
                    Start();
                s_Got.Clear();
                s_Status = status;
                s_Reply = Encoding.UTF8.GetBytes(body);
            }
        }

        static void Start()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            s_Listener = new HttpListener();
            s_Listener.Prefixes.Add(Url + "/");
            s_Listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        static void Serve()
        {
            while (true)
            {
                HttpListenerContext context = s_Listener.GetContext();
                MemoryStream body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                Request request = new Request
                {
                    Method = context.Request.HttpMethod,
                    PathAndQuery = context.Request.Url.PathAndQuery,
                    ContentType = context.Request.ContentType,
                    Authorization = context.Request.Headers["authorization"],
                    Body = Encoding.GetEncoding(28591).GetString(body.ToArray()),
                };
                byte[] reply;
                lock (s_Lock)
                {
                    s_Got.Enqueue(request);
                    context.Response.StatusCode = s_Status;
                    reply = s_Reply;
                }
                context.Response.ContentLength64 = reply.Length;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// The next request the server gets, running the engine loop meanwhile.
        /// </summary>
        public static Request Next()
        {
            Request request = null;
            Frames.RunUntil(() =>
            {
                lock (s_Lock)
                {
                    request = s_Got.Count > 0 ? s_Got.Dequeue() : null;
                }
                return request != null;
            });
            Assert.NotNull(request);
            return request;
        }
    }
}
