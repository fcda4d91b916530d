/*
 * Declares the shared vocabulary of the GLib layer: plain data structs, enums, delegates and
 * interfaces, none with behaviour of its own. Network, HTTP, event, timer and asset-loading
 * services are described only as interfaces, each paired with the callback types (handlers, sinks,
 * delegates) an implementation calls back into. The event interfaces and __EventKey revolve around
 * one key: an event id, a source type byte and a source id. A JWT namespace follows with a
 * serializer contract and the names of three hash algorithms.
 */
namespace GLib
{
	/// <summary>
	/// Being a struct, it is copied by value; a default instance has nLevel 0 and all four strings
	/// null.
	/// </summary>
	public struct BlockMapInfo
	{
		public int nLevel;
		public string szMpk;
		public string szPremiseMpk;
		public string szConfigIndex;
		public string szConfig;
	}
	public enum BrowseDirMask
	{
		/// <summary>
		/// bdm_dir takes 2 by implicit numbering, so the two values sit in separate bits and can be
		/// OR-ed into 3.
		/// </summary>
		bdm_file = 1,
		bdm_dir
	}
	public enum DFP_RESULT
	{
		/// <summary>
		/// DFP_ABORT is 0, so an unassigned DFP_RESULT reads as abort.
		/// </summary>
		DFP_ABORT,
		DFP_SUCCESS,
		DFP_IGNORE
	}
	/// <summary>
	/// DIRPROC and FILEPROC have identical signatures but are distinct delegate types, so a
	/// variable of one cannot be assigned a value of the other without wrapping.
	/// </summary>
	public delegate bool DIRPROC(string absoluteDir, string relativeDir, object userdata);
	public delegate DFP_RESULT DirFileProc(bool isFile, string absolutePath, string relativePath, string name, object userdata);
	public enum EMHTTP_METHOD
	{
		EMHTTP_METHOD_WWW,
		EMHTTP_METHOD_HTTPWEB,
		EHHTTP_METHOD_UNITYWEB,
		EHHTTP_METHOD_UNITYWEB_POST,
		/// <summary>
		/// EMHTTP_MAX equals 4, the count of the members before it.
		/// </summary>
		EMHTTP_MAX
	}
	public enum EMNetInfo_Type
	{
		EMNetInfo_Connected,
		EMNetInfo_RecvData,
		EMNetInfo_SendData,
		EMNetInfo_Close,
		EMNetInfo_Error
	}
	public enum EMNetErrorCode
	{
		NetErrorCode_None,
		NetErrorCode_UnKnown,
		NetErrorCode_ConnectError,
		NetErrorCode_Recv,
		NetErrorCode_Send,
		/// <summary>
		/// NetErrorCode_MaxID equals 5, one past the last real code.
		/// </summary>
		NetErrorCode_MaxID
	}
	public enum EMPerformanceLevel
	{
		/// <summary>
		/// Values rise from lower to Full, so levels can be compared numerically.
		/// </summary>
		lower = 1000,
		low = 1500,
		middle = 2000,
		High = 4000,
		Greater = 8000,
		Full = 16000
	}
	public enum EMSETUPTYTPE
	{
		EMSETUPTYTPE_COPY,
		EMSETUPTYTPE_MERGE,
		EMSETUPTYTPE_DELETE,
		EMSETUPTYTPE_MARK
	}
	public enum EMTraceLevel
	{
		Info,
		Trace,
		Warning,
		Error,
		Emphasis,
		/// <summary>
		/// Max equals 5, the count of levels before it.
		/// </summary>
		Max
	}
	public enum EMUniqueFlag
	{
		UniqueInTag,
		UniqueInSystem,
		UniqueInCurScene
	}
	public enum EncodingType
	{
		Default,
		UTF_8,
		GB2312
	}
	/// <summary>
	/// Source types (the bSrcType of Fire and Subscibe) used by the client's own systems. They take
	/// EMSOURCE_TYPE's SOURCE_TYPE_SYSTEM value, 2. The event engine refuses subscriptions below
	/// EM_SRCTYPE_SCRIPT, that is, source type 0.
	/// </summary>
	public enum EventSrcType : byte
	{
		EM_SRCTYPE_SCRIPT = 1,
		/// <summary>
		/// Six names share the value 2, so they compare equal and converting 2 back to a name does
		/// not settle on any particular one of them.
		/// </summary>
		EventSrc_Engine = 2,
		EventSrc_Scene = 2,
		LocalEventSource = 2,
		S_Local = 2,
		S_RESERVED = 2,
		StorySys = 2
	}
	public delegate bool FILEPROC(string absoluteDir, string relativeDir, object userdata);
	public interface HTTP_Response_Handler
	{
		void OnResponse(byte[] pContent, uint dwLen, string url);
		void OnError(uint dwError, string url);
		void OnLocation(string new_url, string url);
		bool OnDataStream(byte[] pData, uint dwLen, float fProgress, string url);
		EMHTTP_METHOD GetCurrentHttpMethod();
	}
	public interface IConnection
	{
		bool Connect(string ip, int nPort);
		/// <summary>
		/// length is a ushort, so one call can describe at most 65535 bytes.
		/// </summary>
		bool SendData(byte[] data, ushort length);
		/// <summary>
		/// All three arguments are passed by ref, so an implementation may replace the list and
		/// stream objects themselves, not only their contents.
		/// </summary>
		int PackData(ref System.Collections.Generic.List<CPacketSend> sendList, ref System.IO.MemoryStream sendStream, ref System.Collections.Generic.List<CPacketSend> sendingPacket);
		void Release();
		bool IsConnected();
		void SetEventHandler(IConnectionEventHandler pHandler);
	}
	public interface IConnectionEventHandler
	{
		void OnConnected(IConnection conn);
		void OnRecv(IConnection conn, byte[] data);
		void OnSendFinish(IConnection conn, int nLen);
		void OnError(IConnection conn, EMNetErrorCode nErrorCode, string strErr);
		void OnClose(IConnection conn);
		void SetLastRecvTime(int nTime);
		int GetLastRecvTime();
	}
	public interface IConnectionManager
	{
		IConnection NewConnection(IConnectionEventHandler eventHandler, bool bPack = true);
		void DispatchNetwork();
	}
	/// <summary>
	/// The table reader handed to ISchemeUpdateSink.OnSchemeLoad; no member is called through it.
	/// </summary>
	public interface ICsvReader
	{
	}
	public interface IEventEngine
	{
		bool Create();
		void Release();
		bool FireVote(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext);
		void FireExecute(ushort wEventID, byte bSrcType, uint dwSrcID = 0, object pContext = null);
		/// <summary>
		/// Subscibe and UnSubscibe are overloaded on sink type; the overload is picked by the
		/// static type of pSink, so a class implementing both sink interfaces must be cast to
		/// choose one.
		/// </summary>
		bool Subscibe(IEventVoteSink pSink, ushort wEventID, byte bSrcType, uint dwSrcID, string pszDesc);
		bool Subscibe(IEventExecuteSink pSink, ushort wEventID, byte bSrcType, uint dwSrcID = 0, string pszDesc = "");
		bool UnSubscibe(IEventVoteSink pSink, ushort wEventID, byte bSrcType, uint dwSrcID);
		bool UnSubscibe(IEventExecuteSink pSink, ushort wEventID, byte bSrcType, uint dwSrcID = 0);
		void OutputSubscibeEventStatInfo();
		void OutputAnalyseInfo();
	}
	public interface IEventExecuteSink : IEventSink
	{
		void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext);
	}
	/// <summary>
	/// Common base of the execute and vote sinks, the type the event engine stores them as.
	/// </summary>
	public interface IEventSink
	{
	}
	public interface IEventVoteSink : IEventSink
	{
		bool OnVote(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext);
	}
	public interface IGAssetLoader
	{
		/// <summary>
		/// Init and Reset return enumerators, so they make progress only as a caller iterates them,
		/// for example through a Unity coroutine.
		/// </summary>
		System.Collections.IEnumerator Init();
		System.Collections.IEnumerator Reset();
		void InitSync();
		bool Exists(string path);
		T Load<T>(string path) where T : UnityEngine.Object;
		/// <summary>
		/// The two LoadAsync overloads differ in delivery: one returns a GAssetRequest, the other
		/// takes a callback; both default to Default priority and cancellable.
		/// </summary>
		GAssetRequest<T> LoadAsync<T>(string path, RunnablePriority priority = RunnablePriority.Default, bool canCancel = true) where T : UnityEngine.Object;
		void LoadAsync<T>(string path, GAssetLoadRunnable<T>.OnAssetLoaded callBack, RunnablePriority priority = RunnablePriority.Default, bool canCancel = true) where T : UnityEngine.Object;
		void UnLoad(string path, bool unloadImmediately = false);
		void MarkDontNeedLoadAgain(string path);
		void UnloadUnusedAssets();
		void AddGarbagePressure(float weight = 1f);
		void CancelAllAsyncLoad();
		void ReleaseCache(string path);
		void ClearCaches();
		void OnAssetsDataChanged();
		void DebugCheck();
		void ShowAllRetainedAssets();
		void TakeSnapShot();
		void ShowChangeFromLastSnapShot();
		void ForceUnLoadAssetBundle(int assetBundle);
	}
	public interface ILoadTask<T> where T : UnityEngine.Object
	{
		/// <summary>
		/// The loaded asset is delivered through callBack rather than as a return value.
		/// </summary>
		System.Collections.IEnumerator DoTask(System.Action<T> callBack);
		void OnCanceled();
	}
	public interface IRequest
	{
		bool Request(EMHTTP_METHOD RequestType, string strFileUrl, HTTP_Response_Handler handler, UnityEngine.WWWForm data, string Authorization = "", byte[] bodyRaw = null, string boundary = null);
		void Release();
	}
	public interface IRunnable
	{
		System.Collections.IEnumerator OnExcute();
		void OnCanceled();
		bool CanCancel();
	}
	public interface ISchemeUpdateSink
	{
		bool OnSchemeLoad(ICsvReader reader);
		bool mIsLoaded { get; set; }
	}
	/// <summary>
	/// No access modifier is given, so this interface is internal to its assembly.
	/// </summary>
	interface IStrRedundancyProcess<T>
	{
		void StrRedundancyProcess(T data);
	}
	public interface ITimerHandler
	{
		void OnTimer(TimerInfo ti);
	}
	public interface ITimerManager
	{
		bool Create();
		void Release();
		void AddTimer(ITimerHandler handler, int timerId, int interval, string desc);
		/// <summary>
		/// Only the overload taking callCount reports success through its return value.
		/// </summary>
		bool AddTimer(ITimerHandler handler, int timerId, int interval, int callCount, string desc);
		void RemoveTimer(ITimerHandler handler, int timerId);
		void RemoveTimer(ITimerHandler handler);
		void Dispatch(uint dwTimeOut = 0u);
		void PrintTimerInfo();
	}
	public enum Intl_FileType
	{
		/// <summary>
		/// Members are single-bit flags from 1 to 0x40; Intl_FileType_Max is 7, which equals Cpp |
		/// Lua | Csv.
		/// </summary>
		Intl_FileType_Cpp = 1,
		Intl_FileType_Lua = 2,
		Intl_FileType_Csv = 4,
		Intl_FileType_Xml = 8,
		Intl_FileType_LuaEx = 0x10,
		Intl_FileType_As = 0x20,
		Intl_FileType_Cs = 0x40,
		Intl_FileType_Max = 7
	}
	public enum KEEventType
	{
		/// <summary>
		/// Each member carries an OperationFieldMan attribute with a Chinese label first and an
		/// empty string second.
		/// </summary>
		[OperationFieldMan("拖拽", "")]
		Drog,
		[OperationFieldMan("指向", "")]
		Point,
		[OperationFieldMan("按下", "")]
		Enter,
		[OperationFieldMan("离开", "")]
		Exit,
		[OperationFieldMan("看向", "")]
		LookAt,
		[OperationFieldMan("无", "")]
		None
	}
	public enum LoadMode
	{
		ModeAssetBundle,
		ModeEditor
	}
	public enum RunnablePriority
	{
		Low,
		Default,
		Important,
		Core,
		/// <summary>
		/// Max is 3, the same value as Core, so the two compare equal.
		/// </summary>
		Max = 3
	}
	public delegate void Update_CallBack();
	/// <summary>
	/// Mirrors the key used in IEventEngine calls: source id, source type and event id, plus a
	/// spare byte m_reserve.
	/// </summary>
	public struct __EventKey
	{
		public uint m_dwSrcID;
		public byte m_srcType;
		public ushort m_wEventID;
		public byte m_reserve;
	}
}
namespace JWT
{
	public interface IJsonSerializer
	{
		string Serialize(object obj);
		T Deserialize<T>(string json);
	}
	/// <summary>
	/// Names the HMAC-SHA256, HMAC-SHA384 and HMAC-SHA512 signing algorithms defined for JWT.
	/// </summary>
	public enum JwtHashAlgorithm
	{
		HS256,
		HS384,
		HS512
	}
}
