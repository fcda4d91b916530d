// Stand-in for the web services the client calls over HTTP (written from the client's callers:
// JLSDKDev, LoginWindow, LoginManager, LuaHttpClient, FileApi): the login server's token endpoint
// (LoginServerApi) and its SMS code, the service entry and app navigations of a cluster, and the file
// blob store (upload, download info, download). The SMS code is printed on the console, standing in
// for the phone; uploads are kept in the data folder.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;

namespace Servers
{
    public class WebServer
    {
        const long AccessLifetime = 24 * 3600;
        const long RefreshLifetime = 30 * 24 * 3600;
        const long SmsLifetime = 300;

        class SmsCode
        {
            public string Phone;
            public string Code;
            public long Expires;
        }

        readonly Accounts m_Accounts;
        readonly Tokens m_Tokens;
        readonly Settings m_Settings;
        readonly string m_Blobs;
        readonly Dictionary<string, SmsCode> m_Codes = new Dictionary<string, SmsCode>();
        readonly HttpListener m_Listener = new HttpListener();

        public WebServer(Settings settings, Accounts accounts, Tokens tokens, string dataDir)
        {
            m_Settings = settings;
            m_Accounts = accounts;
            m_Tokens = tokens;
            m_Blobs = Path.Combine(dataDir, "blobs");
            Directory.CreateDirectory(m_Blobs);
        }

        public void Start()
        {
            foreach (string root in m_Settings.WebRoots)
            {
                m_Listener.Prefixes.Add(root + "/");
                Console.WriteLine("web: listening on " + root);
            }
            m_Listener.Start();
            m_Listener.BeginGetContext(OnContext, null);
        }

        void OnContext(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = m_Listener.EndGetContext(ar);
            }
            catch (Exception)
            {
                return;
            }
            m_Listener.BeginGetContext(OnContext, null);
            lock (this)
            {
                try
                {
                    Serve(context);
                }
                catch (Exception e)
                {
                    Console.WriteLine("web: " + e);
                    Reply(context, 500, Error("server_error", e.Message));
                }
            }
        }

        void Serve(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath.TrimEnd('/');
            string[] blob = path.Split('/');
            Console.WriteLine("web: " + request.HttpMethod + " " + request.Url.PathAndQuery);
            if (path == new Uri(m_Settings.LoginServerApi).AbsolutePath && request.HttpMethod == "POST")
                Reply(context, Token(ReadForm(request)));
            else if (path == "/api/open/login/send-sms-code")
                Reply(context, 200, SendSmsCode(request.QueryString["PhoneNumber"]));
            else if (path == "/api/rmserver/service-entry")
                Reply(context, User(request) == null ? Unauthorized() : Answer(200, ServiceEntry()));
            else if (path == "/api/rmserver/service-entry/app-navigations")
                Reply(context, User(request) == null ? Unauthorized() : Answer(200, Navigations(request.QueryString["clusterName"])));
            else if (path == "/api/blob/file" && request.HttpMethod == "POST")
                Reply(context, User(request) == null ? Unauthorized() : Upload(User(request), request));
            else if (blob.Length == 6 && path.StartsWith("/api/blob/file/") && blob[5] == "download-info")
                Reply(context, User(request) == null ? Unauthorized() : DownloadInfo(blob[4]));
            else if (blob.Length == 6 && path.StartsWith("/api/blob/file/") && blob[5] == "download")
                Download(context, blob[4]);
            else
                Reply(context, 404, Error("not_found", "no such service: " + path));
        }

        // ---- login server

        KeyValuePair<int, JObject> Token(NameValueCollection form)
        {
            if (form["client_id"] != "open.admin")
                return Answer(400, Error("invalid_client", "未知的客户端"));
            Account account = null;
            string method = form["grant_type"];
            switch (method)
            {
                case "password":
                    account = m_Accounts.ByPhone(form["username"]);
                    if (account == null || account.Password != form["password"])
                        return Answer(400, Error("invalid_grant", "账号或密码错误"));
                    break;
                case "sms_code":
                    SmsCode sms;
                    string token = form["sms_code_token"] ?? "";
                    if (!m_Codes.TryGetValue(token, out sms) || sms.Expires < Tokens.Now() || sms.Phone != form["phoneNumber"]
                        || int.Parse(sms.Code) != ParseInt(form["sms_code"]))
                        return Answer(400, Error("invalid_grant", "验证码错误或已过期"));
                    m_Codes.Remove(token);
                    account = m_Accounts.ByPhone(sms.Phone);
                    break;
                case "auto_login":
                    JObject claims = m_Tokens.Check(form["auto_login_token"], "access") ?? m_Tokens.Check(form["auto_login_token"], "refresh");
                    account = claims == null ? null : m_Accounts.ById((string)claims["sub"]);
                    if (account == null)
                        return Answer(400, Error("invalid_grant", "登录已失效，请重新登录"));
                    break;
                default:
                    return Answer(400, Error("unsupported_grant_type", "不支持的登录方式"));
            }
            Console.WriteLine("web: " + method + " login of " + account.Phone + " (" + account.Id + ")");
            return Answer(200, new JObject
            {
                ["access_token"] = m_Tokens.Issue(account, method, "access", AccessLifetime),
                ["expires_in"] = AccessLifetime,
                ["token_type"] = "Bearer",
                ["refresh_token"] = m_Tokens.Issue(account, method, "refresh", RefreshLifetime),
                ["scope"] = "openid profile offline_access",
            });
        }

        JObject SendSmsCode(string phone)
        {
            if (phone == null || phone.Length != 11 || m_Accounts.ByPhone(phone) == null)
                return new JObject { ["result"] = false, ["messageToken"] = "", ["errorMessage"] = "该手机号未注册" };
            byte[] random = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(random);
            string token = BitConverter.ToString(random).Replace("-", "").ToLowerInvariant();
            string code = (100000 + (int)(BitConverter.ToUInt32(random, 0) % 900000)).ToString();
            m_Codes[token] = new SmsCode { Phone = phone, Code = code, Expires = Tokens.Now() + SmsLifetime };
            Console.WriteLine("SMS to " + phone + ": your login code is " + code);
            return new JObject { ["result"] = true, ["messageToken"] = token, ["errorMessage"] = "" };
        }

        /// <summary>
        /// The claims of the request's bearer token, if this stand-in issued it.
        /// </summary>
        JObject User(HttpListenerRequest request)
        {
            string auth = request.Headers["authorization"] ?? "";
            return auth.StartsWith("Bearer ") ? m_Tokens.Check(auth.Substring(7), "access") : null;
        }

        // ---- service entry

        JObject ServiceEntry()
        {
            return new JObject
            {
                ["gateway_HostAddress"] = m_Settings.GameHost,
                ["gateway_Port"] = m_Settings.GamePort,
                ["sceneServerNodeName"] = m_Settings.SceneNode,
                ["vmServerNodeName"] = m_Settings.VMNode,
            };
        }

        JObject Navigations(string cluster)
        {
            JArray items = new JArray();
            foreach (KeyValuePair<string, string> service in m_Settings.Services)
                items.Add(new JObject { ["name"] = service.Key, ["url"] = service.Value });
            items.Add(new JObject { ["name"] = "gateway", ["url"] = "tcp://" + m_Settings.GameHost + ":" + m_Settings.GamePort });
            return new JObject { ["clusterName"] = cluster, ["navigations"] = items };
        }

        // ---- file blobs

        KeyValuePair<int, JObject> Upload(JObject user, HttpListenerRequest request)
        {
            Dictionary<string, KeyValuePair<string, byte[]>> form = ReadMultipart(request);
            KeyValuePair<string, byte[]> file;
            if (!form.TryGetValue("File", out file) || string.IsNullOrEmpty(file.Key))
                return Answer(400, Error("invalid_request", "没有上传文件"));
            string container = Field(form, "FileContainerName");
            string folder = Field(form, "ParentFolderPath");
            string id = null;
            foreach (string meta in Directory.GetFiles(m_Blobs, "*.json"))
            {
                JObject old = JObject.Parse(File.ReadAllText(meta));
                if ((string)old["container"] == container && (string)old["folder"] == folder && (string)old["fileName"] == file.Key)
                {
                    if (Field(form, "OverrideExisting") != "true")
                        return Answer(400, Error("file_exists", "文件已存在: " + folder + file.Key));
                    id = (string)old["id"];
                }
            }
            id = id ?? Guid.NewGuid().ToString();
            JObject info = new JObject
            {
                ["id"] = id,
                ["creatorId"] = (string)user["sub"],
                ["lastModifierId"] = (string)user["sub"],
                ["fileName"] = file.Key,
                ["container"] = container,
                ["folder"] = folder,
                ["length"] = file.Value.Length,
            };
            File.WriteAllBytes(Path.Combine(m_Blobs, id), file.Value);
            File.WriteAllText(Path.Combine(m_Blobs, id + ".json"), info.ToString());
            Console.WriteLine("web: stored " + container + folder + file.Key + " (" + file.Value.Length + " bytes) as " + id);
            return Answer(200, new JObject { ["fileInfo"] = FileInfo(info) });
        }

        KeyValuePair<int, JObject> DownloadInfo(string id)
        {
            JObject info = Blob(id);
            if (info == null)
                return Answer(404, Error("not_found", "文件不存在: " + id));
            string url = m_Settings.WebRoot + "/api/blob/file/" + id + "/download";
            return Answer(200, new JObject
            {
                ["fileInfo"] = FileInfo(info),
                ["downloadInfo"] = new JObject
                {
                    ["downloadMethod"] = "GET",
                    ["downloadUrl"] = url,
                    ["previewUrl"] = url,
                    ["expectedFileName"] = info["fileName"],
                    ["token"] = "",
                },
            });
        }

        void Download(HttpListenerContext context, string id)
        {
            JObject info = Blob(id);
            if (info == null)
            {
                Reply(context, 404, Error("not_found", "文件不存在: " + id));
                return;
            }
            byte[] data = File.ReadAllBytes(Path.Combine(m_Blobs, id));
            context.Response.ContentType = "application/octet-stream";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }

        JObject Blob(string id)
        {
            string meta = Path.Combine(m_Blobs, Path.GetFileName(id) + ".json");
            return File.Exists(meta) ? JObject.Parse(File.ReadAllText(meta)) : null;
        }

        static JObject FileInfo(JObject info)
        {
            return new JObject { ["id"] = info["id"], ["creatorId"] = info["creatorId"], ["lastModifierId"] = info["lastModifierId"], ["fileName"] = info["fileName"] };
        }

        // ---- HTTP

        static KeyValuePair<int, JObject> Answer(int status, JObject body)
        {
            return new KeyValuePair<int, JObject>(status, body);
        }

        static KeyValuePair<int, JObject> Unauthorized()
        {
            return Answer(401, Error("invalid_token", "登录已失效"));
        }

        static JObject Error(string error, string description)
        {
            return new JObject { ["error"] = error, ["error_description"] = description };
        }

        static void Reply(HttpListenerContext context, KeyValuePair<int, JObject> answer)
        {
            Reply(context, answer.Key, answer.Value);
        }

        static void Reply(HttpListenerContext context, int status, JObject body)
        {
            byte[] data = Encoding.UTF8.GetBytes(body.ToString(Newtonsoft.Json.Formatting.None));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
            Console.WriteLine("web:   -> " + status);
        }

        static int ParseInt(string s)
        {
            int value;
            return int.TryParse(s, out value) ? value : -1;
        }

        static string Field(Dictionary<string, KeyValuePair<string, byte[]>> form, string name)
        {
            KeyValuePair<string, byte[]> value;
            return form.TryGetValue(name, out value) ? Encoding.UTF8.GetString(value.Value) : "";
        }

        static byte[] ReadBody(HttpListenerRequest request)
        {
            MemoryStream body = new MemoryStream();
            request.InputStream.CopyTo(body);
            return body.ToArray();
        }

        static NameValueCollection ReadForm(HttpListenerRequest request)
        {
            return HttpUtility.ParseQueryString(Encoding.UTF8.GetString(ReadBody(request)));
        }

        /// <summary>
        /// The parts of a multipart/form-data body by name: (file name or null, content).
        /// </summary>
        static Dictionary<string, KeyValuePair<string, byte[]>> ReadMultipart(HttpListenerRequest request)
        {
            Dictionary<string, KeyValuePair<string, byte[]>> parts = new Dictionary<string, KeyValuePair<string, byte[]>>();
            string type = request.ContentType ?? "";
            int at = type.IndexOf("boundary=");
            if (at < 0)
                return parts;
            byte[] body = ReadBody(request);
            byte[] boundary = Encoding.ASCII.GetBytes("--" + type.Substring(at + 9).Trim('"'));
            Encoding latin = Encoding.GetEncoding(28591);
            int start = IndexOf(body, boundary, 0);
            while (start >= 0)
            {
                int from = start + boundary.Length + 2;
                int next = IndexOf(body, boundary, from);
                if (next < 0)
                    break;
                int head = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), from);
                if (head > 0 && head < next)
                {
                    string headers = latin.GetString(body, from, head - from);
                    byte[] content = new byte[next - 2 - (head + 4)];
                    Array.Copy(body, head + 4, content, 0, content.Length);
                    string name = Attribute(headers, "name");
                    if (name != null)
                        parts[name] = new KeyValuePair<string, byte[]>(Attribute(headers, "filename"), content);
                }
                start = next;
            }
            return parts;
        }

        static string Attribute(string headers, string key)
        {
            string mark = " " + key + "=\"";
            int at = headers.IndexOf(mark);
            if (at < 0)
                mark = ";" + key + "=\"";
            at = headers.IndexOf(mark);
            if (at < 0)
                return null;
            at += mark.Length;
            return headers.Substring(at, headers.IndexOf('"', at) - at);
        }

        static int IndexOf(byte[] data, byte[] mark, int from)
        {
            for (int i = from; i <= data.Length - mark.Length; i++)
            {
                int j = 0;
                while (j < mark.Length && data[i + j] == mark[j])
                    j++;
                if (j == mark.Length)
                    return i;
            }
            return -1;
        }
    }
}
