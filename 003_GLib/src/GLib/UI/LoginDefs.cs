using System;

namespace GLib.UI
{
    /// <summary>
    /// The tokens the login check answers with (JSON).
    /// </summary>
    [Serializable]
    public class LoginCheckNode
    {
        public string access_token;
        public string refresh_token;
    }

    /// <summary>
    /// Where the gateway and the scene and VM server nodes are.
    /// </summary>
    public class ServiceEntryDef
    {
        public string gateway_HostAddress;
        public int gateway_Port;
        public string sceneServerNodeName;
        public string vmServerNodeName;
    }

    /// <summary>
    /// The login information LoginManager sends out with its login-finished event.
    /// </summary>
    public class LoginInfos
    {
    }
}
