/*
 * Runs a GET download through UnityWebRequest with HttpWebDownloadHandler and passes each received
 * chunk to an HTTP_Response_Handler. Request builds a new download handler, connects its three
 * events to this object, sets the timeout and headers, and starts OnCoroutine on the MonoBehaviour
 * held by CHttp. ReceiveByteData reports error responses as chunks arrive and otherwise forwards
 * the bytes. ReceiveComplete signals the end with an empty OnResponse, and OnCoroutine reports the
 * remaining error codes once the send finishes. Release resets the state, disposes the web request
 * and returns this object to the GSpawnPool cache, so one instance can serve several requests in
 * turn.
 */
using System;
using System.Text;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

namespace GLib
{
	/// <summary>
	/// 使用UnityEngine.UnityWebRequest + HttpWebDownloadHandler 方式来下载
	/// </summary>
	public class CHTTPWebRequest : IRequest
	{
		private const int REQUESTTIMEOUT = 20000;		//请求超时时间
		private const int REQUESTINTERVA = 2000;		//请求下次连接的间隔

		private string m_strFileUrl;

		private UnityWebRequest m_pWebRequest;

		private int m_totalByteLength = 0;
		private int m_downloadedLenth = 0;
		private HttpWebDownloadHandler m_pDownloadHnadler;
		private HTTP_Response_Handler m_pHandler;

		public CHTTPWebRequest()
		{
			m_pHandler = null;
			m_pWebRequest = null;
			m_pDownloadHnadler = null;
			m_strFileUrl = string.Empty;
		}

		/// <summary>
		/// Chunks are always reported with a progress of 0.
		/// </summary>
		private float GetProgress()
		{
			return 0.0f;
		}

		//GET 请求
		public bool Request(EMHTTP_METHOD RequestType,string strFileUrl,HTTP_Response_Handler handler, WWWForm data, string Authorization = "", byte[] bodyRaw = null, string boundary = null)
		{
			// Counters are reset because the object may be a pooled instance left over from an
			// earlier request.
			m_strFileUrl = strFileUrl;
			m_pHandler = handler;
			m_totalByteLength = 0;
			m_downloadedLenth = 0;

			// A new handler is built for each call. Its events are the only way data reaches this
			// object.
			m_pDownloadHnadler = new HttpWebDownloadHandler();
			m_pDownloadHnadler.CompleteEvent += ReceiveComplete;								//请求完成
			m_pDownloadHnadler.ReceiveDataEvent += ReceiveByteData;								//接收到数据回调
			m_pDownloadHnadler.ReceiveDownloadLengthEvent += ReceiveDownloadLength;				//获取数据长度

			try
			{
				m_pWebRequest = UnityWebRequest.Get(strFileUrl);
				if (null == m_pWebRequest)
				{
					TRACE.ErrorLn(string.Format("CUnityWebRequest Request Create Fail:m_strFileUrl={0}", m_strFileUrl));
					return false;
				}

				m_pWebRequest.timeout = REQUESTTIMEOUT;
				// The download handler is disposed together with the web request in Release, which
				// is why Release only drops its own reference to it.
				m_pWebRequest.disposeDownloadHandlerOnDispose = true;
				m_pWebRequest.downloadHandler = m_pDownloadHnadler;
				m_pDownloadHnadler.SetRequset(m_pWebRequest);
				// Asks for the body from byte 0 to the end.
				m_pWebRequest.SetRequestHeader("Range", "bytes=" + 0.ToString() + "-");	//请求写入的起始点
				if (!string.IsNullOrEmpty(Authorization))
				{
					// A non-empty Authorization value is sent as a Bearer token.
					m_pWebRequest.SetRequestHeader("authorization", string.Format("{0}{1}", "Bearer ", Authorization));
				}

				// Needs CHttp.Create to have stored a MonoBehaviour. If it did not, StartCoroutine
				// throws and the catch below returns false.
				MonoBehaviour mono = CHttp.Instance.GetCoroutine();
				mono.StartCoroutine(OnCoroutine());
			}
			catch (Exception ex)
			{
				TRACE.ErrorLn(string.Format("CUnityWebRequest ReceivedDataStream Fail:{0}, m_strFileUrl={1}", ex.Message, m_strFileUrl));
				return false;
			}

			// Setup failures return false above, so CHttp can release the request on that
			// failure.
			return true;
		}

		public bool RequestJson(EMHTTP_METHOD RequestType,string strFileUrl,HTTP_Response_Handler handler, string data, string Authorization = "")
		{
			return false;
		}

		IEnumerator OnCoroutine()
		{
			UnityWebRequest request = m_pWebRequest;
			yield return request.SendWebRequest();
			// If ReceiveByteData already released this object, or the pooled object has taken on a
			// new request, the field no longer matches. The coroutine then stops without reporting
			// anything or releasing a second time.
			if (request != m_pWebRequest)
				yield break;
			if (m_pWebRequest != null)
			{
				TRACE.TraceLn("Http RessponseCode:" + m_pWebRequest.responseCode.ToString() + " url:" + m_strFileUrl);

				// Codes 400 and above and code 0 are reported here when ReceiveByteData has not
				// already reported them while data arrived.
				bool clientError = m_pWebRequest.responseCode >= 400;
				if (m_pHandler != null && (clientError || m_pWebRequest.responseCode == 0))
				{
					m_pHandler.OnError((uint)m_pWebRequest.responseCode, string.Format("{0}~{1}", m_strFileUrl, m_pWebRequest.error));
				}
			}

			// Runs after every send that gets this far, so a successful download also returns the
			// object to the pool.
			Release();
		}

		public void Release()
		{
			// The early return makes a second call do nothing, so the object is not recycled
			// twice.
			if (null == m_pWebRequest)
				return;

			m_strFileUrl = string.Empty;
			m_totalByteLength = 0;
			m_downloadedLenth = 0;
			if (null != m_pWebRequest)
			{
				m_pWebRequest.Dispose();
				m_pWebRequest = null;
			}

			m_pHandler = null;
			m_pDownloadHnadler = null;

			// Recycling comes last, after every reference has been dropped.
			MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches<CHTTPWebRequest>(this);
		}

		private void NotifyResponseError(UnityWebRequestReceiveArgs receiveArgs)
		{
			string error = "";
			string errorDesp = "";
			try
			{
				// A non-empty body is parsed as JSON holding error and error_description, and the
				// handler gets "url~description~error". If parsing or OnError throws, OnError is
				// called again with both fields empty.
				if (receiveArgs.length > 0)
				{
					string info = Encoding.UTF8.GetString(receiveArgs.data);
					RequsetErrorInfo errorInfo = JsonUtility.FromJson<RequsetErrorInfo>(info);
					if (errorInfo != null)
					{
						error = errorInfo.error;
						errorDesp = errorInfo.error_description;
					}
				}
				m_pHandler.OnError((uint)m_pWebRequest.responseCode, string.Format("{0}~{1}~{2}", m_strFileUrl, errorDesp, error));
			}
			catch (Exception)
			{
				m_pHandler.OnError((uint)m_pWebRequest.responseCode, string.Format("{0}~{1}~{2}", m_strFileUrl, "", ""));
			}
		}

		private void ReceiveByteData(object sender,UnityWebRequestReceiveArgs receiveArgs)
		{
			if (receiveArgs == null)
			{
				TRACE.ErrorLn(string.Format("CUnityWebRequest receiveArgs == null", m_strFileUrl));
				return;
			}

			//错误信息
			if (m_pWebRequest != null &&
				(m_pWebRequest.isHttpError || m_pWebRequest.isNetworkError ||
				 m_pWebRequest.responseCode < 200 || m_pWebRequest.responseCode >= 500 ||
				 m_pWebRequest.responseCode == 400))
			{
				// Counted as errors here: any HTTP or network error flagged by Unity, codes below
				// 200, 400, and 500 and above. The request is aborted and released, so OnCoroutine
				// later sees a changed field and stops.
				TRACE.ErrorLn("CUnityWebRequest request error! errorMsg:" + m_pWebRequest.error + "---responseCode:" + m_pWebRequest.responseCode.ToString());
				if (m_pHandler != null)
				{
					NotifyResponseError(receiveArgs);
				}

				m_pWebRequest.Abort();
				Release();
				return;
			}

			// Adds up chunk lengths across calls, and Release sets the total back to zero.
			m_downloadedLenth += receiveArgs.length;

			if (null != receiveArgs.data && receiveArgs.data.Length > 0)
			{
				try
				{
					if (null != m_pHandler)
					{
						m_pHandler.OnDataStream(receiveArgs.data,(uint)receiveArgs.length,GetProgress(),m_strFileUrl);
					}
				}
				catch (Exception ex)
				{
					// An exception thrown by the handler's own OnDataStream is reported as an
					// error and ends the request.
					NotifyResponseError(receiveArgs);
					TRACE.ErrorLn(string.Format("CUnityWebRequest ReceivedDataStream Fail:{0}, m_strFileUrl={1}", ex.Message, m_strFileUrl));

					Release();
				}
			}
			else
			{
				//正常情况下一定有数据，没有数据说明接收过程中出错了
				if (null != m_pHandler)
				{
					// The request keeps running after this report. The 999 code comes from this
					// class.
					m_pHandler.OnError(999,string.Format("{0}~{1}~{2}",m_strFileUrl, "", ""));
				}
			}
		}

		private void ReceiveDownloadLength(int length)
		{
			m_totalByteLength = length;
		}

		private void ReceiveComplete()
		{
			// Fires only for codes below 400, or after the request has been released. The data has
			// already gone out through OnDataStream, so the response carries zero bytes.
			if (null != m_pHandler && (null == m_pWebRequest || m_pWebRequest.responseCode < 400))
			{
				m_pHandler.OnResponse(new byte[0],(uint)0,m_strFileUrl);
			}
		}
	}
}
