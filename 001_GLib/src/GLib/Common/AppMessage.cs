/*
 * Builds a POST form of device and build identifiers and serves as a singleton HTTP response
 * handler that reports the Unity web POST method. The radid, rsid and mac values come from the
 * platform plugin the first time they are needed and are then cached in instance fields, so later
 * forms reuse them without another plugin call. Version and platform name are read fresh for every
 * form. Of the handler callbacks, only the data-stream one returns a value, and it is always true.
 */
using System;


using UnityEngine;

using GLib;

namespace GLib.Common
{
    public class AppMessage : Singleton<AppMessage>, HTTP_Response_Handler
    {
        public AppMessage()
        {
        }


        public void SendAppStart()
        {
        }

        public void SendAppEnd()
        {
        }
        /// <summary>
        /// 生成一个POST表单
        /// </summary>
        private WWWForm GetFrom()
        {
            // Null or empty cache triggers a plugin query; if the plugin itself returns empty, the
            // query is repeated on the next call.
            string radid = this._radid;
            if (string.IsNullOrEmpty(radid))
            {
                this._radid = PluginPlatform.Instance.Plugin().Radid();
                radid = this._radid;
            }
            string rsid = this._rsid;
            if (string.IsNullOrEmpty(rsid))
            {
                this._rsid = PluginPlatform.Instance.Plugin().Rsid();
                rsid = this._rsid;
            }
            string mac = this._mac;
            if (string.IsNullOrEmpty(mac))
            {
                this._mac = PluginPlatform.Instance.Plugin().GetMac();
                mac = this._mac;
            }
            string version = ProductConfig.Version;
            string platform = ResUtil.GetCurrentPlatformName();
            // The form comes from the GSpawnPool object pool via GetObjectItem rather than being
            // constructed here.
            WWWForm form = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<WWWForm>();
            // Five text fields are added: mac, radid, rsid, version and platform.
            form.AddField("mac", mac);
            form.AddField("radid", radid);
            form.AddField("rsid", rsid);
            form.AddField("version", version);
            form.AddField("platform", platform);
            return form;
        }
        #region 接口实现
        /// <summary>
        /// 获取当前方式，这里是POST
        /// </summary>
        public EMHTTP_METHOD GetCurrentHttpMethod()
        {
            return EMHTTP_METHOD.EHHTTP_METHOD_UNITYWEB_POST;
        }
        /// <summary>
        /// POST：json数据，数据体
        /// </summary>
        public bool OnDataStream(byte[] pData, uint dwLen, float fProgress, string url)
        {
            return true;
        }

        /// <summary>
        /// POST：错误接口
        /// </summary>
        public void OnError(uint dwError, string url)
        {
        }
        /// <summary>
        /// POST：跳转接口
        /// </summary>
        public void OnLocation(string new_url, string url)
        {
        }
        /// <summary>
        /// POST：结束返回接口
        /// </summary>
        public void OnResponse(byte[] pContent, uint dwLen, string url)
        {
        }

        #endregion
        /// <summary>
        /// Cached identifiers start empty so the first GetFrom call fills them from the plugin.
        /// </summary>
        private string _radid = "";
        private string _rsid = "";
        private string _mac = "";
    }
}
