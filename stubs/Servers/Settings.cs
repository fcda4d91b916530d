// Stand-in servers' settings: read from the client's own ProductConfig.ini ([ProductIni]), so that the
// stand-ins listen where the client calls: the web services on the roots of the URLs they serve, the game server
// on ServerIP and the client's game port (9931, the port GHelp.GetIPPort gives when none is set).
using System;
using System.Collections.Generic;
using System.IO;

namespace Servers
{
    public class Settings
    {
        public const int DefaultGamePort = 9931;
        static readonly string[] s_WebKeys = { "ServerWebIP", "VMServerWebIP", "FileServerWebIP", "CourseServerApi", "SceneServerApi", "LoginServerApi" };
        // The services this stand-in serves (service entry and navigations, file blobs, login).
        static readonly string[] s_ServedKeys = { "ServerWebIP", "FileServerWebIP", "LoginServerApi" };

        public readonly Dictionary<string, string> Services = new Dictionary<string, string>();
        public readonly List<string> WebRoots = new List<string>();
        public string WebRoot;
        public string LoginServerApi;
        public string GameHost;
        public int GamePort = DefaultGamePort;
        public string SceneNode;
        public string VMNode;

        public Settings(string ini)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(ini))
            {
                int eq = line.IndexOf('=');
                if (eq > 0 && !line.StartsWith("[") && !line.StartsWith(";"))
                    values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            foreach (string key in s_WebKeys)
            {
                string url;
                if (!values.TryGetValue(key, out url) || url == "")
                    continue;
                Services[key] = url;
                if (Array.IndexOf(s_ServedKeys, key) < 0)
                    continue;
                Uri uri = new Uri(url);
                string root = uri.Scheme + "://" + uri.Authority;
                if (!WebRoots.Contains(root))
                    WebRoots.Add(root);
            }
            WebRoot = WebRoots.Count > 0 ? WebRoots[0] : "http://127.0.0.1";
            values.TryGetValue("LoginServerApi", out LoginServerApi);
            values.TryGetValue("ServerIP", out GameHost);
            values.TryGetValue("ServerNode", out SceneNode);
            values.TryGetValue("vmServerNodeName", out VMNode);
            // The stand-in game server is the scene server too; it goes by this name when the ini
            // names none.
            if (string.IsNullOrEmpty(SceneNode))
                SceneNode = "scene-" + (values.ContainsKey("ClusterName") ? values["ClusterName"] : "pro");
        }
    }
}
