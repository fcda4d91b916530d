/*
 * Gathers the client's shared settings and engine shortcuts in one static class. Private static
 * fields hold process-wide values such as the server address, URLs, layout mode, scores and UI
 * flags. Thin wrappers reach the engines on GlobalGame.Instance. Configuration setters mostly keep
 * the first non-empty value, and getters fall back to WebURL values or built-in defaults. Windows,
 * tips, audio, lighting effects and entity views are requested by filling a command object, often
 * from the GSpawnPool pool, and firing it through the event engine or RenderViewProxy, so those
 * helpers need GlobalGame set up first. The rest are standalone utilities for string parsing,
 * XZ-plane region tests, texture capture and comparison, SkillContext packing and time formatting.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using game.schemes;
using GLib;
using Google.Protobuf;
using TMPro;
using game.scene;
using game.common;
using UnityEngine.Networking;

using System.Security;
using System.Text.RegularExpressions;
using UnityEngine.Events;
using System.Security.Cryptography;

namespace GLib.Common
{
	/// <summary>
	/// All members are static, so every field below is a single copy shared by the whole process; a
	/// value stored by one caller is what every later getter sees.
	/// </summary>
	public class GHelp
	{

        #region 接口参数(由XET脚本设置过来)
        //临时IP/接口/场景服/场景服的安装并行位置
        private static string TempIp = "";
        /// <summary>
        /// Scene-server node names; each is stored only by its first non-empty set call, and its
        /// getter turns an unset value into an empty string.
        /// </summary>
        private static string ServerSceneNode = "";
        private static string VMServerSceneNode = "";
        //web端的URL
        private static string LoadWebUrl = "";
        private static string ClusterName = "";
        /// <summary>
        /// Zero means no port has been set yet; both SetTempPort and GetIPPort treat 0 as the unset
        /// marker.
        /// </summary>
        private static  int TempPort = 0;
        /// <summary>
        /// Overwritten on every SetReleaseVer call; stays 0 until then.
        /// </summary>
        private static  int ReleaseVer = 0;

        //用户协议URL
        private static string UserAgreementUrl = "";
        //用户隐私URL
        private static string UserPrivacyUrl = "";
        /// <summary>
        /// 整个 product配表数据
        /// </summary>
        private static Dictionary<string, object> PropertiesDic = new Dictionary<string, object>();


		/// <summary>
		/// Replaced wholesale by SetPhoneAgreementUrl, which can also set it to null;
		/// GetPhoneAgreementUrl hands back the same dictionary object.
		/// </summary>
		private static Dictionary<string ,string> PhoneAgreementUrl = new Dictionary<string,string>();

        /// <summary>
        /// 判断首页地址是否通过config设置过，防止多端多次设置
        /// </summary>
        private static bool LoadWebConfigSet = false;
        /// <summary>
        /// 通用的Login窗口的地址
        /// </summary>
        private static string LoginUrl = "";
        /// <summary>
        /// 服务器发送的字符串数据集合
        /// </summary>
        private static Dictionary<string, object> NacigationProperties = new Dictionary<string, object>();



        /// <summary>
        /// 某些用户WEBAPI服务器地址配置
        /// </summary>
        private static Dictionary<string, string> WebApiUrls = new Dictionary<string, string>();

        /// <summary>
        /// Write-once default web URL; SetDefaultWebUrl mirrors it into WebURL.webUrl, and both URL
        /// getters below prefer it over WebURL.webUrl.
        /// </summary>
        private static string DefaultWebUrl = "";

        /// <summary>
        /// 横竖布局模式
        /// </summary>
        private static LayoutModel NowLayoutModel = LayoutModel.VerticalModel;

        #endregion

        #region Server参数

        // 城市变更暂存ID
        static string tempTargetID = "";

        /// <summary>
        /// Only SetAudState writes this, and only ever to true, so once a version match is found
        /// GetAudState keeps returning true for the rest of the process.
        /// </summary>
        static bool g_aud_version = false;
        /// <summary>
        /// First non-empty URL wins: later calls are ignored once DefaultWebUrl holds a value, and
        /// an empty argument leaves the slot open for a later caller.
        /// </summary>
        public static void SetDefaultWebUrl(string url)
        {
            if (string.IsNullOrEmpty(GHelp.DefaultWebUrl) && !string.IsNullOrEmpty(url))
            {
                GHelp.DefaultWebUrl = url;
                // Keeping WebURL.webUrl in step means code that reads WebURL directly sees the
                // same address as GetDefaultWebUrl.
                WebURL.webUrl = url;
            }
        }
        /// <summary>
        /// Stores a per-key web API address for GetWebApiUrl. An empty url is dropped, and a key
        /// that already has an entry keeps its first value.
        /// </summary>
        public static void SetWebApiUrl(string key, string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            if (!WebApiUrls.ContainsKey(key))
            {
                WebApiUrls[key] = url;
            }
        }
        /// <summary>
        /// The IP is taken only while TempIp is empty, so the first non-empty value sticks; passing
        /// an empty string changes nothing and leaves room for a later call.
        /// </summary>
        public static void SetTempIP(string t)
        {
            if (string.IsNullOrEmpty(GHelp.TempIp))
            {
                GHelp.TempIp = t;
            }
        }
        /// <summary>
        /// Only applies while the port is still 0. GetIPPort writes its fallback port into the same
        /// field, so once GetIPPort has run, a later SetTempPort call is ignored.
        /// </summary>
        public static void SetTempPort(int t)
        {
            if (GHelp.TempPort == 0)
            {
                GHelp.TempPort = t;
            }
        }
        public static void SetServerSceneNode(string t)
        {
            if (string.IsNullOrEmpty(GHelp.ServerSceneNode))
            {
                GHelp.ServerSceneNode = t;
            }
        }
        public static void SetVMServerSceneNode(string t)
        {
            if (string.IsNullOrEmpty(GHelp.VMServerSceneNode))
            {
                GHelp.VMServerSceneNode = t;
            }
        }
        /// <summary>
        /// Stores the home-page URL. A call with isConfigSet true always wins and locks the value
        /// against later calls that leave isConfigSet false; those plain calls only apply while no
        /// config call has happened. Empty input is ignored before the lock is touched.
        /// </summary>
        public static void SetLoadWebUrl(string t, bool isConfigSet = false)
        {
            if (string.IsNullOrEmpty(t))
            {
                return;
            }
            if (isConfigSet)
            {
                // The lock is only ever raised here and never cleared, so after one config call
                // every plain call becomes a no-op.
                LoadWebConfigSet = isConfigSet;
            }
            if (LoadWebConfigSet == false || isConfigSet == true)
            {
                LoadWebUrl = t;
                TRACE.TraceLn("===首页地址：" + LoadWebUrl);
                if (!string.IsNullOrEmpty(t))
                {
                    // The Uri constructor throws on a string that is not an absolute URI;
                    // LoadWebUrl has already been assigned by then.
                    Uri urls = new Uri(t);
                    if (urls != null)
                    {
                        WebURL.LoadDomainName = string.Format("{0}://{1}", urls.Scheme, urls.Host);
                    }
                }
            }
        }
        /// <summary>
        /// Unlike the first-wins setters above, this and the next several setters overwrite their
        /// field on every call.
        /// </summary>
        public static void SetClusterName(string t)
        {
            ClusterName = t;
        }
        public static void SetReleaseVer(int i)
        {
            ReleaseVer = i;
        }
        public static void SetUserAgreementUrl(string t)
        {
            UserAgreementUrl = t;
        }
        public static void SetUserPrivacyUrl(string t)
        {
            UserPrivacyUrl = t;
        }
        /// <summary>
        /// Stores the caller's dictionary reference itself, so later changes the caller makes to
        /// that dictionary show through GetPropertiesDic; null is accepted too.
        /// </summary>
        public static void SetPropertiesDic(Dictionary<string, object> d)
        {
            PropertiesDic = d;
        }
        public static void SetPhoneAgreementUrl(Dictionary<string, string> d)
        {
            PhoneAgreementUrl = d;
        }
        /// <summary>
        /// First non-empty login URL wins; GetLoginUrl falls back to WebURL.LoginUrl while nothing
        /// is stored.
        /// </summary>
        public static void SetLoginUrl(string t)
        {
            if (string.IsNullOrEmpty(GHelp.LoginUrl) && !string.IsNullOrEmpty(t))
            {
                GHelp.LoginUrl = t;
            }
        }
        /// <summary>
        /// 新艺术专用方法
        /// </summary>
        /// <param name="crafts"></param>
        static ArtsCrafts m_NowArtsCrafts;
        /// <summary>
        /// SetCamera reads this value to decide whether to fire the extra Ornaments or MakiE
        /// events, so it needs to be set before camera moves.
        /// </summary>
        public static void SetTechnology(ArtsCrafts crafts)
        {
            m_NowArtsCrafts = crafts;
        }
            
        /// <summary>
        /// Returns the enum's default value until SetTechnology has been called.
        /// </summary>
        public static ArtsCrafts GetTechnology()
        {
            return m_NowArtsCrafts;
        }


        /// <summary>
        /// 新艺术专用方法
        /// </summary>
        /// <param name="crafts"></param>
        public static void SetLanguage(LanguageState state)
        {
            // Nothing is kept in GHelp; the state goes straight to the LanguageData singleton.
            Singleton<LanguageData>.Instance.SetLanguageState(state);
        }

        /// <summary>
        /// ScreenModelScale, IsWidthSacle and PopupAuthorizedTips branch on this value, which
        /// starts as VerticalModel.
        /// </summary>
        public static void SetLayoutModel(LayoutModel layoutModel)
        {
            NowLayoutModel = layoutModel;
        }
        /// <summary>
        /// 新艺术baby母本宽高比 W/H
        /// </summary>
        static Vector2 m_VerticalResolution;
        /// <summary>
        /// Stored only for GetVerticalResolution; it is the zero vector until set.
        /// </summary>
        public static void SetVerticalWidthOrHeight(Vector2 vecVertical)
        {
            m_VerticalResolution = vecVertical;
        }

        /// <summary>
        /// navigation专属属性
        /// 布局、颜色、标题、工具条、路由(上下文)
        /// </summary>
        /// <param name="pro"></param>
        public static void SetNavigationProperties(Dictionary<string, object> pro)
        {
            // A null dictionary is ignored, so this setter never makes the navigation properties
            // null and the previous set stays in place.
            if (pro != null)
            {
                NacigationProperties = pro;
            }
        }

        /// <summary>
        /// Prefers the write-once DefaultWebUrl and otherwise returns whatever WebURL.webUrl
        /// currently holds.
        /// </summary>
        public static string GetDefaultWebUrl()
        {
            if (!string.IsNullOrEmpty(GHelp.DefaultWebUrl))
            {
                return DefaultWebUrl;
            }
            return WebURL.webUrl;
        }

        /// <summary>
        /// Three-step fallback: the per-key address from SetWebApiUrl, then DefaultWebUrl, then
        /// WebURL.webUrl. A null key makes ContainsKey throw.
        /// </summary>
        public static string GetWebApiUrl(string key)
        {
            if (WebApiUrls.ContainsKey(key))
            {
                if (!string.IsNullOrEmpty(WebApiUrls[key]))
                {
                    return WebApiUrls[key];
                }
            }
            if (!string.IsNullOrEmpty(GHelp.DefaultWebUrl))
            {
                return DefaultWebUrl;
            }
            return WebURL.webUrl;
        }

        /// <summary>
        /// Returns a built-in fallback address when no IP was set, without storing it, so SetTempIP
        /// can still take effect afterwards.
        /// </summary>
        public static string GetIP()
        {
            if (string.IsNullOrEmpty(GHelp.TempIp))
            {
                return "192.168.1.32";
            }
            return GHelp.TempIp;
        }
        /// <summary>
        /// Unlike GetIP, the fallback port is written into TempPort, which locks the port: a
        /// SetTempPort call made after this returns is ignored.
        /// </summary>
        public static  int GetIPPort()
        {
            if (GHelp.TempPort == 0)
            {
                GHelp.TempPort = 9931;
            }

            return GHelp.TempPort;
        }

        /// <summary>
        /// Null and empty both come back as an empty string, so callers never see null.
        /// </summary>
        public static string GetServerSceneNode()
        {
            if (string.IsNullOrEmpty(GHelp.ServerSceneNode))
            {
                return "";
            }
            return GHelp.ServerSceneNode;
        }
        public static string GetVMServerSceneNode()
        {
            if (string.IsNullOrEmpty(GHelp.VMServerSceneNode))
            {
                return "";
            }
            return GHelp.VMServerSceneNode;
        }
        /// <summary>
        /// Falls back to WebURL.AppUrl while no home-page URL has been stored.
        /// </summary>
        public static string GetLoadWebUrl()
        {

            if (string.IsNullOrEmpty(LoadWebUrl))
            {
                return WebURL.AppUrl;
            }
            return LoadWebUrl;
        }
        public static string GetClusterName()
        {
            return ClusterName;
        }

        public static int GetReleaseVer()
        {
            return ReleaseVer;
        }

        /// <summary>
        /// Agreement and privacy URLs fall back to the WebURL defaults while unset or set to an
        /// empty string.
        /// </summary>
        public static string GetUserAgreementUrl()
        {
            if (string.IsNullOrEmpty(UserAgreementUrl))
            {
                return WebURL.UserAgreementUrl;
            }
            return UserAgreementUrl;
        }
        public static string GetUserPrivacyUrl()
        {
            if (string.IsNullOrEmpty(UserPrivacyUrl))
            {
                return WebURL.UserPrivacyUrl;
            }
            return UserPrivacyUrl;
        }
        /// <summary>
        /// Returns the stored reference, which is null if SetPropertiesDic was given null.
        /// </summary>
        public static Dictionary<string, object> GetPropertiesDic()
        {
            return PropertiesDic;
        }

        public static Dictionary<string, string> GetPhoneAgreementUrl()
        {
			return PhoneAgreementUrl;
		}

        public static string GetLoginUrl()
        {
            if (!string.IsNullOrEmpty(LoginUrl))
            {
                return LoginUrl;
            }
            return WebURL.LoginUrl;
        }

        /// <summary>
        /// Hands out the live dictionary; changes made by the caller affect what GetNavigatProByKey
        /// returns.
        /// </summary>
        public static Dictionary<string, object> GetNacigationProperties()
        {
            return NacigationProperties;
        }
        /// <summary>
        /// Returns null both when the key is missing and when it maps to null, so callers cannot
        /// tell those cases apart. A null key makes ContainsKey throw.
        /// </summary>
        public static object GetNavigatProByKey(string key)
        {
            object result = null;
            if (NacigationProperties != null && NacigationProperties.ContainsKey(key))
            {
                result = NacigationProperties[key];
            }
            return result;
        }
        /// <summary>
        /// Overwrites on every call; TempTargetID returns the last value, or an empty string if it
        /// was never set.
        /// </summary>
        public static void SetTempTargetID(string t)
        {
            tempTargetID = t;
        }
        public static string TempTargetID()
        {
            return tempTargetID;
        }

        public static LayoutModel GetLayoutModel() { return NowLayoutModel; }
        public static Vector2 GetVerticalResolution() { return m_VerticalResolution;}
        #endregion
        /// <summary>
        /// Shared counter behind GenSerialNumber: the first call returns 1, the next 2, and so on.
        /// Past int.MaxValue it wraps to negative values in the default unchecked context.
        /// </summary>
        static int nSerialNumber = 0;
        public static int GenSerialNumber()
        {
            nSerialNumber++;
            return nSerialNumber;
        }

        /// <summary>
        /// Reads GlobalGame.Instance without a null check, so it must only be called once the game
        /// object exists; the same holds for the other getters here that lack the check.
        /// </summary>
        public static IControlManager GetControlManager()
        {
            return GlobalGame.Instance.ControlManager;
        }

        /// <summary>
        /// The as-cast yields null when the engine returned by Api is not an IUpdateEngine.
        /// </summary>
        public static IUpdateEngine GetUpdateEngine()
        {
			return Api.GetUpdateEngine() as IUpdateEngine;
        }

        /// <summary>
        /// Null until SetCombinactionManager is called; nothing here creates one.
        /// </summary>
        static IG_CombinactionManager m_CombinactionManager;
        public static void SetCombinactionManager(IG_CombinactionManager g_CombinactionManager) {
            m_CombinactionManager = g_CombinactionManager;
        }
        public static IG_CombinactionManager GetCombinactionManager() {
            return m_CombinactionManager;
        }

        /// <summary>
        /// Starts as PC until SetSystemPlatform is called.
        /// </summary>
        static SystemPlatform m_curPlatform = SystemPlatform.PC;
        public static void SetSystemPlatform(SystemPlatform p) {
            m_curPlatform = p;
        }
        public static SystemPlatform GetSystemPlatform() {
            return m_curPlatform;
        }

        /// <summary>
        /// Defaults to true until SetUseSocket changes it.
        /// </summary>
        static bool m_useSocket = true;
        public static void SetUseSocket(bool isuse) {
            m_useSocket = isuse;
        }
        public static bool GetIsUseSocket() {
            return m_useSocket;
        }



        /// <summary>
        /// Running total: AddScores adds to it, and SetScore, which takes no argument, resets it to
        /// zero.
        /// </summary>
        static float m_Scores = 0;
        public static void AddScores(float scores)
        {
            m_Scores += scores;
        }
        public static void SetScore()
        {
            m_Scores = 0f;
        }
        public static float GetScores()
        {
            return m_Scores;
        }
        /// <summary>
        /// Per-task scores keyed by task id. AddTaskScores keeps the first score for an id and
        /// ignores later ones, and Compare feeds it.
        /// </summary>
        static Dictionary<int, float> m_TaskScores = new Dictionary<int, float>();
        public static void AddTaskScores(int taskid, float scores)
        {

            // A repeated task id leaves the stored score unchanged; ClearTaskScores is the only
            // way to record a new score for that id.
            if (!m_TaskScores.ContainsKey(taskid))
            {
                m_TaskScores.Add(taskid, scores);
            }
        }
        /// <summary>
        /// Returns the live dictionary, not a copy.
        /// </summary>
        public static Dictionary<int, float> GetTaskScores()
        {
            return m_TaskScores;
        }
        public static void ClearTaskScores()
        {
            m_TaskScores.Clear();
        }

        /// <summary>
        /// Starts at 1 and is stored exactly as given; no range check is applied.
        /// </summary>
        static float BGMusicValue = 1f;
        public static void SetBGMusicValue(float value)
        {
            BGMusicValue = value;
        }
        public static float GetBGMusicValue()
        {
            return BGMusicValue;
        }

        static string m_Mat_LastQiBanName = "";
        public static void SetLastMatQiBanName(string name) {
            m_Mat_LastQiBanName = name;
        }
        public static string GetLastMatQiBanName()
        {
            return m_Mat_LastQiBanName;
        }

        /// <summary>
        /// AddQiBanAligned replaces the stored value rather than adding to it; the value starts at
        /// 1.
        /// </summary>
        static int m_QiBanAligneds = 1;
        public static void AddQiBanAligned(int index) {
            m_QiBanAligneds = index;
        }
        public static int GetQiBanAligneds() {
            return m_QiBanAligneds;
        }

        static string m_DaMoQiBan = "";
        public static void SetDaMoQiBan(string name) {
            m_DaMoQiBan = name;
        }
        public static string GetDaMoQiBan() {
            return m_DaMoQiBan;
        }

        static bool m_isRed = true;
        public static void SetRed(bool isRed) {
            m_isRed = isRed;
        }
        public static bool GetRed() {
            return m_isRed;
        }

        static bool m_isQuiz = true;//true 是题目 ,false是分析
        public static void SetQuiz(bool quiz) {
            m_isQuiz = quiz;
        }
        public static bool GetQuiz() {
            return m_isQuiz;
        }

        /// <summary>
        /// Holds -1 until SetAvatarIndex stores a value.
        /// </summary>
        static int m_AvatarIndex = -1;
        public static void SetAvatarIndex(int index) {
            m_AvatarIndex = index;
        }
        public static int GetAvatarIndex() {
            return m_AvatarIndex;
        }

        static ISTaskType m_taskType = ISTaskType.None;
        /// <summary>
        /// 通知模块的记录上一个场景 
        /// </summary>
        /// <param name="taskType"></param>
        public static void SetTaskType(ISTaskType taskType)
        {
            m_taskType = taskType;
        }
        public static ISTaskType GetTaskType()
        {
            return m_taskType;
        }

        /// <summary>
        /// Raw flag; GetUpdateDefine may override it from the product ini.
        /// </summary>
        static bool m_isUpdateDefine = false;
        public static void SetUpdateDefine(bool isUpdateDefine) {
            m_isUpdateDefine = isUpdateDefine;
        }
        /// <summary>
        /// A ProductIni value of 1 for "UpdateOnlyStart" forces false no matter what
        /// SetUpdateDefine stored; any other value, including a missing key read as 0, returns the
        /// flag.
        /// </summary>
        public static bool GetUpdateDefine() {
            int updateDefine = Singleton<ProductIni>.Instance.GetInt("UpdateOnlyStart",0);
            if (updateDefine == 1)
                return false;
            return m_isUpdateDefine;
        }
        /// <summary>
        /// Compares this build's version tag with each semicolon-separated entry from the server
        /// and returns true on the first exact match. A miss returns false but leaves g_aud_version
        /// as it was.
        /// </summary>
        public static bool SetAudState(string p)
        {
            //8.0_163_123;8.9_23
            bool result = false;
            if (!string.IsNullOrEmpty(p))
            {
                string[] audStates = p.Split(';');
                foreach (string it in audStates)
                {
                    // The tag is rebuilt for each entry. On iOS it is the bare
                    // ProductConfig.Version; elsewhere Radid and Rsid are appended with
                    // underscores, so version 2.1 with 40 and 7 becomes "2.1_40_7".
                    string newVersion = ProductConfig.Version;
                    // The platform name must equal "IOS" exactly for the bare-version form to be
                    // used.
                    if (!(ResUtil.GetCurrentPlatformName().Equals("IOS")))
                    {
                        newVersion = newVersion + "_" + PluginPlatform.Instance.Plugin().Radid() + "_" + PluginPlatform.Instance.Plugin().Rsid();
                        TRACE.TraceLn(newVersion + "  server:" + it);
                    }
                    if (newVersion.Equals(it))
                    {
                        g_aud_version = true;
                        result = g_aud_version;
                        break;
                    }
                }
            }
            return result;
        }
        
        public static bool GetAudState()
        {
            return g_aud_version;
        }
        #region 功能引擎

        /// <summary>
        /// Returns null while GlobalGame.Instance is not yet created, so callers must check before
        /// using the engine.
        /// </summary>
        public static IEventEngine GetEventEngine()
        {
            if (GlobalGame.Instance == null)
            {
                return null;
            }
            return GlobalGame.Instance.EventEngine;
        }

        public static INetManager GetNetManager()
        {
            if (GlobalGame.Instance == null)
            {
                return null;
            }
            return GlobalGame.Instance.NetManager;
        }

        #endregion

        #region 实体接口
        /// <summary>
        /// 获取实体工厂接口
        /// </summary>
        /// <returns></returns>
        public static IEntityFactory GetEntityFactory()
        {
            return GlobalGame.Instance.EntityFactory;
        }

        #endregion


        #region 特效引擎相关接口
        public static IEffectViewManager GetEffectViewManager()
        {
            return GlobalGame.Instance.EffectViewManager;
        }
        #endregion

        public static IBuffClient GetBuffClient()
        {
            return GlobalGame.Instance.BuffClient;
        }

        public static IEffectClient GetEffectClient()
        {
            return GlobalGame.Instance.EffectClient;
        }

        /// <summary>
        /// Null-safe like GetEventEngine; GetHero relies on this.
        /// </summary>
        public static IEntityClient GetEntityClient()
        {
            if (GlobalGame.Instance == null)
            {
                return null;
            }
            return GlobalGame.Instance.EntityClient;
        }

        #region 玩家接口
        /// <summary>
		/// 检查是否是重玩一天
		/// </summary>
		/// <returns></returns>
		public static bool CheckAppFristRun()
        {
            if (PlayerPrefs.GetInt("AppFristRun", 0) == 1)
            {
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// 通用发送事件接口。
        /// 说明：为调用Logic引擎中的事件引擎的发送接口提供简化的方式，方便用户使用。
        /// 不限制与LogicEngine内部的事件引擎是分离接口。
        /// </summary>
        /// <param name="wEventID">Ws event I d.</param>
        /// <param name="bSrcType">发送者类型，表示发送者从属于哪个引擎.取值范围为:多个枚举;</param>
        /// <param name="dwSrcID">说明:发送者为HREENTITY时,表示哪个实体,为0时表示没有指定实体.</param>
        /// <param name="pContext">Index.</param>
        public static void FireExecute(ushort wEventID, byte bSrcType, uint dwSrcID = 0, System.Object pContext = null)
        {
            // Events fired before GlobalGame or its event engine exist are dropped silently. Most
            // helpers in this class send through here, so they behave the same way.
            if (GlobalGame.Instance == null)
            {
                return;
            }
            IEventEngine eventEng = GlobalGame.Instance.EventEngine;
            if (eventEng == null)
            {
                return;
            }
            eventEng.FireExecute(wEventID, bSrcType, dwSrcID, pContext);
        }

        /// <summary>
        /// Returns false when there is no event engine, but GlobalGame.Instance itself is
        /// dereferenced without a check.
        /// </summary>
        public static bool FireVote(ushort wEventID, byte bSrcType, uint dwSrcID, System.Object pContext)
        {
            IEventEngine eventEng = GlobalGame.Instance.EventEngine;
            if (eventEng == null)
            {
                return false;
            }
            return eventEng.FireVote(wEventID, bSrcType, dwSrcID, pContext);

        }
        /// <summary>
        /// 发送一个UI异步通知消息
        /// </summary>
        public static void sendUIAysncCommand(WindowModel pModel, ushort wEventID, byte bSrcType, uint dwSrcID, System.Object pContext)
        {
            // A pContext that is already a cmd_AsyncBase is reused and its wModel overwritten.
            // Anything else, including null, is replaced by a fresh cmd_AsyncBase and is not
            // forwarded.
            cmd_AsyncBase windowCmdAsyn = null;
            if (pContext == null || !(pContext is cmd_AsyncBase))
            {
                windowCmdAsyn = new cmd_AsyncBase();
            }
            else
            {
                windowCmdAsyn = pContext as cmd_AsyncBase;
            }
            windowCmdAsyn.wModel = pModel;
            GlobalGame.Instance.EventEngine.FireExecute(wEventID, bSrcType, dwSrcID, windowCmdAsyn);
        }
        /// <summary>
        /// 获取实体指定的路径节点
        /// 非寻路系统下的，路径节点
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public static List<Vector3> GetEntiyiPathInfoList(long uid)
        {
            // The entity for uid must exist: the result of Get is used directly, before the
            // factory null check.
            uint entityViewID = GlobalGame.Instance.EntityClient.Get(uid).GetEntityViewID();
            IEntityFactory factory = GHelp.GetEntityFactory();
            if (factory == null)
            {
                return null;
            }
            return factory.GetPathList(entityViewID);
        }

        /// <summary>
        /// 从对象池中拿对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public static T GetObjectItem<T>() where T : cmd_Base, new()
        {
            // Returns null when the pool is not yet alive. Callers below write to the returned
            // object straight away, so they need the pool to exist.
            if (MonoBehaviourEX<GSpawnPool>.Instance == null)
                return default(T);
            return MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<T>();
        }
        /// <summary>
        /// 从缓存对象池中拿对象                       
        /// </summary>
        public static T GetObjectItemEx<T>() where T : cmd_Base, new()
        {
            T t = default(T);
            t = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<T>();
            if (t != null)
            {
                t.IncRef();
            }
            return t;
        }
        /// <summary>
        /// 存放对象到缓存对象池中
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item"></param>
        public static void RecycleObjectItemEx<T>(T item) where T : cmd_Base, new()
        {
            // Each call drops one reference, and the object goes back to the pool cache only when
            // no references remain. An object taken once with GetObjectItemEx and recycled once
            // goes straight back; if a second reference was added, the first recycle only lowers
            // the count.
            if (item == null) return;
            item.DecRef();
            if (item.GetRefCount() > 0) return;
            // Reset runs before the object is cached, so the next caller to draw it from the pool
            // gets a cleared object.
            item.ReSet();
            MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches<T>(item);
        }

        /// <summary>
        /// Both send helpers route through RenderViewProxy rather than the event engine, so unlike
        /// FireExecute there is no null guard.
        /// </summary>
        public static void sendControllerCommand(int cmdID, int nParam, string strParam, System.Object obj = null)
        {
            GlobalGame.Instance.RenderViewProxy.sendControllerCommand(cmdID, nParam, strParam, obj);
        }



        public static void sendEntityCommand(uint entityID, int cmdID, int nParam, string strParam, System.Object obj = null)
        {
            GlobalGame.Instance.RenderViewProxy.sendEntityCommand(entityID, cmdID, nParam, strParam, obj);
        }

        //黑屏之后的场景加载需要调用此方法
        public static void ChangeScene(uint mapID, Vector3 pos = default(Vector3), bool reloadIfAlreadyLoad = false)
        {
            // Only packs the request into a BlinkStart event; the scene change itself happens in
            // whichever handler listens for GREN_BLINK_START.
            BlinkStart FromBlink = new BlinkStart();
            FromBlink.mapID = mapID;
            FromBlink.pos = pos;
            FromBlink.reloadIfAlreadyLoad = reloadIfAlreadyLoad;
            GHelp.FireExecute(GameLogicDef.GREN_BLINK_START, (byte)EMEventSource.EVENTSOURCE_LOGIC, 0, FromBlink);
        }
        //客户端改动，进入场景完成后更改场景启动用此方法
        public static void BlinkEndChangeScene(uint mapID, Vector3 pos, bool reloadIfAlreadyLoad = false)
        {
            // The map id must exist in the map scheme, since mapInfo is used without a null check.
            MapInfoDef mapInfo = GlobalGame.Instance.SchemeCenter.GetMapInfo().GetMapInfoByID((int)mapID);
            // The blackening event is fired before the load info is handed to StageManager.
            GHelp.GetEventEngine().FireExecute(GameLogicDef.LAE_USERINTERFACE_MOVE_BLACKENING, (byte)EMEventSource.EVENTSOURCE_LOGIC, 0, null);
            gamelogic_LoadSceneInfo lodSceneInfo = new gamelogic_LoadSceneInfo();
            lodSceneInfo.strSceneName = mapInfo.SceneName;
            lodSceneInfo.nMapID = (uint)mapInfo.Id;
            lodSceneInfo.mPosition = pos;
            // The load info is passed with true and then given to RecycleObjectItemEx, so anything
            // StageManager keeps from it may be reset once the object returns to the pool.
            Singleton<StageManager>.Instance.OnUpdateFinish(lodSceneInfo, true);
            RecycleObjectItemEx(lodSceneInfo);
        }
        
        public static void FindQuitScene(uint CurSceneID, string CurSceneName)
        {
            SEventSceneQuit pSceneQuit;
            pSceneQuit = new SEventSceneQuit();
            pSceneQuit.nMapId = CurSceneID;
            pSceneQuit.strSceneName = CurSceneName;

            // The quit payload carries the current scene id and name and is fired under GNE_LOGIN.
            GHelp.FireExecute(GameLogicDef.GNE_LOGIN, (byte)EMEventSource.EVENTSOURCE_LOGIC, 0u, pSceneQuit);

        }

        /// <summary>
        /// 控制器发送光效命令
        /// </summary>
        /// <param name="effectID"></param>
        /// <param name="ptCenter"></param>
        /// <returns></returns>
        public static int CreateLightingEffect(uint effectID, Vector3 ptCenter, Transform parent = null)
        {
            // An effect id of 0 sends nothing and returns -1, which callers can treat as "no
            // effect created".
            if (effectID == 0)
            {
                return -1;
            }
            // The returned feedback id is the handle a caller later passes to CloseLightingEffect
            // to stop this particular instance.
            int feedbackid = GetUILightingEffectID();
            LightingEffectContext context = GetObjectItem<LightingEffectContext>();
            context.id = effectID;
            context.ptCenter = ptCenter;
            context.parent = parent;
            context.feedbackID = feedbackid;
            sendControllerCommand(GameLogicDef.GVT_SHOW_LIGHTING_EFFECT, (int)effectID, "", context);
            return feedbackid;
        }
        /// <summary>
        /// 控制器发送关闭光效命令
        /// </summary>
        /// <param name="efftectID"></param>
        public static void CloseLightingEffect(uint efftectID, int feedbackID)
        {
            // Id 0 is ignored, matching CreateLightingEffect, which never creates an effect for
            // it.
            if (efftectID == 0)
            {
                return;
            }
            LightingEffectStopContext lightingContext = GetObjectItem<LightingEffectStopContext>();
            lightingContext.id = efftectID;
            lightingContext.feedbackID = feedbackID;
            sendControllerCommand(GameLogicDef.GVT_STOP_LIGHTING_EFFECT, (int)efftectID, "", lightingContext);
        }

        /// <summary>
        /// Last handed-out lighting feedback id; 0 before the first call.
        /// </summary>
        static int m_nCurGetUILightingEffectID = 0;
        // 返回光效ID
        private static int GetUILightingEffectID()
        {
            // The counter resets only after it has exceeded 65535, so ids run 1, 2, …, 65535,
            // 65536, and the call after 65536 returns 1 again; ids are reused after wrapping.
            if (m_nCurGetUILightingEffectID > 65535)
            {
                m_nCurGetUILightingEffectID = 0;
            }
            m_nCurGetUILightingEffectID++;
            return m_nCurGetUILightingEffectID;
        }

        /// <summary>
        /// 播放背景音乐
        /// </summary>
        /// <param name="audioID"></param>
        /// <param name="audioTag1"></param>
        /// <param name="audioTag2"></param>
        /// <param name="volume"></param>
        /// <param name="isLoop"></param>
        /// <param name="followListener">是否跟随监听器,主要为了实现3D音效和3D音乐的效果</param>
        public static void PlayMusic(int audioID, string audioTag1, string audioTag2 = "", float volume = 1.0f, bool isLoop = false, bool followListener = true)
        {
            // The clip-less overload passes null, so SendPlayMusic leaves the context's clip field
            // untouched.
            SendPlayMusic(audioID, null, audioTag1, audioTag2, volume, isLoop, followListener);
        }

        public static void PlayMusic(int audioID, AudioClip audioClip, string audioTag1, string audioTag2 = "", float volume = 1.0f, bool isLoop = false, bool followListener = true)
        {
            SendPlayMusic(audioID, audioClip, audioTag1, audioTag2, volume, isLoop, followListener);
        }

        /// <summary>
        /// Fills a pooled play-music context and sends it as a controller command; fade-in is fixed
        /// at 0.1 seconds.
        /// </summary>
        private static void SendPlayMusic(int audioID, AudioClip audioClip, string audioTag1, string audioTag2, float volume, bool isLoop, bool followListener)
        {
            // Uses GSpawnPool.Instance directly, so the pool must exist; GetObjectItem's null
            // check is not applied here.
            gamelogic_PlayMusic playMusicContext = GSpawnPool.Instance.GetObjectItem<gamelogic_PlayMusic>();
            playMusicContext.audioAssetId = audioID;
            // clip and followListener are written only for a non-null clip and a true flag;
            // otherwise those fields keep whatever the object from GSpawnPool already carries.
            if (audioClip != null)
            {
                playMusicContext.clip = audioClip;
            }
            playMusicContext.fadeInTime = 0.1f;
            playMusicContext.loop = isLoop;
            if (followListener == true)
            {
                playMusicContext.followListener = followListener;
            }
            playMusicContext.Tag1 = audioTag1;
            playMusicContext.Tag2 = audioTag2;
            playMusicContext.volume = volume;

            sendControllerCommand(GameLogicDef.GVT_AUDIO_PLAYSOUND, 0, "", playMusicContext);
        }
        /// <summary>
        /// 停止背景音乐
        /// </summary>
        public static void StopMusic(int audioID, string tag, float fadeOutTime = 0, bool destory = true)
        {
            gamelogic_StopMusic stopMusicContext = GHelp.GetObjectItem<gamelogic_StopMusic>();
            stopMusicContext.audioAssetId = audioID;
            stopMusicContext.Tag = tag;
            stopMusicContext.fadeOutTime = fadeOutTime;
            stopMusicContext.destory = destory;
            sendControllerCommand(GameLogicDef.GVT_AUDIO_STOPSOUND, 0, "", stopMusicContext);
        }

        /// <summary>
        /// 暂停音频
        /// </summary>
        /// <param name="audioID"></param>
        /// <param name="tag"></param>
        public static void PauseMusic(int audioID, string tag)
        {
            gamelogic_PauseMusic pauseMusicContext = GHelp.GetObjectItem<gamelogic_PauseMusic>();
            pauseMusicContext.audioAssetId = audioID;
            pauseMusicContext.Tag = tag;
            sendControllerCommand(GameLogicDef.GVT_AUDIO_PAUSESOUND, 0, "", pauseMusicContext);
        }

        /// <summary>
        /// 恢复音频
        /// </summary>
        /// <param name="audioID"></param>
        /// <param name="tag"></param>
        public static void ResumeMusic(int audioID, string tag)
        {
            gamelogic_ResumeMusic resumeMusicContext = GHelp.GetObjectItem<gamelogic_ResumeMusic>();
            resumeMusicContext.audioAssetId = -1;
            resumeMusicContext.Tag = tag;
            sendControllerCommand(GameLogicDef.GVT_AUDIO_RESUMESOUND, 0, "", resumeMusicContext);
        }

        /// <summary>
        /// 设置音频音量
        /// </summary>
        /// <param name="audioID"></param>
        /// <param name="volume"></param>
        public static void SetMusicVolume(string tag, float volume = 1.0f, int audioAssetId = 0)
        {
            gamelogic_SetSoundVolume resumeMusicContext = GHelp.GetObjectItem<gamelogic_SetSoundVolume>();
            resumeMusicContext.audioAssetId = audioAssetId;
            resumeMusicContext.Tag = tag;
            resumeMusicContext.volume = volume;
            sendControllerCommand(GameLogicDef.GVT_SET_AUDIO_VOLUME, 0, "", resumeMusicContext);
        }

        public static void SetAudioState(string tag, bool bOn)
        {
            gamelogic_SetAudioState audioStateContext = GHelp.GetObjectItem<gamelogic_SetAudioState>();
            audioStateContext.tag = tag;
            audioStateContext.bOn = bOn;
            sendControllerCommand(GameLogicDef.GVT_SET_AUDIO_STATE, 0, "", audioStateContext);
        }

        /// <summary>
        /// Reads bPlay right after sending, so the answer is only meaningful if the command handler
        /// fills bPlay before sendControllerCommand returns.
        /// </summary>
        public static bool AudioIsPlay(int assetId)
        {
            gamelogic_AudioIsPlay audioPlayContext = GHelp.GetObjectItem<gamelogic_AudioIsPlay>();
            audioPlayContext.assetId = assetId;
            sendControllerCommand(GameLogicDef.GVT_GET_AUDIO_STESTATUS, 0, "", audioPlayContext);
            return audioPlayContext.bPlay;
        }

        /// <summary>
        ///获取 AudioClip
        /// </summary>
        /// <param name="strPath">绝对路径</param>
        /// <param name="actionBack">文件回调</param>
        public static void GetAudioClip(string strPath, Action<AudioClip> actionBack)
        {
            GResources.LoadAsync<AudioClip>(strPath, delegate (string path, AudioClip asset)
            {
                if (actionBack != null)
                {
                    actionBack(asset);
                }
            });
        }


        /// <summary>
        /// 设置TextMeshProUGUI字体颜色
        /// </summary>
        /// <param name="meshpro"></param>
        public static void SetSelectColor(TextMeshProUGUI meshpro)
        {
            string m_text = meshpro.text;
            if (m_text.Contains("<color=#FF9A31>"))
            {
                m_text = m_text.Replace("<color=#FF9A31>", "");
            }
            if (m_text.Contains("</color>"))
            {
                // Replace removes every closing tag in the string, including ones that closed
                // other colour spans inside the text.
                m_text = m_text.Replace("</color>", "");
            }
            if (m_text.Contains("<color=#D84837>"))
            {
                m_text = m_text.Replace("<color=#D84837>", "");
            }
            meshpro.text = string.Format("<color=#FF9A31>{0}</color>", m_text);
        }

        /// <summary>
        /// 设置TextMeshProUGUI字体颜色
        /// </summary>
        /// <param name="meshpro"></param>
        public static void SetUnSelectColor(TextMeshProUGUI meshpro)
        {
            string m_text = meshpro.text;
            if (m_text.Contains("<color=#FF9A31>"))
            {
                m_text = m_text.Replace("<color=#FF9A31>", "");
            }
            if (m_text.Contains("</color>"))
            {
                m_text = m_text.Replace("</color>", "");
            }
            if (m_text.Contains("<color=#D84837>"))
            {
                m_text = m_text.Replace("<color=#D84837>", "");
            }
            meshpro.text = string.Format("<color=#D84837>{0}</color>", m_text);
        }

        #region 头顶信息条
        /// <summary>
        /// Takes a ref-counted EntityViewItem, fires the create event, and returns the EntityViewID
        /// the handler wrote into it. The id is read after FireExecute returns, so the handler must
        /// fill it synchronously.
        /// </summary>
        public static int GetCreateEntityViewID(string path)
        {
            EntityViewItem item = GHelp.GetObjectItemEx<EntityViewItem>();
            item.prefabPath = path;
            GlobalGame.Instance.EventEngine.FireExecute(GameLogicDef.GVT_ENTITYVIEW_CREATE, (byte)EMEventSource.EVENTSOURCE_LOGIC, 0, item); /*广播实体创建事件 */
            return (int)item.EntityViewID;
        }
        /// <summary>
        /// Same as the path-only overload, but marks EntityType as 1 and then sends a body-part
        /// change with SkinID and the optional callback to the new view.
        /// </summary>
        public static int GetCreateEntityViewID(string path, int SkinID, UnityAction<GameObject> unityEvent = null)
        {
            EntityViewItem item = GHelp.GetObjectItemEx<EntityViewItem>();
            item.prefabPath = path;
            item.EntityType = 1;
            GlobalGame.Instance.EventEngine.FireExecute(GameLogicDef.GVT_ENTITYVIEW_CREATE, (byte)EMEventSource.EVENTSOURCE_LOGIC, 0, item); /*广播实体创建事件 */
            // The part change is addressed to the view id the create handler wrote, so creation
            // must already have finished by this point.
            ChangeEntitiyPart(item.EntityViewID, EntityParts.EntityPart_Body, SkinID, "", unityEvent);
            return (int)item.EntityViewID;
        }
        public static void DestroyEntity(uint EntityID)
        {
            // Uses a new object rather than the pool; only the entity id is carried.
            EntryView_Destroy Context = new EntryView_Destroy();
            Context.ENTITY_ID = EntityID;
            GlobalGame.Instance.EventEngine.FireExecute(GameLogicDef.GVT_ENTITYVIEW_DESTROY, (byte)EMEventSource.EVENTSOURCE_LOGIC, 0, Context);
        }

        /// <summary>
        /// 实体数据同步到实体视图层
        /// </summary>
        /// <param name="EntityID"></param>
        /// <param name="V3pos"></param>
        public static void EntityToviewSyncPos(uint EntityID, Vector3 V3pos)
        {
            // Copies the vector component by component into the sync command addressed to the same
            // entity id.
            var context = new cmd_creature_rigidbody_sync();
            context.nEntityID = EntityID;
            context.fPosition_x = V3pos.x;
            context.fPosition_y = V3pos.y;
            context.fPosition_z = V3pos.z;
            sendEntityCommand(EntityID, GameLogicDef.GVT_MOVE_SYNC_POS, 0, "", context);
        }
        /// <summary>
        /// 实体触发是事件和模拟是事件
        /// </summary>
        /// <param name="EntityID"></param>
        public static void EntityObjEvent(int EntityID)
        {
            cmd_creature_game context = new cmd_creature_game();
            context.EntityId = EntityID;
            // The int id is cast to uint for the command target, so a negative id becomes a large
            // unsigned value.
            sendEntityCommand((uint)EntityID, GameLogicDef.GVT_COMMND_EFFECT, 0, "", context);

        }
        /// <summary>
        /// 通过uid获取引擎中的实体IEntity
        /// </summary>
        /// <param name="UID"></param>
        /// <returns></returns>
        public static IEntity GetEntityByUID(long UID)
        {
            // UID 0 is treated as "no entity" and returns null without asking the entity client.
            if (UID == 0)
            {
                return null;
            }
            return GlobalGame.Instance.EntityClient.Get(UID);
        }
        /// <summary>
        /// 通过服务器传输过来的实体Ouid获取视图层实体的ViewID
        /// </summary>
        /// <param name="UID"></param>
        /// <returns></returns>
        public static uint GetEntityViewIDByUID(long UID)
        {
            // Returns 0 when the entity is not found. GetEntityClient returns null before
            // GlobalGame exists, and that result is used without a check.
            IEntity iEntity = GetEntityClient().Get(UID);
            if (iEntity == null)
            {
                return 0;
            }
            return iEntity.GetEntityViewID();
        }
        /// <summary>
        /// 获取主角
        /// </summary>
        /// <returns></returns>
        public static IPerson GetHero()
        {
            // Null when the entity client is not available yet; otherwise whatever the client
            // reports as the hero.
            IEntityClient entityClient = GetEntityClient();
            if (entityClient == null)
            {
                return null;
            }
            return entityClient.GetHero();
        }
        /// <summary>
        /// 返回实体的类型
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static EMtEntity_Class GetClassByEntityType(game.common.eEntityType t)
        {
            // Types not listed fall through and keep the Person default. Npc and Monster share one
            // class, and Goods, TreasureBox and GoldCoin all map to the goods class.
            EMtEntity_Class nClass = EMtEntity_Class.tEntity_Class_Person;
            switch (t)
            {
                case game.common.eEntityType.Player:
                    nClass = EMtEntity_Class.tEntity_Class_Person;
                    break;
                case game.common.eEntityType.Npc:
                case game.common.eEntityType.Monster:
                    nClass = EMtEntity_Class.tEntity_Class_Monster;
                    break;
                case game.common.eEntityType.Goods:
                    nClass = EMtEntity_Class.tEntity_IsClass_Goods;
                    break;
                case game.common.eEntityType.Pitfall:
                case game.common.eEntityType.Wall:
                    nClass = EMtEntity_Class.tEntity_Class_Trap;
                    break;
                case game.common.eEntityType.Portal:
                    nClass = EMtEntity_Class.tEntity_Class_Mast;
                    break;
                case game.common.eEntityType.Robot:
                    nClass = EMtEntity_Class.tEntity_Class_Tank;
                    break;
                case game.common.eEntityType.TreasureBox:
                    nClass = EMtEntity_Class.tEntity_IsClass_Goods;
                    break;
                case game.common.eEntityType.GoldCoin:
                    nClass = EMtEntity_Class.tEntity_IsClass_Goods;
                    break;
            }
            return nClass;
        }
        /// <summary>
        /// 获取实体的属性
        /// </summary>
        /// <param name="UID"></param>
        /// <returns></returns>
        public static int GetEntityNumProp(long UID, uint dwPropID)
        {
            // A zero UID and a missing entity both return 0, which cannot be told apart from a
            // real property value of 0.
            if (UID == 0)
            {
                return 0;
            }
            IEntity entity = GlobalGame.Instance.EntityClient.Get(UID);
            if (entity == null)
            {
                return 0;
            }
            return entity.GetNumProp(dwPropID);
        }
        /// <summary>
        /// 更换实体部位，视图层
        /// </summary>
        /// <param name="nEntityView"></param>
        /// <param name="part"></param>
        /// <param name="resID"></param>
        /// <param name="resPath"></param>
        public static void ChangeEntitiyPart(uint nEntityView, EntityParts part, int resID, string targetID = "", UnityAction<GameObject> unityEvent = null)
        {
            // The pooled context carries part, resource id, target id and callback to the view
            // addressed by nEntityView.
            ChangePartContextEx partContext = GHelp.GetObjectItem<ChangePartContextEx>();
            partContext.partID = part;
            partContext.resId = resID;
            partContext.strTargetID = targetID;
            partContext.unityEvent = unityEvent;
            sendEntityCommand(nEntityView, GameLogicDef.GVT_CHANGE_ENTITY_PART, 0, "", partContext);
        }
        #endregion
        #region 寻路
        /// <summary>
        /// 寻找路线
        /// </summary>
        /// <param name="targetPos"></param>
        /// <param name="entityGuid"></param>
        /// <returns></returns>
        public static List<Vector3> FindPathByHero(Vector3 targetPos, ref string entityGuid)
        {
            // Returns null when there is no hero. entityGuid is only written when a hero exists,
            // so otherwise it keeps the caller's value.
            List<Vector3> pathList = null;
            Vector3 heroPos = Vector3.zero;
            IPerson hero = GetHero();
            if (hero != null)
            {
                heroPos = hero.GetPosition();
                entityGuid = hero.GetStrGUID();
                // If the hero's part fetched with id 8 is an IPersonTankPart that reports
                // IsOnTank, both the start position and the guid come from the tank instead of the
                // hero.
                IPersonTankPart tankPart = hero.GetEntityPart(8) as IPersonTankPart;
                if (tankPart != null)
                {
                    if (tankPart.IsOnTank() == true)
                    {
                        heroPos = tankPart.GetTank().GetPosition();
                        entityGuid = tankPart.GetTank().GetStrGUID();
                    }
                }
                // The path runs from that start position to targetPos, as found by the navigation
                // manager.
                pathList = GlobalGame.Instance.NavigationManager.FindPath(heroPos, targetPos); //在寻路系统中寻找的路径表,默认自动生成到指定路径
            }
            return pathList;
        }
        #endregion
        #region UI交互部分
        /// <summary>
        /// 添加Wait等待Windows
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="objEventConsume"></param>
        public static void addWait(string msg)
        {
            TRACE.TraceLn(Api.NTR("打开Wait"));

            // The wait window and HideWait both use WindowModel.WaitingWin, so HideWait closes
            // what addWait opened.
            gamelogic_Waiting context = GHelp.GetObjectItem<gamelogic_Waiting>();
            context.szTips = msg;
            context.wModel = WindowModel.WaitingWin;
            context.aCommandState = AsyncCommandState.CreateCommmand;
            GHelp.FireExecute(GameLogicDef.GVT_ADD_WATING_WINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, context);
        }

        /// <summary>
        /// 隐藏Wait等待Windows
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="objEventConsume"></param>
        public static void HideWait()
        {
            TRACE.TraceLn(Api.NTR("关闭Wait"));

            cmd_AsyncBase context = GHelp.GetObjectItem<cmd_AsyncBase>();
            context.wModel = WindowModel.WaitingWin;
            GHelp.FireExecute(GameLogicDef.GVT_REMOVE_WATING_WINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, context);
        }

        /// <summary>
        /// 添加系统提示
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="text"></param>
        public static void addSystemTips(EMInfoPos pos, string text)
        {

            // Places the tip at InfoPos_ScreenTopCenterStop in white.
            addSystemTips(EMInfoPos.InfoPos_ScreenTopCenterStop, text, Color.white);

        }

        /// <summary>
        /// 添加系统提示
        /// objEventConsume
        /// color 字体的请用带透明度的16进制颜色
        /// </summary>
        public static void addSystemTips(EMInfoPos pos, string text, Color curColor)
        {
            // Only an exact empty string is rejected; null passes this check.
            if (text == string.Empty)
            {
                return;
            }
            // Positions are accepted only strictly between InfoPos_None and MaxInfoPosCount, which
            // relies on the enum order.
            if (pos == EMInfoPos.InfoPos_None || pos >= EMInfoPos.MaxInfoPosCount)
            {
                return;
            }
            gamelogic_SAddSystemTips context = GHelp.GetObjectItem<gamelogic_SAddSystemTips>();
            context.text = text;
            context.pos = (uint)pos;
            context.color = curColor;
            context.wModel = WindowModel.TipsWindow;
            context.aCommandState = AsyncCommandState.CreateCommmand;
            GHelp.GetEventEngine().FireExecute(GameLogicDef.GVT_ADD_SYSTIP, (byte)EMEventSource.EVENTSOURCE_NONE, 0, context);

        }

        /// <summary>
        /// Uses the fixed top-popup position and a fixed RGBA colour. The tip is dropped if no
        /// event engine exists.
        /// </summary>
        public static void addSystemTipsWithIcon(string text, EMFInfoIcon icon = EMFInfoIcon.None)
        {
            if (text == string.Empty)
            {
                return;
            }
            gamelogic_SAddSystemTips context = GHelp.GetObjectItem<gamelogic_SAddSystemTips>();
            if (context != null)
            {
                context.text = text;
                context.pos = (uint)EMInfoPos.InfoPos_TopPopup;
                context.color = new Color(1f, 0.5058824f, 0.0509804f, 1f);
                context.icon = icon;
                context.wModel = WindowModel.TipsWindow;
                context.aCommandState = AsyncCommandState.CreateCommmand;
                if (GHelp.GetEventEngine() != null)
                {
                    GHelp.GetEventEngine().FireExecute(GameLogicDef.GVT_ADD_SYSTIP, (byte)EMEventSource.EVENTSOURCE_NONE, 0, context);
                }
            }
        }

        #endregion

        public static EMGameSDKType GetConfigGameSDK()
        {
            // Every platform branch yields JL_DEV, so the result does not depend on the running
            // platform.
            EMGameSDKType gameType;
            if (Application.platform == UnityEngine.RuntimePlatform.Android)
            {
                gameType = EMGameSDKType.JL_DEV;
            }
            else if (Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
            {
                gameType = EMGameSDKType.JL_DEV;
            }
            else
            {
                gameType = EMGameSDKType.JL_DEV;
            }
            return gameType;
        }

        /// <summary>
        /// 设置user信息
        /// </summary>
        /// <param name="userid">Userid.</param>
        /// <param name="nickName">Nick name.</param>
        //PS:GameSDK模块接口
        public static void SetUserInfoByLogin(string userid, string nickName)
        {
            // Sets the user id first, then writes the nickname into the object GetUserInfo
            // returns.
            GlobalGame.Instance.GameSDK.SetUserID(userid);
            GlobalGame.Instance.GameSDK.GetUserInfo().username = nickName;
        }
        #region 计时器
        //PS:TimerSDK模块接口
        /// <summary>
        /// 往计数器添加任务
        /// </summary>
        public static void SetTimer(int timerID, int interval, ITimerHandler handler, int callCount, string desc)
        {
            // Both overloads register handler under timerID with TimerManager; this one also
            // passes a call count, and the other always reports true.
            GlobalGame.Instance.TimerManager.AddTimer(handler, timerID, interval, callCount, desc);
        }

        public static bool SetTimer(int timerID, int interval, ITimerHandler handler, string desc)
        {
            GlobalGame.Instance.TimerManager.AddTimer(handler, timerID, interval, desc);
            return true;
        }

        /// <summary>
        /// 在计数器杀死该任务
        /// </summary>
        public static void KillTimer(int timerID, ITimerHandler handler)
        {
            // KillTimer removes one timer id for the handler; KillAllTimer below removes every
            // timer the handler registered.
            GlobalGame.Instance.TimerManager.RemoveTimer(handler, timerID);
        }

        /// <summary>
        /// 在计时器清除某个触发器设置的所有任务
        /// </summary>
        /// <param name="handler"></param>
        public static void KillAllTimer(ITimerHandler handler)
        {
            GlobalGame.Instance.TimerManager.RemoveTimer(handler);
        }

        /// <summary>
        /// 默认字体
        /// 设置说话字体的颜色
        /// </summary>
        /// <param name="text">Text.  说的文字</param>
        public static string setCreatureTextWithDefaultStyle(string text, string fgColor)
        {
            // Default colour string, used when fgColor is null or empty.
            string textColor = "FFFFFFFF";
            if (!string.IsNullOrEmpty(fgColor))
            {
                // A one-character fgColor is read as a colour id, so "3" goes through
                // GetColorByID(3), and a non-digit single character makes int.Parse throw. Longer
                // values are used as given.
                if (fgColor.Length == 1)
                {
                    textColor = GetColorByID(int.Parse(fgColor));
                }
                else
                {
                    textColor = fgColor;
                }
            }
            return "<label text='" + text + "' font='1' fgcolor='" + textColor + "' size='20'>";
        }

        public static string GetColorByID(int colorID)
        {
            // Ids 1 to 7 pick fixed RGBA hex strings; 0, negatives and anything above 7 return the
            // default string.
            string textColor = "FFFFFFFF";
            switch (colorID)
            {
                case 1:
                    textColor = "00FF00FF";
                    break;
                case 2:
                    textColor = "0000FFFF";
                    break;
                case 3:
                    textColor = "800080FF";//紫色
                    break;
                case 4:
                    textColor = "FFA500FF";
                    break;
                case 5:
                    textColor = "FF4500FF";
                    break;
                case 6:
                    textColor = "8B0000FF";
                    break;
                case 7:
                    textColor = "FFD700FF";
                    break;
            }
            return textColor;
        }
        #endregion

        #region 扫描相关
        public static string CaptureCameraToBase64(Camera camera, Rect rect)
        {
            // Captures through CaptureCameraToTexture, then PNG-encodes the texture and
            // Base64-encodes the bytes.
            Texture2D Screenshot = CaptureCameraToTexture(camera, rect);
            byte[] data = Screenshot.EncodeToPNG();
            string Base64 = Convert.ToBase64String(data);
            return Base64;

        }

        public static Texture2D CaptureCameraToTexture(Camera camera, Rect rect)
        {
            // Only the width and height of rect are used; its x and y play no part.
            RenderTexture rt = new RenderTexture((int)rect.width, (int)rect.height, 0);
            camera.targetTexture = rt;
            camera.Render();
            RenderTexture.active = rt;

            // The result is half the rect size and is read from an offset of one third of the
            // width and one quarter of the height. A 1200x800 rect gives a 600x400 texture copied
            // from the region starting at (400, 200).
            Texture2D Screenshot = new Texture2D((int)rect.width / 2, (int)rect.height / 2, TextureFormat.RGB24, false);

            Screenshot.ReadPixels(new Rect((int)rect.width / 3, (int)rect.height / 4, (int)rect.width / 2, (int)rect.height / 2), 0, 0);

            Screenshot.Apply();
            // The camera's target and the active render texture are cleared and the temporary
            // texture is destroyed, so the camera renders to the screen again afterwards.
            camera.targetTexture = null;
            RenderTexture.active = null;
            GameObject.Destroy(rt);
            return Screenshot;

        }

        public static string SaveTexture2D(Texture2D texture)
        {
            byte[] data = texture.EncodeToPNG();
            // The file name comes from the capture-screen controller.
            string file_path = GlobalGame.Instance.ControlManager.GetCaptureScreenController().GenCaptureName();
            try
            {
                File.WriteAllBytes(file_path, data);
            }
            catch (Exception ex)
            {
                // A failed write is only logged; the path is still returned, so the return value
                // alone does not tell callers whether the file exists.
                TRACE.ErrorLn(ex.Message);
            }
            return file_path;
        }
        public static bool SaveTexture2D(Texture2D png, string save_file_name)
        {
            byte[] bytes = png.EncodeToPNG();
            // The directory part is created if missing. A bare file name gives an empty directory
            // string, which Directory.CreateDirectory rejects, so save_file_name needs a folder
            // part. Other I/O errors propagate, and when the method returns the result is always
            // true.
            string path = Path.GetDirectoryName(save_file_name);
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            using (FileStream fileStream = File.Open(save_file_name, FileMode.Create))
            {
                using (BinaryWriter binary = new BinaryWriter(fileStream))
                {
                    binary.Write(bytes);
                }
            }
            return true;
        }
        #endregion

        #region GameObject
        //让轴心点居中的方法
        public static void GetCenter(Transform tt)
        {
            Transform currLocation = tt;

            // The transform is reset to the origin, identity rotation and unit scale so bounds are
            // measured free of tt's own placement, then restored afterwards.
            Vector3 temp = currLocation.position;
            Quaternion tempRotation = currLocation.rotation;
            Vector3 tempScale = currLocation.localScale;
            currLocation.position = Vector3.zero;
            currLocation.rotation = Quaternion.Euler(Vector3.zero);
            currLocation.localScale = Vector3.one;
            Vector3 allPosition = Vector3.zero;
            //获取这个物体的所有renderer
            Renderer[] allRenderers = currLocation.GetComponentsInChildren<Renderer>();
            int noActiveRendererCount = 0;
            // Renderers under an inactive ancestor are left out of the averaged centre but are
            // still encapsulated in the bounds below. Max(1, …) on the divisor prevents a division
            // by zero when none count.
            foreach (Renderer itemRenderer in allRenderers)
            {
                // 0.8.0版本节点为激活的中心点不计算在内
                if (CheckParentsActive(itemRenderer.transform))
                {
                    allPosition += itemRenderer.bounds.center;
                }
                else
                {
                    noActiveRendererCount++;
                }

            }
            //计算出这个物体所有的模型的中心点
            allPosition /= Mathf.Max(1, allRenderers.Length - noActiveRendererCount);

            //Bounds包含了所有模型的长宽高
            Bounds centerBounds = new Bounds(allPosition, Vector3.zero);

            //遍历所有的Render确定长宽高
            foreach (Renderer itemRenderer in allRenderers)
            {
                // Bounds start at the averaged centre with zero size and grow to hold each
                // renderer. Two active renderers centred at (0,0,0) and (2,0,0) start the bounds
                // at (1,0,0), and the final centre is the middle of all the encapsulated boxes.
                centerBounds.Encapsulate(itemRenderer.bounds);
            }

            currLocation.position = temp;
            currLocation.rotation = tempRotation;
            currLocation.localScale = tempScale;


            // Children are shifted by minus the centre while the parent moves by plus the centre,
            // so the children keep their world positions and tt's origin lands on the centre.
            foreach (Transform itemTransform in currLocation)
            {
                itemTransform.position -= centerBounds.center;
            }
            currLocation.transform.position = centerBounds.center + currLocation.position;
        }

        //检查父级以上所有节点是否激活
        public static bool CheckParentsActive(Transform child)
        {
            // Checks activeSelf of every ancestor up to the root. The child's own active flag is
            // not looked at, and a transform with no parent counts as active.
            bool result = true;
            if (child.parent != null)
            {
                if (child.parent.gameObject.activeSelf == true)
                {
                    result = CheckParentsActive(child.parent);
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        //PS:Unity模块接口
        /// <summary>
        /// 检查WIFI是否连接及信号是否强度
        /// </summary>
        /// <returns></returns>
        public static bool CheckWIFIConnect()
        {
            // Only ReachableViaLocalAreaNetwork counts. No signal strength is read, and a carrier
            // data connection and no network both give false.
            if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                //无线局域网连接
                return true;
            }
            return false;
        }

        /// <summary>
        /// Names that SetLayer skips when it is given a non-null IngoreObjName.
        /// </summary>
        public static string[] FunctionChildObjNames = new string[] { "ScreenCastLayer", "ColliderShape", "SkinDataObj" };

        /// <summary>
        /// 设置物体层的方法
        /// 如果包含子层，将子层也修改
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="go"></param>
        public static void SetLayer(int layer, GameObject go, bool bIncludeChild = false, string[] IngoreObjName = null)
        {
            if (bIncludeChild)
            {
                // GetComponentsInChildren includes go itself, so its own layer changes too.
                Transform[] transformList = go.GetComponentsInChildren<Transform>();
                for (int i = 0; i < transformList.Length; i++)
                {
                    // Any non-null IngoreObjName turns on skipping of objects whose names appear
                    // in FunctionChildObjNames.
                    if (IngoreObjName != null)
                    {
                        bool bSet = true;
                        for (int j = 0; j < FunctionChildObjNames.Length; j++)
                        {
                            if (transformList[i].gameObject.name.Equals(FunctionChildObjNames[j]))
                            {
                                bSet = false;
                                break;
                            }
                        }
                        if (bSet)
                        {
                            transformList[i].gameObject.layer = layer;
                        }
                    }
                    else
                    {
                        transformList[i].gameObject.layer = layer;
                    }
                }
                transformList = null;
            }
            else
            {
                go.layer = layer;
            }
        }
        #endregion
        #region 格式转换

        /// <summary>
        /// 获取实体的ModelPath
        /// </summary>
        /// <param name="type"></param>
        /// <param name="entityID"></param>
        /// <returns></returns>
        public static string GetModelPathByType(EMEntityType type, int entityID)
        {
            string prefabName = "";

            // An entity type with no model item leaves the name empty. Backslashes are turned into
            // forward slashes in the returned path.
            game.schemes.Model.Types.Item entityInfo = GetModelItem(type, entityID);
            if (entityInfo != null)
            {
                prefabName = entityInfo.PrefabPath;
            }
            prefabName = prefabName.Replace("\\", "/");
            return prefabName;
        }

        public static IMessage GetConfigItem(EMEntityType type, int configID)
        {
            IMessage item = null;
            // Only typeMonster yields a config item; every other type returns null.
            switch (type)
            {
                case EMEntityType.typeNpc:
                    break;
                case EMEntityType.typeMonster:
                    game.schemes.Monster.Types.Item tMonsterInfo = GlobalGame.Instance.SchemeCenter.GetMonsterInfo().GetMonsterInfoByID(configID);
                    item = tMonsterInfo;
                    break;
                case EMEntityType.typeGoods:
                    break;
                case EMEntityType.typePitfall:
                    break;
                case EMEntityType.typeTreasureBox:
                    break;
                case EMEntityType.typePortal:
                    break;
                case EMEntityType.typeWall:
                    break;
                case EMEntityType.typeGoldCoin:
                    break;
            }
            return item;
        }

        /// <summary>
        /// 更具DataEye表中写的类型和实体id来获取相应的Model表
        /// </summary>
        /// <param name="type"></param>
        /// <param name="infoID"></param>
        /// <returns></returns>
        public static game.schemes.Model.Types.Item GetModelItem(EMEntityType type, int infoID)
        {
            // modelID stays 0 for every type except typeMonster, so those types look up entity
            // info with id 0. For monsters the monster info must exist, since its ModelId is read
            // without a check.
            int modelID = 0;
            switch (type)
            {
                case EMEntityType.typeNpc:
                    break;
                case EMEntityType.typeMonster:
                    game.schemes.Monster.Types.Item monsterInfo = GlobalGame.Instance.SchemeCenter.GetMonsterInfo().GetMonsterInfoByID(infoID);
                    modelID = monsterInfo.ModelId;
                    break;
                case EMEntityType.typeGoods:
                    break;
                case EMEntityType.typePitfall:
                    break;
                case EMEntityType.typeTreasureBox:
                    break;
                case EMEntityType.typePortal:
                    break;
                case EMEntityType.typeWall:
                    break;
                case EMEntityType.typeGoldCoin:
                    break;
                case EMEntityType.typeBullet:
                    break;
            }
            return GlobalGame.Instance.SchemeCenter.GetEntityInfo().GetEntityInfoByID(modelID);
        }

        /// <summary>
        /// 将含有  ; 分割的var类型字符串,转成Vec对应的位置
        /// </summary>
        /// <param name="strPBVec"> 如果填写非法，则4 个字段分别为null,长度为4 </param>
        public static PBVec3 StringToPBVec3(string strPBVec)
        {
            // Parts are parsed with the invariant culture, so "1.5;2;-3" gives (1.5, 2, -3)
            // whatever the device locale. Fewer than three parts return a default PBVec3, extra
            // parts are ignored, and a part that is not a number throws.
            string[] tStrVec = strPBVec.Split(';');
            PBVec3 nVec = new PBVec3();
            if (tStrVec.Length >= 3)
            {
                nVec.X = float.Parse(tStrVec[0], CultureInfo.InvariantCulture);
                nVec.Y = float.Parse(tStrVec[1], CultureInfo.InvariantCulture);
                nVec.Z = float.Parse(tStrVec[2], CultureInfo.InvariantCulture);
            }

            return nVec;
        }

        /// <summary>
        /// 将含有  ; 分割的var类型字符串,转成vec坐标
        /// </summary>
        /// <returns>The vector3.</returns>
        /// <param name="strVec">String vector.</param>
        public static Vector3 StringToVector3(string strVec)
        {
            // Same rules as StringToPBVec3, but the result is Vector3.zero when there are fewer
            // than three parts.
            string[] tStrVec = strVec.Split(';');
            Vector3 nVec = Vector3.zero;
            if (tStrVec.Length >= 3)
            {
                nVec.x = float.Parse(tStrVec[0], CultureInfo.InvariantCulture);
                nVec.y = float.Parse(tStrVec[1], CultureInfo.InvariantCulture);
                nVec.z = float.Parse(tStrVec[2], CultureInfo.InvariantCulture);

            }

            return nVec;
        }

        /// <summary>
        /// 将含有  ; 分割的var类型字符串,转成Vec对应的 ;Int 数字
        /// </summary>
        /// <param name="str"></param>
        public static void ConvertEntityPropInt(game.common.eEntityProp _prop, string s, ref int _value)
        {
            // Only the listed properties are converted; any other property leaves _value as it
            // was.
            switch (_prop)
            {
                case game.common.eEntityProp.EEntityMoveSpeed:
                case game.common.eEntityProp.EEntityBodyMoveSpeed:
                case game.common.eEntityProp.EEntityOriginMoveSpeed:
                case game.common.eEntityProp.EEntityMAttackRate:
                case game.common.eEntityProp.EEntityMCritRate:
                case game.common.eEntityProp.EEntityMCritDemage:
                case game.common.eEntityProp.EEntityMAbsorbRate:
                case game.common.eEntityProp.EEntityCDAttackRate:
                case game.common.eEntityProp.EEntityCDCritRate:
                case game.common.eEntityProp.EEntityCDAbsorbRate:
                case game.common.eEntityProp.EEntityCDReduceRate:
                case game.common.eEntityProp.EEntityCDWovenRate:
                case game.common.eEntityProp.EEntityAngle:
                    {
                        if (_prop == game.common.eEntityProp.EEntityMoveSpeed)
                        {
                            // Move speed is stored as a fixed-point integer: "0.35" becomes 3500,
                            // truncated toward zero. This float.Parse uses the current culture,
                            // unlike StringToVector3.
                            _value = (int)(float.Parse(s) * 10000);
                        }
                        else
                        {
                            // The other listed properties must already be whole numbers; "1.5"
                            // would throw.
                            _value = int.Parse(s);
                        }

                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 将含有  ; 分割的var类型字符串,转成int类型的集合
        /// </summary>
        public static int[] StringSplitIntArray(string info)
        {
            // Every part must parse as an int. An empty string splits into one empty part, which
            // int.Parse rejects.
            string[] item = info.Split(';');
            int[] num = new int[item.Length];
            if (item.Length > 0)
            {
                for (int i = 0; i < item.Length; i++)
                {
                    num[i] = int.Parse(item[i]);
                }
            }
            return num;
        }

        /// <summary>
        /// 将含有  ; 分割的var类型字符串,转成vec坐标
        /// </summary>
        public static Vector3 StringSplitVector3(string info)
        {
            // Needs at least three integer parts: "1;2;3" gives (1, 2, 3). Fewer parts make num[2]
            // out of range, and decimals make int.Parse throw.
            string[] item = info.Split(';');
            int[] num = new int[item.Length];
            if (item.Length > 0)
            {
                for (int i = 0; i < item.Length; i++)
                {
                    num[i] = int.Parse(item[i]);
                }
            }
            return new Vector3(num[0], num[1], num[2]);
        }

        /// <summary>
        /// 将含有  ; () 分割的var类型字符串,转成vec坐标
        /// </summary>
        public static Vector3 StringToVec3(string str)
        {
            // Parentheses are stripped first, so "(1;2;3)" and "1;2;3" both give (1, 2, 3).
            // Parsing uses the current culture. SetCamera feeds the camera scheme's Pos and Rorate
            // strings through here.
            str = str.Replace("(", "");
            str = str.Replace(")", "");
            string[] tStrVec = str.Split(';');
            Vector3 nVec = new Vector3();
            if (tStrVec.Length >= 3)
            {
                nVec.x = float.Parse(tStrVec[0]);
                nVec.y = float.Parse(tStrVec[1]);
                nVec.z = float.Parse(tStrVec[2]);
            }

            return nVec;
        }
        public static Vector2 StringToVec2(string str)
        {
            // Same as StringToVec3 for two components; fewer than two parts return the zero
            // vector.
            str = str.Replace("(", "");
            str = str.Replace(")", "");
            string[] tStrVec = str.Split(';');
            Vector2 nVec = new Vector2();
            if (tStrVec.Length >= 2)
            {
                nVec.x = float.Parse(tStrVec[0]);
                nVec.y = float.Parse(tStrVec[1]);
            }

            return nVec;
        }


        public static List<Vector2> GetBracketsUnderLineV2(string text)
        {
            List<Vector2> vecList = new List<Vector2>();
            // Pairs are separated by underscores, so "(1;2)_(3;4)" gives [(1,2), (3,4)]. A
            // malformed piece becomes the zero vector rather than being skipped.
            string[] vecs = text.Split('_');
            for (int i = 0; i < vecs.Length; i++)
            {
                vecList.Add(StringToVec2(vecs[i]));
            }
            return vecList;
        }
        #endregion
        public static float ScreenModelScale() 
        {
            // Scale that fits a reference canvas inside the screen: 1920x1080 in the across layout
            // and 1080x1920 otherwise, taking the smaller of the two ratios. A 1920x1200 across
            // screen gives min(1.0, 1.111) = 1.0.
            int width = Screen.width;
            int height = Screen.height;
            float scaleWidth = 0;
            float scaleHeight = 0;
            if (GetLayoutModel() == LayoutModel.AcrossModel)
            {
                scaleWidth = width / 1920f;
                scaleHeight = height / 1080f;
            }
            else
            {
                scaleWidth = width / 1080f; ;
                scaleHeight = height / 1920f;
            }
            if (scaleWidth <= scaleHeight)
            {
                return scaleWidth;
            }
            else
            {
                return scaleHeight;

            }
        }
        #region 区域判断
        /// <summary>
        /// pt 点是否在指定的多边形矩形的区域中：
        /// 仅仅接受四个点的数据
        /// </summary>
        /// <param name="region"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static bool CircleIntersectRegion(Vector3[] region, Vector3 pt, float fRadius)
        {
            // Works on the XZ plane and needs exactly four corners; any other count, or null,
            // returns false.
            if (region == null || region.Length != 4)
            {
                return false;
            }
            Vector2 pCenterPos;//矩形真实的中心点位置
            pCenterPos.x = region[0].x;
            pCenterPos.y = region[0].z;
            Vector2 pDirectionToEndPos;//中心点到右边点的方向
            pDirectionToEndPos.x = region[2].x;
            pDirectionToEndPos.y = region[2].z;

            // region[0] and region[2] are treated as opposite corners; ptEnd, their midpoint, is
            // the centre used below.
            Vector2 pDirection = pDirectionToEndPos - pCenterPos;//矩形的右边到左边的方向
            float fLenght = pDirection.magnitude;
            pDirection.Normalize();

            Vector2 ptEnd = pCenterPos + pDirection * fLenght * 0.5f;//矩形的圆心（在矩形的中心点）

            Vector2 targetPos;
            targetPos.x = pt.x;
            targetPos.y = pt.z;

            // Per-axis distance from the centre to pt, folded into one quadrant by the absolute
            // values.
            Vector2 pSrcToCenterDirection = targetPos - ptEnd;//目标点到园中心点

            pSrcToCenterDirection.x = Mathf.Abs(pSrcToCenterDirection.x);
            pSrcToCenterDirection.y = Mathf.Abs(pSrcToCenterDirection.y);

            bool bAngularPos = false;
            Vector2 pAngularPosDir;
            pAngularPosDir = new Vector2();

            // Half-extents come from the first corner lying strictly above the centre on both x
            // and z; if no corner does, the test returns false.
            for (int i = 0; i < region.Length; i++)
            {
                if (region[i].x - ptEnd.x > 0.00001f && region[i].z - ptEnd.y > 0.00001f)
                {
                    pAngularPosDir.x = region[i].x - ptEnd.x;
                    pAngularPosDir.y = region[i].z - ptEnd.y;
                    bAngularPos = true;
                    break;
                }
            }
            if (!bAngularPos)
            {
                return false;
            }
            // Subtracting the half-extents and clamping at zero leaves the gap from the box edge
            // to pt. Corners (0,0), (4,0), (4,2), (0,2) on x,z give centre (2,1) and half-extents
            // (2,1); pt (5,1) gives |d| = (3,0) and gap (1,0), squared 1, which is below 1.5
            // squared, so the result is true.
            Vector2 pDirCenterPoint = pSrcToCenterDirection - pAngularPosDir;
            pDirCenterPoint.x = Mathf.Max(pDirCenterPoint.x, 0);
            pDirCenterPoint.y = Mathf.Max(pDirCenterPoint.y, 0);

            float distance = pDirCenterPoint.sqrMagnitude;

            return distance < (fRadius * fRadius);
        }
        public static bool PtInRegion(List<Vector3> region, Vector3 pt)
        {
            // Fewer than three points cannot enclose an area, so they return false.
            if (region == null || region.Count <= 2)
                return false;

            //法线判断性能最高，如果数据可用直接取范围判断即可。
            //优先法线判断,矩形
            if (region.Count == 4)
            {
                // Shortcut for four points forming an axis-aligned rectangle whose first edge is
                // either horizontal or vertical, with a 0.0001 tolerance. (0,0), (0,2), (2,2),
                // (2,0) on x,z passes the second pattern, and pt (1,1) is inside.
                if ((FloatIsEqual(region[0].z, region[1].z) && FloatIsEqual(region[2].z, region[3].z) &&
                    FloatIsEqual(region[0].x, region[3].x) && FloatIsEqual(region[1].x, region[2].x) ||
                    FloatIsEqual(region[0].x, region[1].x) && FloatIsEqual(region[2].x, region[3].x) &&
                    FloatIsEqual(region[0].z, region[3].z) && FloatIsEqual(region[1].z, region[2].z)))
                {

                    float minx = Mathf.Min(Mathf.Min(region[0].x, region[1].x), Mathf.Min(region[2].x, region[3].x));
                    float maxx = Mathf.Max(Mathf.Max(region[0].x, region[1].x), Mathf.Max(region[2].x, region[3].x));

                    float minz = Mathf.Min(Mathf.Min(region[0].z, region[1].z), Mathf.Min(region[2].z, region[3].z));
                    float maxz = Mathf.Max(Mathf.Max(region[0].z, region[1].z), Mathf.Max(region[2].z, region[3].z));

                    // Bounds in the shortcut are inclusive, so a point on the edge counts as
                    // inside.
                    if (pt.x < minx || pt.x > maxx || pt.z < minz || pt.z > maxz)
                    {
                        return false;
                    }
                    return true;

                }
            }

            //粗筛：先算出每个多边形的包围矩形，范围外可以立即排除。
            float minx1 = 0;
            float miny1 = 0;
            float maxx1 = 0;
            float maxy1 = 0;

            // Bounding-box rejection before the exact crossing count.
            if (CalMaxRect(region, ref minx1, ref miny1, ref maxx1, ref maxy1))
            {

                if (!InRect(minx1, miny1, maxx1, maxy1, pt))
                {
                    return false;
                }
            }

            bool bHit = false;

            int nCount = region.Count;

            // Even-odd ray cast along +x. The half-open z test counts a vertex on the ray once and
            // skips edges with equal z, which also keeps the division from dividing by zero. For
            // triangle (0,0), (4,0), (0,4) and pt (1,1), only the edge between (4,0) and (0,4)
            // crosses, at x = 3, so bHit flips once and the point is inside.
            for (int i = 0, j = nCount - 1; i < nCount; j = i++)
            {
                if (((region[i].z <= pt.z && pt.z < region[j].z) ||
                    (region[j].z <= pt.z && pt.z < region[i].z)) &&
                    (pt.x < (region[j].x - region[i].x) * (pt.z - region[i].z) /
                    (region[j].z - region[i].z) + region[i].x))
                {
                    bHit = !bHit;
                }
            }
            return bHit;
        }

        /// <summary>
        /// pt 点是否在指定的多边形矩形的区域中：
        /// </summary>
        /// <param name="region"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static bool PtInRegion(Vector3[] region, Vector3 pt)
        {
            if (region == null || region.Length <= 2)
                return false;

            //法线判断性能最高，如果数据可用直接取范围判断即可。
            //优先法线判断,矩形
            if (region.Length == 4)
            {
                if ((FloatIsEqual(region[0].z, region[1].z) && FloatIsEqual(region[2].z, region[3].z) &&
                    FloatIsEqual(region[0].x, region[3].x) && FloatIsEqual(region[1].x, region[2].x) ||
                    FloatIsEqual(region[0].x, region[1].x) && FloatIsEqual(region[2].x, region[3].x) &&
                    FloatIsEqual(region[0].z, region[3].z) && FloatIsEqual(region[1].z, region[2].z)))
                {

                    float minx = Mathf.Min(Mathf.Min(region[0].x, region[1].x), Mathf.Min(region[2].x, region[3].x));
                    float maxx = Mathf.Max(Mathf.Max(region[0].x, region[1].x), Mathf.Max(region[2].x, region[3].x));

                    float minz = Mathf.Min(Mathf.Min(region[0].z, region[1].z), Mathf.Min(region[2].z, region[3].z));
                    float maxz = Mathf.Max(Mathf.Max(region[0].z, region[1].z), Mathf.Max(region[2].z, region[3].z));

                    if (pt.x < minx || pt.x > maxx || pt.z < minz || pt.z > maxz)
                    {
                        return false;
                    }
                    return true;

                }
            }

            //粗筛：先算出每个多边形的包围矩形，范围外可以立即排除。
            float minx1 = 0;
            float miny1 = 0;
            float maxx1 = 0;
            float maxy1 = 0;

            // Same bounding-box rejection and crossing count as the List overload; the min and max
            // y from CalMaxRect hold z values.
            if (CalMaxRect(region, ref minx1, ref miny1, ref maxx1, ref maxy1))
            {
                if (!InRect(minx1, miny1, maxx1, maxy1, pt))
                {
                    return false;
                }
            }

            //假设有一个射线从点水平向右射出，统计与多边形的交点个数。
            //如果为奇数，说明在多边形内部，如果为偶数说明在多边形外面。

            bool bHit = false;

            int nCount = region.Length;

            for (int i = 0, j = nCount - 1; i < nCount; j = i++)
            {
                if (((region[i].z <= pt.z && pt.z < region[j].z) ||
                    (region[j].z <= pt.z && pt.z < region[i].z)) &&
                    (pt.x < (region[j].x - region[i].x) * (pt.z - region[i].z) /
                    (region[j].z - region[i].z) + region[i].x))
                {
                    bHit = !bHit;
                }
            }
            return bHit;
        }
        public static bool FloatIsEqual(float f1, float f2)
        {
            // Strict tolerance of 0.0001: 1.00005 and 1 compare equal, while 1.0002 and 1 do not.
            if (Math.Abs(f1 - f2) < 0.0001f)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Fills the XZ bounding box, with miny and maxy holding z. It returns false only for null.
        /// An empty list throws on poly[0]; PtInRegion avoids that by requiring three points first.
        /// </summary>
        public static bool CalMaxRect(List<Vector3> poly, ref float minx, ref float miny, ref float maxx, ref float maxy)
        {
            if (poly == null)
                return false;

            int nCount = poly.Count;

            minx = poly[0].x;
            miny = poly[0].z;

            maxx = poly[0].x;
            maxy = poly[0].z;

            for (int i = 1; i < nCount; ++i)
            {

                if (minx > poly[i].x)
                    minx = poly[i].x;

                if (miny > poly[i].z)
                    miny = poly[i].z;

                if (maxx < poly[i].x)
                    maxx = poly[i].x;

                if (maxy < poly[i].z)
                    maxy = poly[i].z;
            }

            return true;
        }

        public static bool CalMaxRect(Vector3[] poly, ref float minx, ref float miny, ref float maxx, ref float maxy)
        {
            if (poly == null)
                return false;

            int nCount = poly.Length;

            minx = poly[0].x;
            miny = poly[0].z;

            maxx = poly[0].x;
            maxy = poly[0].z;

            for (int i = 1; i < nCount; ++i)
            {

                if (minx > poly[i].x)
                    minx = poly[i].x;

                if (miny > poly[i].z)
                    miny = poly[i].z;

                if (maxx < poly[i].x)
                    maxx = poly[i].x;

                if (maxy < poly[i].z)
                    maxy = poly[i].z;
            }

            return true;
        }

        public static bool InRect(float minx, float miny, float maxx, float maxy, Vector3 p)
        {
            // Inclusive on all sides, and reads z as the y axis, matching CalMaxRect.
            if (p.x >= minx && p.x <= maxx && p.z >= miny && p.z <= maxy)
                return true;
            return false;
        }


        /// <summary>
        /// 求解点到直线的距离
        /// </summary>
        /// <returns></returns>
        public static float EvaluatePointToLine(float x, float y, float x1, float y1, float x2, float y2)
        {
            // Returns the line equation A·x + B·y + C for the line through the two points, without
            // dividing by the segment length. The value is the distance scaled by that length, and
            // its sign tells which side the point is on. Line (0,0)-(2,0) and point (1,3) give -6:
            // distance 3 times length 2.
            float A = y2 - y1;
            float B = x1 - x2;
            float C = x2 * y1 - x1 * y2;
            return A * x + B * y + C;
        }
        // 先取出实体所在的平面，再将平面转换到圆形的坐标系。
        // 在圆形的坐标系统中，求解点到边的距离
        // 先求圆心到线段的距离，在判断该距离是否小于或等于半径。
        public static bool IsCircleIntersectLineSeg(float x, float y, float r, float x1, float y1, float x2, float y2)
        {
            //相对坐标
            float vx = x - x1;
            float vy = y - y1;
            //线段单位向量
            float kx = x2 - x1;
            float ky = y2 - y1;

            // The segment direction is normalised; the projection of the circle centre onto it is
            // then clamped to the segment ends.
            float dabs = Mathf.Sqrt(kx * kx + ky * ky);
            kx /= dabs;
            ky /= dabs;
            //求点乘，求圆点在线段上投影长度
            float result = vx * kx + vy * ky;
            //圆点在线段上投影坐标
            float nearestX = 0;
            float nearestY = 0;
            //点乘小于0 圆点投影为线端起点坐标，否则可能是 范围外的坐标或者是在线段上的坐标
            if (result <= 0)
            {
                nearestX = x1;
                nearestY = y1;
            }
            else if (result >= dabs)
            {
                nearestX = x2;
                nearestY = y2;
            }
            else
            {
                // For circle (1,1) with radius 1 and segment (0,0)-(4,0), the projection 1 lies
                // inside the segment and the nearest point is (1,0). The squared distance is 1 ≤
                // 1, so a tangent circle counts as intersecting.
                nearestX = x1 + kx * result;
                nearestY = y1 + ky * result;
            }
            //返回是否小于半径
            return ((x - nearestX) * (x - nearestX) + (y - nearestY) * (y - nearestY) <= r * r);
        }
        #endregion

        #region 技能相关（解析SkillContext，和设置SkillContext

        public static bool PopSkillContext(CPacketRecv pszMsg, ref SkillContext skillContext)
        {
            // A null packet returns false before any field is read. Fields are read in exactly the
            // order PushSkillContext writes them, so a change to one side must be mirrored on the
            // other.
            if (pszMsg == null)
                return false;

            pszMsg.Pop(ref skillContext.uidOperator);
            pszMsg.Pop(ref skillContext.uidTarget);

            pszMsg.Pop(ref skillContext.fPosX);
            pszMsg.Pop(ref skillContext.fPosY);
            pszMsg.Pop(ref skillContext.fPosZ);

            pszMsg.Pop(ref skillContext.fForwardX);
            pszMsg.Pop(ref skillContext.fForwardY);
            pszMsg.Pop(ref skillContext.fForwardZ);
            pszMsg.Pop(ref skillContext.fAngle);

            pszMsg.Pop(ref skillContext.skillid);
            pszMsg.Pop(ref skillContext.skillsubid);
            pszMsg.Pop(ref skillContext.result);
            pszMsg.Pop(ref skillContext.hitTicks);
            pszMsg.Pop(ref skillContext.pre_count);
            pszMsg.Pop(ref skillContext.viewid);
            pszMsg.Pop(ref skillContext.tick);
            pszMsg.Pop(ref skillContext.arrived_tick);
            pszMsg.Pop(ref skillContext.breakFlag);
            pszMsg.Pop(ref skillContext.dwZoneID);
            skillContext.listHitEntity = new List<SSkillHitEntity>();
            // Reads at most 20 hit entries and stops at the first with dwEntityID 0.
            // PushSkillContext always writes 20, so the padding after a short list stays unread,
            // and the read position after this call depends on the list length.
            for (int i = 0; i < 20; i++)
            {
                SSkillHitEntity item = new SSkillHitEntity();
                pszMsg.Pop<SSkillHitEntity>(ref item);
                if (item.dwEntityID == 0)
                {
                    break;
                }
                skillContext.listHitEntity.Add(item);
            }
            return true;

        }

        public static bool PushSkillContext(CPacketSend pszMsg, ref SkillContext skillContext)
        {
            if (pszMsg == null)
                return false;
            // Fields are written in the order PopSkillContext expects.
            pszMsg.Push(skillContext.uidOperator);
            pszMsg.Push(skillContext.uidTarget);
            pszMsg.Push(skillContext.fPosX);
            pszMsg.Push(skillContext.fPosY);
            pszMsg.Push(skillContext.fPosZ);
            pszMsg.Push(skillContext.fForwardX);
            pszMsg.Push(skillContext.fForwardY);
            pszMsg.Push(skillContext.fForwardZ);

            pszMsg.Push(skillContext.fAngle);

            pszMsg.Push(skillContext.skillid);
            pszMsg.Push(skillContext.skillsubid);
            pszMsg.Push(skillContext.result);
            pszMsg.Push(skillContext.hitTicks);
            pszMsg.Push(skillContext.pre_count);
            pszMsg.Push(skillContext.viewid);
            pszMsg.Push(skillContext.tick);
            pszMsg.Push(skillContext.arrived_tick);
            pszMsg.Push(skillContext.breakFlag);
            pszMsg.Push(skillContext.dwZoneID);
            int listCount = 0;
            int surplusCount = 0;
            if (skillContext.listHitEntity != null)
            {
                listCount = skillContext.listHitEntity.Count;
                for (int i = 0; i < listCount; i++)
                {
                    pszMsg.Push<SSkillHitEntity>(skillContext.listHitEntity[i]);
                }
            }
            // Pads the hit list to exactly 20 entries with default ones, so 3 hits give 3 real
            // entries plus 17 blanks. A list of more than 20 is written in full with no padding,
            // while PopSkillContext reads at most 20.
            surplusCount = 20 - listCount;

            for (int i = 0; i < surplusCount; i++)
            {
                pszMsg.Push<SSkillHitEntity>(new SSkillHitEntity());
            }
            return true;
        }

        public static bool PushUserSkillPB(CPacketSend pszMsg, Skill_UseSkill skillContext)
        {
            // The protobuf message is appended as it is; pszMsg must not be null.
            pszMsg.PushPB<Skill_UseSkill>(skillContext);
            return true;
        }


        #endregion

        #region 弹出共用消息框匹配
        /// <summary>
        /// nButtonID 类型码 ：6位数
        /// 功能码   ：长度2位数
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="eventConsume"></param>
        /// <param name="nButton"></param>
        public static void OpenMessageBox(string msg, int nButtonID, bool isHideClose = false, bool isForceShowCloseBtn = false)
        {
            // Pooled message-box command. It is fired through FireExecute, so it is dropped if the
            // event engine is missing.
            gamelogic_MessageBox messageBox = GHelp.GetObjectItem<gamelogic_MessageBox>();
            messageBox.wModel = WindowModel.MessageBoxWindow;
            messageBox.aCommandState = AsyncCommandState.CreateCommmand;
            messageBox.message = msg;
            messageBox.isHideClose = isHideClose;
            messageBox.id = nButtonID;
            messageBox.isForceShowCloseBtn = isForceShowCloseBtn;
            GHelp.FireExecute(GameLogicDef.GVT_SHOW_COMMOM_MSGBOX, (byte)EMEventSource.EVENTSOURCE_NONE, 0, messageBox);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="showMessageBoxData">消息弹框数据</param>
        /// <param name="nbutton">隱藏按鈕</param>
        public static void InformShowMessageBox(ShowMessageBoxData showMessageBoxData, bool isHideClose = false, bool isForceShowCloseBtn = false)
        {
            // Title, content and button labels are passed through Api.NTR before being assembled.
            string Tlittile = Api.NTR(showMessageBoxData.title);
            string Tconent = Api.NTR(showMessageBoxData.content);
            string Tbuttons = string.Empty;

            if (showMessageBoxData.dicTemp != null)
            {
                foreach (var item in showMessageBoxData.dicTemp)
                {
                    // Each button becomes an anchor whose href holds placeholders {0} and {1} plus
                    // the dictionary key. With key 0, module 1 and action 2 the result is "<a
                    // href='client::CommonMsgBox(1,2,0)'>label</a>".
                    Tbuttons += "<a href='client::CommonMsgBox({0},{1}," + item.Key + ")'>" + Api.NTR(item.Value) + "</a>";
                }
            }
            string htmlBuildStr = Tbuttons;
            // The joined buttons go through string.Format, so a label containing a brace would
            // make Format throw or be read as a placeholder.
            string TallBtn = string.Format(htmlBuildStr, (int)showMessageBoxData.msgBoxModule, (int)showMessageBoxData.msgBoxAction);
            // Content, buttons and title are joined with semicolons in that order.
            string showMsg = Tconent + ";" + TallBtn + ";" + Tlittile;
            int buttonID = (int)showMessageBoxData.messageBoxID;
            OpenMessageBox(showMsg, buttonID, isHideClose, isForceShowCloseBtn);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="showMsg">提示内容</param>
        /// <param name="showBtn">只有继续按钮</param>
        public static void InformMessageConfirm(string title, string showMessage, string btnName)
        {
            // Builds a one-button confirmation with button key 0, under the general module and the
            // MESSAGE_CONFIRM action.
            ShowMessageBoxData showMessageBoxData = new ShowMessageBoxData();
            showMessageBoxData.messageBoxID = MessageBoxID.COMMON;
            showMessageBoxData.msgBoxModule = MsgBoxModule.GENERAL;
            showMessageBoxData.msgBoxAction = MsgBoxAction.MESSAGE_CONFIRM;
            showMessageBoxData.title = title;
            showMessageBoxData.content = showMessage;
            showMessageBoxData.dicTemp = new Dictionary<int, string>();
            showMessageBoxData.dicTemp.Add(0, btnName);
            InformShowMessageBox(showMessageBoxData, false, false);
        }

        /// <summary>
        /// Handlers registered by RegisterLuaCmd and looked up by ItemClick under the name before
        /// the opening parenthesis.
        /// </summary>
        private static Dictionary<string, Action<string, CLuaParam>> MSGCMD = new Dictionary<string, Action<string, CLuaParam>>();

        public static void ItemClick(string info)
        {
            // info must contain '(', since the name is everything before the first one; without it
            // IndexOf returns -1 and Remove throws.
            int position = info.IndexOf("(");
            string name = info.Remove(position, info.Length - position);
            CLuaParam param = new CLuaParam();

            // Only the first parenthesised group is used. Its text is split on commas and each
            // piece is pushed as a string, so "Open(3,abc)" calls the "Open" handler with "3" and
            // "abc".
            List<string> items = MidStrEx(info, "(", ")");

            string item;//截取到的第一项

            if (items.Count > 0)
            {
                item = items[0];
                string[] arr = System.Text.RegularExpressions.Regex.Split(item, @",", RegexOptions.IgnoreCase);
                foreach (var it in arr)
                {
                    param.Push(it);
                }

                // The name must have been registered, or the dictionary indexer throws
                // KeyNotFoundException. Empty parentheses produce no group, so no handler runs.
                MSGCMD[name]("textName", param);
            }
        }

        /// <summary>
        /// Collects the non-empty text between each start marker and the next end marker: "F(a)(b)"
        /// gives ["a", "b"], and "F()" gives nothing.
        /// </summary>
        public static List<string> MidStrEx(string sourse, string startstr, string endstr)
        {
            List<string> result = new List<string>();
            string tmpstr = sourse;
            while (tmpstr.Length > 0)
            {
                string temp = string.Empty;
                int startIndex;
                int endIndex;
                try
                {
                    startIndex = tmpstr.IndexOf(startstr);
                    if (startIndex == -1)
                    {
                        break;
                    }
                    string tmpstr2 = tmpstr.Substring(startIndex + startstr.Length);
                    endIndex = tmpstr2.IndexOf(endstr);
                    if (endIndex == -1)
                    {
                        break;
                    }
                    temp = tmpstr2.Remove(endIndex);
                    // Scanning resumes after dropping endstr.Length characters from the text
                    // following the start marker, not after the end marker. For "F(a)(b)" the rest
                    // becomes ")(b)", so the next search still finds "(b".
                    tmpstr = tmpstr2.Remove(0, endstr.Length);
                }
                catch (Exception e)
                {
                    Debug.Log("MidStrEx Err:" + e.Message);
                    break;
                }
                // An end marker right after the start, with endIndex 0, means empty content, which
                // is skipped.
                if (endIndex < 1)
                {
                    continue;
                }
                result.Add(temp);
            }
            return result;
        }

        public static void RegisterLuaCmd(string name, Action<string, CLuaParam> key, string text)
        {
            // Registering a name again replaces the earlier handler.
            MSGCMD[name] = key;
        }

        #endregion

        public static Light GetLight(Light light, Light newlight)
        {
            // Copies settings from light onto newlight and returns newlight itself, not a new
            // object.
            newlight.color = light.color;
            newlight.type = light.type;
            newlight.intensity = light.intensity;
            newlight.cullingMask = light.cullingMask;
            //光源只支持旋转、位移和大小，前两者直接采用后置光源方向
            newlight.transform.localPosition = light.transform.localPosition;
            newlight.transform.localEulerAngles = light.transform.localEulerAngles;
            newlight.shadows = light.shadows;
            // Shadow fine-tuning is copied only when shadows are Hard or Soft; with shadows off,
            // those fields keep newlight's own values.
            if (light.shadows == LightShadows.Hard || light.shadows == LightShadows.Soft)
            {
                newlight.shadowStrength = light.shadowStrength;
                newlight.shadowBias = light.shadowBias;
                newlight.shadowNormalBias = light.shadowNormalBias;
                newlight.shadowNearPlane = light.shadowNearPlane;
                newlight.shadowResolution = light.shadowResolution;
            }
            return newlight;
        }

        public static string GenerateStringID()
        {
            // Multiplies (byte + 1) over the 16 GUID bytes in long arithmetic, which wraps in the
            // default unchecked context. It then subtracts the current tick count and prints the
            // result in lowercase hex. A negative result prints as its 16-digit two's-complement
            // form. Nothing here checks for repeats.
            long i = 1;
            foreach (byte b in System.Guid.NewGuid().ToByteArray())
                i *= b + 1;
            return string.Format("{0:x}", i - DateTime.Now.Ticks);
        }

        public static string GetTimeStringBySecond(float timeValue, bool isMs = true)
        {
            if (isMs)
            {
                // With isMs true the value is treated as milliseconds. Convert.ToInt32 rounds half
                // to even, so 2.5 seconds becomes 2.
                timeValue = timeValue / 1000;
            }
            TimeSpan span = new TimeSpan(0, 0, Convert.ToInt32(timeValue));
            string timeString = "";
            // After conversion, 3725 seconds gives "01:02:05", 65 gives "01:05" and 5 gives
            // "00:05". TimeSpan.Hours excludes whole days, so 90000 seconds, which is 25 hours,
            // shows as "01:00:00".
            if (span.Hours > 0)
            {
                timeString = span.Hours.ToString("00") + ":" + span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00");
            }
            if (span.Hours == 0 && span.Minutes > 0)
            {
                timeString = span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00");
            }
            if (span.Hours == 0 && span.Minutes == 0)
            {
                timeString = "00:" + span.Seconds.ToString("00");
            }

            return timeString;
        }

        public static ILuaManager GetLuaManager()
        {
            return GlobalGame.Instance.LuaManager;
        }

        public static void ToLuaDataByFunction(string func, params System.Object[] data)
        {
        }

        public static void LuaDoString(string str)
        {
        }

        public static bool IsScreenAngel(Vector2 after, Vector2 before, float angel)
        {
            //两点为一条线与水平线的夹角 角度
            float fangle = (float)((Mathf.Atan((after.y - before.y) / (after.x - before.x)) * 180.0f) / Mathf.PI);

            // Atan gives angles between -90 and 90 degrees, so the result is true when the line
            // lies within angel degrees of horizontal. Points (0,0) and (10,1) give about 5.7
            // degrees, which is true for angel 30; equal x values give ±90, which is false for any
            // angel up to 90.
            if ((fangle < angel && fangle >= 0) || (fangle > -angel && fangle <= 0)
                || (fangle > 180 - angel && fangle < 180) || (fangle > 180 && fangle < 180 + angel))

            {
                return true; //斜线
            }
            else
            {
                return false; //垂直线
            }

        }
        //将先任意角(无穷大) 转至 0 -360之间的角
        public static float GetLess360Angel(float angle)
        {
            // Subtracts 360 repeatedly while the angle is above 360, so 800 becomes 440 and then
            // 80. Exactly 360 stays 360, and values at or below 360, including negatives, come
            // back unchanged.
            if (angle > 360)
            {
                angle -= 360;
                angle = GetLess360Angel(angle);
            }
            //这里已经转到0-360之间了
            return angle;

        }

        #region  时间戳

        //获取系统当前的时间戳
        public static long GetCurTimeStamp()
        {
            // DateTime.Now is already local, so ToLocalTime leaves it as it is. Ticks are 100 ns,
            // so dividing by 10000 gives milliseconds since the Unix epoch counted on the local
            // wall clock, which differs from the UTC-based value by the local offset.
            DateTime dt = DateTime.Now;
            dt = dt.ToLocalTime();
            return (dt.Ticks - new DateTime(1970, 1, 1).Ticks) / 10000;
        }

        /// <summary>
        /// 通过时间戳获得时间戳整形数据
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        public static TimeIntData GetTimeIntDataByTimeStamp(long timeStamp, bool isMS = true)
        {
            // Milliseconds are cut to whole seconds by integer division. No time-zone conversion
            // is applied, so this reverses GetCurTimeStamp's local-clock count. 90061000 ms is one
            // day, one hour, one minute and one second after the epoch, giving day 2 and hour,
            // minute and second of 1.
            if (isMS)
            {
                timeStamp = timeStamp / 1000;
            }
            TimeIntData tIntData = new TimeIntData();
            DateTime d = new System.DateTime(1970, 1, 1);
            DateTime dateTime = d.AddSeconds((double)timeStamp);
            tIntData.year = dateTime.Year;
            tIntData.month = dateTime.Month;
            tIntData.day = dateTime.Day;
            tIntData.hour = dateTime.Hour;
            tIntData.minute = dateTime.Minute;
            tIntData.second = dateTime.Second;
            tIntData.weekStr = CaculateWeekDay(dateTime.DayOfWeek);
            return tIntData;
        }

        /// <summary>
        /// 将参数转化对应的文字内容。（每周节日开启活动文字注释会需要）
        /// </summary>
        /// <param name="dayOfWeek">"周一“；。。。。"周日"</param>
        /// <returns></returns>
        public static string CaculateWeekDay(DayOfWeek dayOfWeek)
        {
            string weekStr = "";
            // Maps each DayOfWeek to its Chinese short label; the default branch leaves an empty
            // string.
            switch (dayOfWeek)
            {
                case DayOfWeek.Monday:
                    weekStr = "周一";
                    break;
                case DayOfWeek.Tuesday:
                    weekStr = "周二";
                    break;
                case DayOfWeek.Wednesday:
                    weekStr = "周三";
                    break;
                case DayOfWeek.Thursday:
                    weekStr = "周四";
                    break;
                case DayOfWeek.Friday:
                    weekStr = "周五";
                    break;
                case DayOfWeek.Saturday:
                    weekStr = "周六";
                    break;
                case DayOfWeek.Sunday:
                    weekStr = "周日";
                    break;
                default:
                    break;
            }
            return weekStr;
        }

        public static string CaculateWeekDay(int dayOfWeek)
        {
            string weekStr = "";
            // Numbered 1 for Monday through 7 for Sunday, unlike DayOfWeek, where Sunday is 0. The
            // value 0 and anything else give an empty string.
            switch (dayOfWeek)
            {
                case 1:
                    weekStr = "周一";
                    break;
                case 2:
                    weekStr = "周二";
                    break;
                case 3:
                    weekStr = "周三";
                    break;
                case 4:
                    weekStr = "周四";
                    break;
                case 5:
                    weekStr = "周五";
                    break;
                case 6:
                    weekStr = "周六";
                    break;
                case 7:
                    weekStr = "周日";
                    break;
                default:
                    break;
            }
            return weekStr;
        }
        /// <summary>
        /// 将“ 000500” 表示 0小时5分钟0。。。。换算为毫秒
        /// 换算为具体的毫秒数
        /// </summary>
        /// <returns>The time ms by string.</returns>
        /// <param name="strTime">.</param>
        public static float GetTimeMsByString(string strTime)
        {
            // Expects "minutes;seconds;milliseconds", so "1;30;500" gives 60000 + 30000 + 500 =
            // 90500. A wrong part count is logged but parsing goes on: fewer than three parts then
            // throw, and extra parts are ignored.
            string[] tempStr = strTime.Split(';');
            if (tempStr.Length != 3)
            {
                TRACE.ErrorLn("时间填写错误");
            }
            float minute = float.Parse(tempStr[0]);
            float Second = float.Parse(tempStr[1]);
            float ms = float.Parse(tempStr[2]);
            return minute * 60000 + Second * 1000 + ms;
        }

        /// <summary>
        /// 获取Text中特定的字符的个数
        /// </summary>
        /// <param name="text">text内容</param>
        /// <param name="keyWord">关键词（特点字符）</param>
        /// <returns></returns>
        public static int GetKeyInTextNum(string text, string keyWord)
        {
            int index = 0;
            int count = 0;
            // Counts non-overlapping matches, so "aaaa" with "aa" gives 2. With an empty keyWord
            // every IndexOf call matches at the current index and index does not advance, so the
            // loop does not end.
            while ((index = text.IndexOf(keyWord, index)) != -1)
            {
                count++;
                index += keyWord.Length;
            }
            return count;
        }
        #endregion

        /// <summary>
        /// html 点击协议
        /// </summary>
        /// <param name="linkInfo"></param>
        public static void HtmlItemClick(string linkInfo)
        {
            if (string.IsNullOrEmpty(linkInfo))
            {
                return;
            }
            List<string> lis = new List<string>();
            // Splits the link on ';' and runs each entry as a client script through the Lua
            // manager.
            Api.split(ref lis, linkInfo, ";");
            for (int i = 0; i < lis.Count; i++)
            {
                string str = lis[i];
                int pos = str.IndexOf(":");
                if (pos < 0)
                {
                    GHelp.GetLuaManager().ClientRunScript(linkInfo);
                }
                else
                {
                    if (str.IndexOf("http://") > -1 || str.IndexOf("https://") > -1)//PC平台游戏中可能会有http://https://所以不能被截取只能直接调用
                    {
                        GHelp.GetLuaManager().ClientRunScript(str);
                    }
                    else
                    {
                        // Other entries drop everything up to the colon plus one more character,
                        // which fits a double-colon prefix: "client::Foo()" runs "Foo()".
                        string s = str.Substring(pos + 2);
                        GHelp.GetLuaManager().ClientRunScript(s);
                    }
                }
            }

        }

        /// <summary>
        /// 设置标休USERID
        /// </summary>
        public static void SetBuglyUserID(string userID)
        {
        }

        public static void HideSplash()
        {
        }

        public static Vector3 CVector(PBVec3 pb)
        {
            // Copies the three protobuf fields straight into a Unity vector.
            return new Vector3(pb.X, pb.Y, pb.Z);
        }

        /// <summary>
        /// 求出两个矩形的交叉面积
        /// 返回 0.0f 表示无交叉
        /// </summary>
        /// <param name="r1"></param>
        /// <param name="r2"></param>
        /// <returns></returns>
        public static float RectangleArea(Rect r1, Rect r2)
        {
            // This uses the overlap formula: the sum of the two widths minus the span of the
            // union. Two 10-wide rects offset by 4 give 10 + 10 - 14 = 6. Rects that do not
            // overlap give a negative extent, which is clamped to 0, so the result is 0.
            float unionMaxX = Math.Max(r1.xMax, r2.xMax);
            float unionMinX = Math.Min(r1.xMin, r2.xMin);
            float unionWidth = unionMaxX - unionMinX;
            float width1 = r1.xMax - r1.xMin;
            float width2 = r2.xMax - r2.xMin;
            float overlapWidth = Mathf.Abs(width1) + Mathf.Abs(width2) - Mathf.Abs(unionWidth);
            float unionMaxY = Math.Max(r1.yMax, r2.yMax);
            float unionMinY = Math.Min(r1.yMin, r2.yMin);
            float unionHeight = unionMaxY - unionMinY;
            float height1 = r1.yMax - r1.yMin;
            float height2 = r2.yMax - r2.yMin;
            float overlapHeight = Mathf.Abs(height1) + Mathf.Abs(height2) - Mathf.Abs(unionHeight);
            // Each axis is clamped at zero before multiplying, so rects that only touch on an
            // edge, or overlap on one axis alone, give 0.
            return Mathf.Max(overlapWidth, 0f) * Mathf.Max(overlapHeight, 0f);
        }

        /// <summary>
        /// Picks n distinct values from 0 to m-1 in random order with a partial Fisher–Yates
        /// shuffle: each pick moves the last live entry into the chosen slot and shrinks the pool.
        /// With m of 5 and n of 2 the result might be [3, 0]. n must not exceed m, or srcArray is
        /// read at index -1.
        /// </summary>
        public static int[] RandomNum(int m, int n)
        {
            int[] tmpArray = new int[n];
            int[] srcArray = new int[m];
            int count;
            int index;

            for (int i = 0; i < m; i++)
            {
                srcArray[i] = i;
            }
            count = m;
            for (int i = 0; i < n; i++)
            {
                // Random.Range with int arguments excludes the upper bound, so only the count live
                // entries can be picked.
                index = UnityEngine.Random.Range(0, count);
                tmpArray[i] = srcArray[index];
                srcArray[index] = srcArray[count - 1];
                count--;
            }
            return tmpArray;
        }
        /// <summary>
        /// 字符串转换成json
        /// </summary>
        /// <returns>The value.</returns>
        /// <param name="json">Json.</param>
        public static Dictionary<string, object> GetValue(string json)
        {
            // JavaScriptSerializer returns a Dictionary<string, object> for a JSON object; a
            // top-level array or scalar makes the cast throw InvalidCastException.
            System.Web.Script.Serialization.JavaScriptSerializer DC = new System.Web.Script.Serialization.JavaScriptSerializer();
            return (Dictionary<string, object>)DC.DeserializeObject(json);

        }


        /// <summary>
        /// 计算两个时间差
        /// </summary>
        /// <param name="type">type:1两个时间差秒数，2两个时间差分钟，3两个时间差小时，4两个时间差天数5两个时间差毫秒数</param>
        /// <param name="datestart">开始时间</param>
        /// <param name="dateend">结束时间</param>
        /// <returns></returns>
        public static int GetTwoDateTimeInterval(DateTime stratDateTime, DateTime endDateTime, int iType)
        {
            //    type:1两个时间差秒数，2两个时间差分钟，3两个时间差小时，4两个时间差天数5两个时间差毫秒数
            int dateDiff = 0;
            // A start time with zero ticks, such as default(DateTime), returns 0 without
            // comparing. The difference is absolute, so swapping the two dates gives the same
            // result.
            if (stratDateTime.Ticks > 0)
            {
                TimeSpan tDatestart = new TimeSpan(stratDateTime.Ticks);
                TimeSpan tDateend = new TimeSpan(endDateTime.Ticks);
                TimeSpan ts = tDatestart.Subtract(tDateend).Duration();
                //计算两个时间差天数
                switch (iType)
                {
                    case 1:
                        // Convert.ToInt32 rounds half to even, so 150 seconds asked for in minutes
                        // is 2.5 and becomes 2. Totals beyond int range, such as milliseconds over
                        // about 24.8 days, throw OverflowException, and an iType outside 1 to 5
                        // gives 0.
                        dateDiff = Convert.ToInt32(ts.TotalSeconds);
                        break;
                    case 2:
                        dateDiff = Convert.ToInt32(ts.TotalMinutes);
                        break;
                    case 3:
                        dateDiff = Convert.ToInt32(ts.TotalHours);
                        break;
                    case 4:
                        dateDiff = Convert.ToInt32(ts.TotalDays);
                        break;
                    case 5:
                        dateDiff = Convert.ToInt32(ts.TotalMilliseconds);
                        break;
                }
            }
            return dateDiff;
        }

        #region 素材需求
        /// <summary>
        /// 下载图片
        /// </summary>
        /// <param name="path"></param>
        /// <param name="call"></param>
        public static void LoadFileTexture(string path, Action<Texture2D> call)
        {
            // Delegates to the CUnityWebLoadTexture singleton, which calls back with the texture.
            Singleton<CUnityWebLoadTexture>.Instance.LoadFileTexture(path, call);
        }
        #endregion




        #region 原生插件方法

        /// <summary>
        /// The PC asks the user for no device permission (camera, storage, microphone): it is granted.
        /// </summary>
        public static void RequestUserAuthorization(string permission, Action gainJurisdictionBack, Action failBack = null)
        {
            // The grant callback runs at once; failBack is never invoked here.
            gainJurisdictionBack();
        }

        /// <summary>
        /// 弹出授权权限提示
        /// （统一）
        /// </summary>
        public static void PopupAuthorizedTips()
        {
            string tips = "获取相应权限被拒绝，请您自行开启权限";
            // The across layout shows a centred top tip; the vertical layout uses the icon tip
            // instead.
            if (GHelp.GetLayoutModel() == LayoutModel.AcrossModel)
            {
                GHelp.addSystemTips(EMInfoPos.InfoPos_ScreenTopCenterStop, tips);
            }
            else
            {
                GHelp.addSystemTipsWithIcon(tips);
            }

        }



        /// <summary>
        /// 退出All模块回到MainWindow
        /// </summary>
        public static void ExitModuleToMainWindow(bool isTips = true)
        {
            // With isTips, the user sees an exit prompt with its close button hidden, under the
            // EXIT_GOTOMAINWINDOW action. Without it, the reset in SetBreakLineOperation runs at
            // once.
            if (isTips == true)
            {
                ShowMessageBoxData showMessageBoxData = new ShowMessageBoxData();
                showMessageBoxData.messageBoxID = MessageBoxID.COMMON;
                showMessageBoxData.msgBoxModule = MsgBoxModule.LOGIN_OUT;
                showMessageBoxData.msgBoxAction = MsgBoxAction.EXIT_GOTOMAINWINDOW;
                showMessageBoxData.title = Api.TR("退出提醒");
                showMessageBoxData.content = Api.TR("获取环节数据失败，请重新进入!");
                showMessageBoxData.dicTemp = new Dictionary<int, string>();
                showMessageBoxData.dicTemp.Add(0, Api.TR("确定"));
                GHelp.InformShowMessageBox(showMessageBoxData, true);
            }
            else
            {
                GHelp.SetBreakLineOperation(false);
            }

        }
        /// <summary>
        /// 异常登出
        /// </summary>
        public static void SetAbnormalLoginOut()
        {
            // Uses a fixed default message for the overload below.
            SetAbnormalLoginOut("您的账号已经在其他地方登录，将为您跳转到我的页面，您可以重新进行登录");
        }
        /// <summary>
        /// 5.1 重构，框架中如果调用这个方法没有回UC，因为要执行mainwindow中的ExitGame清理Game之前的数据，所以UI发送重进GameStart进入initgame，其他模块和实体一起清除重新play
        /// </summary>
        /// <param name="msg"></param>
        public static void SetAbnormalLoginOut(string msg)
        {
            // The abnormal-logout event is fired before the message box is built, so its listeners
            // run before the prompt is requested.
            GHelp.FireExecute(GameLogicDef.GVT_PK_ABNORAMLOGINOUT, (byte)EMEventSource.EVENTSOURCE_LOGIC, 0, null);

            ShowMessageBoxData showMessageBoxData = new ShowMessageBoxData();
            showMessageBoxData.messageBoxID = MessageBoxID.COMMON;
            showMessageBoxData.msgBoxModule = MsgBoxModule.LOGIN_OUT;
            showMessageBoxData.msgBoxAction = MsgBoxAction.ANOMALYLOGINOUT;
            showMessageBoxData.title = Api.TR("退出提醒");
            // The message goes through Api.TR, so callers pass untranslated text.
            showMessageBoxData.content = Api.TR(msg);
            showMessageBoxData.dicTemp = new Dictionary<int, string>();
            showMessageBoxData.dicTemp.Add(0, Api.TR("确定"));
            GHelp.InformShowMessageBox(showMessageBoxData, true);
        }
        /// <summary>
        /// 5.2.4 更换账号，如果退出游戏客户端会在Application重启，后台会reload流程。2020.4.8重构，发送事件获取角色列表
        /// 说明检查网络是否链接，如果不能成功连接，则客户端不会改动任何启动条目
        /// </summary>
        /// <returns></returns>
        public static void SetBreakLineOperation(bool boState)
        {
            // The reconnect display event is fired first, and then every entity is destroyed
            // through the entity factory.
            GHelp.FireExecute(GameLogicDef.GVT_PK_RECONNECTGAMESERVERDISPLAY, (byte)EMEventSource.EVENTSOURCE_NONE, 0, null);

            GlobalGame.Instance.EntityFactory.DestroyAllEntity();

        }

        /// <summary>
        /// （统一）
        /// 检查手机是否安装微信App
        /// </summary>
        public static bool GetPhoneHaveWeChatApp()
        {
            bool weChatAppState = false;
            // True only when the stored PlayerPrefs flag is 1; a missing key reads as 0.
            int state = PlayerPrefs.GetInt("HaveWeChatApp");
            if (state == 1)
            {
                weChatAppState = true;
                return weChatAppState;
            }
            if (weChatAppState)
            {
                PlayerPrefs.SetInt("HaveWeChatApp", 1);
            }
            return weChatAppState;
        }


        /// <summary>
        /// 检查手机是否有安装支付宝APP
        /// PC无需判断，PC微信账号状态
        /// </summary>
        public static bool GetPhoneHaveAlipayApp()
        {
            bool alipayState = false;
            // True only when the PlayerPrefs flag it reads is 1; a missing key reads as 0.
            int state = PlayerPrefs.GetInt("HaveWeChatApp");
            if (state == 1)
            {
                alipayState = true;
                return alipayState;
            }
            if (alipayState)
            {
                PlayerPrefs.SetInt("HaveWeChatApp", 1);
            }
            return alipayState;
        }

        /// <summary>
        /// 比较当前屏幕宽高比与标准分辨率，判断是否按宽度缩放
        /// </summary>
        /// <returns></returns>
        public static bool IsWidthSacle()
        {
            // Compares the screen's width ratio with its height ratio against the layout's
            // reference size; true means the width ratio is the larger. An across screen of
            // 2560x1080 gives 1.333 against 1.0, so the result is true.
            if (GetLayoutModel() == LayoutModel.AcrossModel)
            {
                if (Screen.width / 1920f == Screen.height / 1080f) return false;
                return (Screen.width / 1920f) >= (Screen.height / 1080f);
            }
            else
            {
                if (Screen.width / 1920f == Screen.height / 1080f) return false;
                return (Screen.width / 1080f) >= (Screen.height / 1920f);
            }

        }
        public static void addSystemTips(EMInfoPos pos, string text, Color curColor, bool isSuccess)
        {
            if (text == string.Empty)
            {
                return;
            }
            if (pos == EMInfoPos.InfoPos_None || pos >= EMInfoPos.MaxInfoPosCount)
            {
                return;
            }
            gamelogic_SAddSystemTips context = GHelp.GetObjectItem<gamelogic_SAddSystemTips>();
            context.text = text;
            context.pos = (uint)pos;
            context.color = curColor;
            // Same checks as the three-argument addSystemTips; this adds a success or failure icon
            // and marks the tip for the 3D UI.
            if (isSuccess)
            {
                context.icon = EMFInfoIcon.Icon_True;
            }
            else
            {
                context.icon = EMFInfoIcon.Icon_False;
            }
            context.wModel = WindowModel.TipsWindow;
            context.aCommandState = AsyncCommandState.CreateCommmand;
            context.parent3DUI = true;
            GHelp.GetEventEngine().FireExecute(GameLogicDef.GVT_ADD_SYSTIP, (byte)EMEventSource.EVENTSOURCE_NONE, 0, context);

        }
        public static void HeroMove(Vector3 vTragetPos,Vector3 vTragetEul)
        {
            // Sends only the target position and euler angles; SetCamera uses the same event and
            // also fills the animation fields.
            SEventHeroMove tHeroMoveData;
            tHeroMoveData = new SEventHeroMove();
            tHeroMoveData.vTragetPos = vTragetPos;
            tHeroMoveData.vTragetEul = vTragetEul;

            GHelp.FireExecute(GameLogicDef.GVT_HERO_MOVE, (byte)EMEventSource.EVENTSOURCE_LOGIC, 0, tHeroMoveData);

        }
        /// <summary>
        /// 检测权限。
        /// （统一）
        /// permission为Unity枚举，但具体值由运行系统决定。
        /// </summary>
        /// <param name="permission">Permission.</param>
        /// <param name="permissionState">返回权限状态</param>
        public static void CheckPermissionCurrency(string permission, Action<int> permissionState)
        {
            TRACE.TraceLn("GHelp_进入到CheckPermissionCurrency");
            // permissionState receives an int status from the platform plugin through its
            // callback.
            PluginPlatform.Instance.Plugin().CheckPermission(permission, permissionState);
        }
        #endregion

        //播放ui上面的实体的动作
        public static void PlayAnimation(uint entityId,string AnimationName) {
            // Pooled context naming the animation, sent to the given entity view id.
            PlayAnimationContext playAnimation = GHelp.GetObjectItem<PlayAnimationContext>();
            playAnimation.name = AnimationName;
            GHelp.sendEntityCommand(entityId, GameLogicDef.GVT_PLAY_ANIMATION, 0, "", playAnimation);
        }
        #region manimal
        //主界面窗口
        public static void MainWindow(WindowLoadCall loadCall = null)
        {
            // The window openers below share one pattern: a new command object with the window
            // model, the CreateCommmand state and usually parent3DUI, fired through FireExecute
            // with EVENTSOURCE_NONE. They use new instead of the pool.
            cmd_MainWindow contex = new cmd_MainWindow();
            contex.wModel = WindowModel.MainWindow;
            contex.aCommandState = AsyncCommandState.CreateCommmand;
            contex.parent3DUI = true;
            contex.loadCall = loadCall;
            GHelp.FireExecute(GameLogicDef.GVT_A_MAINWINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, contex);

        }
        //讲解界面窗口
        public static void TranslateWindow(WindowLoadCall loadCall = null)
        {
            cmd_TranslateWindow contex = new cmd_TranslateWindow();
            contex.wModel = WindowModel.TranslateWindow;
            contex.aCommandState = AsyncCommandState.CreateCommmand;
            contex.parent3DUI = true;
            contex.loadCall = loadCall;
            GHelp.FireExecute(GameLogicDef.GVT_A_TRANSLATEWINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, contex);
        }
        //手册界面窗口
        public static void IntroduceWindowCreate(int textID, WindowLoadCall loadCall = null)
        {
            cmd_IntroduceWindow contex = new cmd_IntroduceWindow();
            contex.wModel = WindowModel.IntroduceWindow;
            contex.aCommandState = AsyncCommandState.CreateCommmand;
            contex.parent3DUI = true;
            contex.loadCall = loadCall;
            // textID is carried to the introduce window along with the load callback.
            contex.textID = textID;
            GHelp.FireExecute(GameLogicDef.GVT_A_INFOWINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, contex);
        }
        //制作界面窗口
        public static void MakingWindowCreate(WindowLoadCall loadCall = null)
        {
            cmd_MakingWindow contex = new cmd_MakingWindow();
            contex.wModel = WindowModel.MakingWindow;
            contex.aCommandState = AsyncCommandState.CreateCommmand;
            contex.parent3DUI = true;
            contex.loadCall = loadCall;
            GHelp.FireExecute(GameLogicDef.GVT_A_MAKINGWINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, contex);
        }
        //工具界面窗口
        public static void ToolWindowCreate(WindowLoadCall loadCall = null)
        {
            cmd_ToolWindow contex = new cmd_ToolWindow();
            contex.wModel = WindowModel.ToolWindow;
            contex.aCommandState = AsyncCommandState.CreateCommmand;
            contex.parent3DUI = true;
            contex.loadCall = loadCall;
            GHelp.FireExecute(GameLogicDef.GVT_A_TOOLWINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, contex);
        }
        //点击进入制作界面窗口
        public static void StartMakeWindowCreate(WindowLoadCall loadCall = null)
        {
            cmd_AsyncBase contex = new cmd_AsyncBase();
            contex.wModel = WindowModel.StartMakeWindow;
            contex.aCommandState = AsyncCommandState.CreateCommmand;
            contex.parent3DUI = true;
            contex.loadCall = loadCall;
            GHelp.FireExecute(GameLogicDef.GVT_A_STARTMAKEWINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, contex);
        }
        /// <summary>
        /// 顶部主界面的问题栏
        /// </summary>
        /// <param name="state"></param>
        /// <param name="isEventSelf"></param>
        public static void QuestionWindow(WindowLoadCall loadCall = null, int id = 1)
        {
            cmd_QuestionWindow contex = new cmd_QuestionWindow();
            contex.wModel = WindowModel.QuestionWindow;
            contex.aCommandState = AsyncCommandState.CreateCommmand;
            contex.parent3DUI = true;
            contex.id = id;
            GHelp.FireExecute(GameLogicDef.GVT_A_QUESTIONWINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, contex);
        }
        public static void CloseQuestionWindow(WindowLoadCall loadCall = null, int id = 1)
        {
            // The close variants reuse the open command types, but fire a close event id and leave
            // parent3DUI unset.
            cmd_QuestionWindow contex = new cmd_QuestionWindow();
            contex.wModel = WindowModel.QuestionWindow;
            contex.aCommandState = AsyncCommandState.CreateCommmand;
            contex.id = id;
            GHelp.FireExecute(GameLogicDef.GVT_A_CLOSQUESTIONWINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, contex);
        }
        public static void ShowcaseWindow(WindowLoadCall loadCall = null)
        {
            cmd_ShowcaseWindow contex = new cmd_ShowcaseWindow();
            contex.wModel = WindowModel.ShowcaseWindow;
            contex.aCommandState = AsyncCommandState.CreateCommmand;
            contex.parent3DUI = true;
            GHelp.FireExecute(GameLogicDef.GVT_A_SHOWCASEWINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, contex);
        }
        //打开成绩界面
        public static void ScoresWindow()
        {
            cmd_ScoresWindow contex = new cmd_ScoresWindow();
            contex.wModel = WindowModel.ScoresWindow;
            contex.aCommandState = AsyncCommandState.CreateCommmand;
            contex.parent3DUI = true;
            GHelp.FireExecute(GameLogicDef.GVT_A_SCORESWINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, contex);
        }

        //打开图片界面
        public static void OpenBookWindow()
        {
            cmd_BookWindow contex = new cmd_BookWindow();
            contex.wModel = WindowModel.BookWindow;
            contex.aCommandState = AsyncCommandState.CreateCommmand;
            contex.parent3DUI = true;
            GHelp.FireExecute(GameLogicDef.GVT_A_BOOKWINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, contex);
        }
        //关闭成绩界面
        public static void CLOSEScoresWindow(WindowLoadCall loadCall = null)
        {
            cmd_ScoresWindow contex = new cmd_ScoresWindow();
            contex.wModel = WindowModel.ScoresWindow;
            contex.aCommandState = AsyncCommandState.CreateCommmand;
            GHelp.FireExecute(GameLogicDef.GVT_A_CLOSSCORESWINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, contex);
        }
        //logo场景计时器
        public static void LogoWindow(WindowLoadCall loadCall = null)
        {
            cmd_LogoWindow contex = new cmd_LogoWindow();
            contex.wModel = WindowModel.LogoWindow;
            contex.aCommandState = AsyncCommandState.CreateCommmand;
            contex.parent3DUI = true;
            contex.loadCall = loadCall;
            GHelp.FireExecute(GameLogicDef.GVT_A_LOGOWINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, contex);
        }
        /// <summary>
        /// 相机定位
        /// animType 动画类型，=0不带动画，=1缓动动画(SmoothDamp)，=2平滑动画(Slerp)
        /// </summary>
        /// <param name="posId"></param>
        /// <param name="animType"></param>
        public static void SetCamera(int posId, int animType = 1, bool isAnimation = true, UnityAction action = null, float aninSpeed = 5f)
        {
            // In the Ornaments case, camera positions 21 and 32 send OVER_EXPOSE true and every
            // other position sends false, and the move is forced to run without animation.
            if (GHelp.GetTechnology() == ArtsCrafts.Ornaments) {
                if (posId == 21 || posId == 32)
                {
                    GHelp.FireExecute(GameLogicDef.GVT_OVER_EXPOSE, (byte)EMEventSource.EVENTSOURCE_NONE, 0, true);
                }
                else {
                    GHelp.FireExecute(GameLogicDef.GVT_OVER_EXPOSE, (byte)EMEventSource.EVENTSOURCE_NONE, 0, false);
                }
                isAnimation = false;

            }
            if (GHelp.GetTechnology() == ArtsCrafts.MakiE) {
                // In the MakiE case, position 6 sends GVT_BABYMAKI with false and every other
                // position sends true.
                if (posId == 6)
                {
                    FireExecute(GameLogicDef.GVT_BABYMAKI, 2, 0, false);
                }
                else {
                    FireExecute(GameLogicDef.GVT_BABYMAKI, 2, 0, true);

                } 
            }

            // The refresh and position events fire before the camera transform lookup, so their
            // listeners see posId before the move starts.
            GHelp.FireExecute(GameLogicDef.GVT_REFINEMETHOD_REFRESH, (byte)EMEventSource.EVENTSOURCE_NONE, 0, "");
            GHelp.FireExecute(GameLogicDef.LPE_POSITION, 2, 0, posId);
            // posId must exist in the camera transform scheme, since the definition is used
            // without a null check; its Pos and Rorate strings are parsed by StringToVec3.
            CameraTransformDef m_CameraTransformDef = GlobalGame.Instance.SchemeCenter.GetCameraTransformCenter().GetCameraTransformInfoByID(posId);
            SEventHeroMove tHeroMoveData;
            tHeroMoveData = new SEventHeroMove();
            tHeroMoveData.vTragetPos = GHelp.StringToVec3(m_CameraTransformDef.Pos);
            // The closing-animation event gets the target position before the move itself is
            // fired.
            GHelp.FireExecute(GameLogicDef.GVT_CLOSING_ANIMATION, 2, 0, tHeroMoveData.vTragetPos);
            tHeroMoveData.vTragetEul = GHelp.StringToVec3(m_CameraTransformDef.Rorate);
            tHeroMoveData.bAnimation = isAnimation;
            tHeroMoveData.AnimType = animType;
            tHeroMoveData.fAnimationDuration = aninSpeed;
            // A null action leaves CallBack at its default.
            if (action != null) {
                tHeroMoveData.CallBack = action;
                }
            // The move is fired last and carries position, rotation, animation flag, type and
            // duration.
            GHelp.FireExecute(GameLogicDef.GVT_HERO_MOVE, (byte)EMEventSource.EVENTSOURCE_LOGIC, 0, tHeroMoveData);

        
        }

        //打开详情页面
        public static void XingQingCreate()
        {
            // The detail and help windows are opened without parent3DUI.
            cmd_XiangQingWindow contex = new cmd_XiangQingWindow();
            contex.wModel = WindowModel.XiangQingWindo;
            contex.aCommandState = AsyncCommandState.CreateCommmand;
            GHelp.FireExecute(GameLogicDef.GVT_A_XIANGQINGWINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, contex);
        }

        //关闭详情界面
        public static void CLOSXingQingCreate()
        {
            cmd_XiangQingWindow contex = new cmd_XiangQingWindow();
            contex.wModel = WindowModel.XiangQingWindo;
            contex.aCommandState = AsyncCommandState.CreateCommmand;
            GHelp.FireExecute(GameLogicDef.GVT_A_CLOSXIANGQINGWINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, contex);
        }
        //打开帮助页面
        public static void HelpCreate()
        {
            cmd_HelpWindow contex = new cmd_HelpWindow();
            contex.wModel = WindowModel.HelpWindow;
            contex.aCommandState = AsyncCommandState.CreateCommmand;
            GHelp.FireExecute(GameLogicDef.GVT_A_HELPWINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, contex);
        }
        #endregion

        #region 析取

        /// <summary>
        /// RTtoTexture2D
        /// </summary>
        /// <param name="texture"></param>
        /// <returns></returns>
        public static Texture2D TextureToTexture2D(Texture texture)
        {
            // Copies any Texture into a readable RGBA32 Texture2D by blitting it to a temporary
            // render texture and reading the pixels back.
            Texture2D texture2D = new Texture2D(texture.width, texture.height, TextureFormat.RGBA32, false);
            RenderTexture currentRT = RenderTexture.active;
            RenderTexture renderTexture = RenderTexture.GetTemporary(texture.width, texture.height, 32);
            Graphics.Blit(texture, renderTexture);
            RenderTexture.active = renderTexture;
            texture2D.ReadPixels(new Rect(0, 0, renderTexture.width, renderTexture.height), 0, 0);
            texture2D.Apply();
            // The previously active render texture is restored and the temporary one is released,
            // so later rendering targets what it did before.
            RenderTexture.active = currentRT;
            RenderTexture.ReleaseTemporary(renderTexture);
            return texture2D;
        }

        /// <summary>
        /// 绘制新的Texture2D
        /// </summary>
        /// <param name="texture"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static Texture2D ResizeTexture2D(Texture2D texture, int width, int height)
        {
            // Stretches to exactly width by height with no aspect preservation, using a linear
            // temporary render texture; a 256x128 input resized to 128x128 is squeezed
            // horizontally.
            RenderTexture rt1 = RenderTexture.GetTemporary(width, height, 32, RenderTextureFormat.Default, RenderTextureReadWrite.Linear);
            Graphics.Blit(texture, rt1);
            Texture2D newTexture = new Texture2D(width, height, TextureFormat.RGBA32, false);
            RenderTexture rt2 = RenderTexture.active;
            RenderTexture.active = rt1;
            newTexture.ReadPixels(new Rect(0, 0, width, height), 0, 0);
            newTexture.Apply();
            // Restores the previous active target and releases the temporary texture, as
            // TextureToTexture2D does.
            RenderTexture.active = rt2;
            RenderTexture.ReleaseTemporary(rt1);
            return newTexture;
        }
        static Texture2D m_Texture2D;
        /// <summary>
        /// 获取Texture2D
        /// </summary>
        /// <returns></returns>
        public static Texture2D GetTexture2D()
        {
            return m_Texture2D;
        }

        /// <summary>
        /// 对比两个当前样使用中需要替换单个的函数
        /// CameraCapture scanBack = GameObject.Find("imgMask").GetComponent<CameraCapture>();Rect(Screen.width / 3, Screen.height / 4, Screen.width / 2, Screen.height / 2
        /// int[] pixels=scanBack.CaptureCameraToIArray(this.camera,new Rect(0,0,128,128))
        /// </summary>
        /// <param name="capture"></param>
        /// <param name="referencePixels"></param>
        public static void Compare(Texture2D capture, Color32[] referencePixels, int mode = 1, int taskid = 0)
        {
            // Both images are compared index by index, so the capture is first resized to 128x128,
            // which is 16384 pixels. referencePixels must have no more entries than that, or pixels[i]
            // goes out of range.
            capture = ResizeTexture2D(capture, 128, 128);
            Color32[] pixels = capture.GetPixels32();
            // GetPixels32 lays pixels out row by row from the bottom-left, so referencePixels must
            // use the same order for index i to refer to the same spot.
            int success = 0;
            int referenceCount = 0;
            for (int i = 0; i < referencePixels.Length; i++)
            {
                // Only pixels whose red channel is 0 in the reference count toward the total. Mode
                // 1 counts a match where the capture has any alpha; mode 2 counts a match where
                // alpha is below 50.
                if (referencePixels[i].r == 0)
                {
                    if (mode == 1)
                    {
                        if (pixels[i].a != 0)
                        {
                            success++;
                        }
                    }
                    // Any mode other than 1 or 2 matches nothing, so the percentage is 0 whenever
                    // there are reference pixels.
                    if (mode == 2)
                    {
                        if (pixels[i].a < 50)
                        {
                            success++;
                        }
                    }
                  
                  referenceCount++;
                }
            }
            // Percentage of reference pixels (those with red == 0) that the resized capture
            // matches; for example 70 matches out of 100 reference pixels gives 70, which clears
            // the 50 threshold. If no reference pixel has red == 0, referenceCount is 0 and the float
            // division yields NaN, which fails the >= 50 test, so no score is added.
            float value = (((float)success / (float)referenceCount) * 100);
            // The task gains a fixed score of 3. Because AddTaskScores keeps the first score per
            // task id, repeated passes for the same taskid add nothing.
            if (value >= 50)
            {
                GHelp.AddTaskScores(taskid,3);
            }

        }
        /// <summary>
        /// 给模型添加Meterial材质
        /// </summary>
        /// <param name="mesh"></param>
        /// <param name="tempath"></param>
        public static void LoadMaterial(string tempath,MeshRenderer mesh = null)
        {
            // Loads asynchronously. The material is applied only if mesh was given and still
            // exists when loading finishes, since Unity's bool test on a destroyed object is
            // false.
            GResources.LoadAsync<Material>(tempath, delegate (string path, Material asset)
            {
                var m = asset;
                if (mesh)
                {
                    mesh.material = m;
                }
            });
        }
        #endregion
    }

}
