/*
 * Module wrapper that sends HTTP requests through LuaHttp: Response builds a new LuaHttp for each
 * call and forwards all of its arguments. The module lifecycle hooks do nothing, and Create always
 * returns true.
 */
using UnityEngine;

namespace GLib.Client
{
    public class LuaHttpClient : GLib.Common.ILuaHttpClient
    {
        public LuaHttpClient()
        {
        }

        ~LuaHttpClient()
        {
        }

        public string ModuleName { get; set; }

        public GLib.Common.EMModuleLoadState ModuleLoadState { get; set; }

        public float Progress { get; set; }
        //-------------------------------
        public bool Create()
        {
            // Nothing to load, so module creation never fails.
            return true;
        }

        public void FixedUpdate()
        {
        }

        public void LateUpdate()
        {
        }

        public void OnMessage(GLib.Common.SGameMsgHead head, GLib.CPacketRecv package)
        {
        }

        public void Release()
        {
        }

        /// <summary>
        /// A new LuaHttp is made for each call, so concurrent requests do not share key or method
        /// state.
        /// </summary>
        public void Response(string keyName, EMHTTP_METHOD requestType, string szUrl, WWWForm data = null, string Authorization = "", byte[] bodyRaw = null)
        {
            LuaHttp request = new LuaHttp();
            // Form data, authorization header string and raw body are passed through unchanged,
            // with the same defaults as SendWebMessage.
            request.SendWebMessage(keyName, requestType, szUrl, data, Authorization, bodyRaw);
        }

        public void Update()
        {
        }
    }
}
