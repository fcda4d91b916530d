/*
 * HTTP response handler that stores a key name and request method, then sends the request through
 * the CHttp singleton with itself as the handler. GetCurrentHttpMethod reports the stored method,
 * and the response, error, redirect and stream callbacks have empty bodies.
 */
using UnityEngine;
namespace GLib.Client
{
    public class LuaHttp : HTTP_Response_Handler
    {
        private string m_http_keyName;      // 请求名称
        private EMHTTP_METHOD m_httpMethod; // 类型

        public LuaHttp()
        {

        }

        ~LuaHttp()
        {
        }

        public void SendWebMessage(string keyName, EMHTTP_METHOD requestType, string szUrl, WWWForm data = null, string Authorization = "", byte[] bodyRaw = null)
        {
            m_http_keyName = keyName;
            m_httpMethod = requestType;

            // Key and method are stored before the request is sent, so they are in place before
            // any callback.
            CHttp.Instance.Request(requestType, szUrl, this, data, Authorization, bodyRaw);
        }

        //----------------------------------
        // HTTP_Response_Handler interface
        public EMHTTP_METHOD GetCurrentHttpMethod() { return m_httpMethod; }

        public void OnResponse(byte[] pContent, uint dwLen, string url)
        {
        }

        public void OnError(uint dwError, string url) { }
        public void OnLocation(string new_url, string url) { }

        public bool OnDataStream(byte[] pData, uint dwLen, float fProgress, string url)
        {
            return true;
        }
        //----------------------------------END
    }
}
