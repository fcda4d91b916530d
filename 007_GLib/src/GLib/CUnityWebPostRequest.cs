/*
 * Sends one HTTP POST through UnityWebRequest and feeds the outcome to an HTTP_Response_Handler.
 * Request stores the URL and handler, builds the request with a UnityWebDownloadHandler whose
 * events are wired to this object, sets the headers and starts OnCoroutine on the CHttp coroutine
 * host. Body bytes reach ReceiveByteData, which passes good data to OnDataStream and turns error
 * responses or handler exceptions into OnError. OnCoroutine reports status codes of 400 and up, or
 * 0, after the send ends. Once sent, the request ends in Release, which disposes it, clears all
 * state and returns this object to the GSpawnPool cache for reuse, so nothing may touch it
 * afterwards.
 */
using System;
using System.Text;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

namespace GLib
{
	/// <summary>
	/// CUnityWebPostRequest
	/// </summary>
	public class CUnityWebPostRequest : IRequest
	{
		private int m_totalByteLength; //文件总大小
		/// <summary>
		/// UnityWebRequest.timeout is measured in seconds, so this value is taken as 10000 seconds.
		/// </summary>
		private const int REQUESTTIMEOUT = 10000;
		private const int REQUESTINTERVA = 2000;
		private string m_strFileUrl;					// 当前文件下载地址
		private UnityWebRequest m_pWebRequest;			// 当前加载请求
		private UnityWebDownloadHandler m_pDownloadHnadler;    //文件handler
		private HTTP_Response_Handler m_pHandler;		// 当前响应类
																
		public CUnityWebPostRequest()
		{
			m_pHandler = null;
			m_pWebRequest = null;
			m_pDownloadHnadler = null;
			m_strFileUrl = string.Empty;
		}

		~CUnityWebPostRequest()
		{

		}


		/// <summary>
		/// 获取资源下载进度
		/// </summary>
		private float GetProgress()
		{
			// This is always zero, so OnDataStream receives 0 as progress on every call.
			return 0.0f;
		}
		/// <summary>
		/// Sends one POST. A raw body makes it a JSON request; otherwise the WWWForm is posted.
		/// Returns false when the request object cannot be created or setting it up throws.
		/// </summary>
		public bool Request(EMHTTP_METHOD RequestType, string strFileUrl, HTTP_Response_Handler handler, WWWForm data,string Authorization ="",byte[] bodyRaw = null,string boundary = null)
		{
			m_strFileUrl = strFileUrl;
			m_pHandler = handler;
			m_totalByteLength = 0;

			UploadHandler upHandler = null;
			if (bodyRaw != null)
			{
				upHandler = new UploadHandlerRaw(bodyRaw);
			}

			// A new download handler is made on each call and dropped in Release, so its event
			// subscriptions do not carry over to the next use of a pooled object.
			m_pDownloadHnadler = new UnityWebDownloadHandler();
			m_pDownloadHnadler.CompleteEvent += ReceiveComplete;
			m_pDownloadHnadler.ReceiveDataEvent += ReceiveByteData;
			m_pDownloadHnadler.ReceiveDownloadLengthEvent += ReceiveDownloadLength;
			try
			{
				
				{
					// With a raw body the request is built bare and gets the UploadHandlerRaw
					// below; otherwise UnityWebRequest.Post encodes the WWWForm and supplies its
					// own upload handler.
					if(bodyRaw != null)
						m_pWebRequest = new UnityWebRequest(strFileUrl,"POST");
					else
						m_pWebRequest = UnityWebRequest.Post(strFileUrl, data);

					if (m_pWebRequest == null)
					{
						TRACE.ErrorLn(string.Format("CUnityWebRequest Request Create Fail:m_strFileUrl={0}", m_strFileUrl));
						return false;
					}
					m_pWebRequest.timeout = REQUESTTIMEOUT;
					// With this flag set, disposing the request in Release also disposes
					// m_pDownloadHnadler.
					m_pWebRequest.disposeDownloadHandlerOnDispose = true;
					m_pWebRequest.downloadHandler = m_pDownloadHnadler;
					// The handler reads the request's error and status in ReceiveData, so it must
					// be linked to the request before sending.
					m_pDownloadHnadler.SetRequset(m_pWebRequest);
					if(bodyRaw != null)
						m_pWebRequest.uploadHandler = upHandler;

					//Range
					m_pWebRequest.SetRequestHeader("Range", "bytes=" + 0 + "-");

					if (!string.IsNullOrEmpty(Authorization))
					{
						m_pWebRequest.SetRequestHeader("authorization", string.Format("{0}{1}", "Bearer ", Authorization));
					}
					if (bodyRaw != null)
					{
						m_pWebRequest.SetRequestHeader("accept", "application/json");
						m_pWebRequest.SetRequestHeader("Content-Type", "application/json");
					}
					// This header is set after the JSON headers, so a boundary replaces
					// Content-Type with multipart even when a raw body is given.
					if (boundary != null)
					{
						m_pWebRequest.SetRequestHeader("Content-Type", "multipart/form-data; boundary=" + boundary);
					}

					

				}
				
					//send request
#pragma warning disable 4014
					Singleton<CHttp>.Instance.GetCoroutine().StartCoroutine(OnCoroutine()) ;
#pragma warning restore 4014
				
			}
			catch (Exception e)
			{
				TRACE.ErrorLn(string.Format("CUnityWebRequest ReceivedDataStream Fail:{0}, m_strFileUrl={1}", e.Message, m_strFileUrl));
				return false;
			}
			return true;
		}

		private IEnumerator OnCoroutine()
        {
			UnityWebRequest request = m_pWebRequest;
			yield return request.SendWebRequest();
			// A request released by ReceiveByteData may already serve a new request of the pooled
			// object.
			if (request != m_pWebRequest)
				yield break;
			if (m_pWebRequest != null)
			{
				TRACE.TraceLn("Http RessponseCode:" + m_pWebRequest.responseCode + " url:" + m_strFileUrl);
				// 400 and above and 0 are reported here; when a body arrives for 400 or 500 and above,
				// ReceiveByteData reports it and releases first, and this coroutine stops above.
				if (m_pHandler != null && (m_pWebRequest.responseCode >= 400 || m_pWebRequest.responseCode == 0))
				{
					m_pHandler.OnError((uint)m_pWebRequest.responseCode, string.Format("{0}~{1}", m_strFileUrl,m_pWebRequest.error));
				}
			}
			Release();
		}



		
		/// <summary>
		/// A second call finds m_pWebRequest null and returns, so OnCoroutine and ReceiveByteData
		/// can both call this without disposing or recycling the object twice.
		/// </summary>
		public void Release()
		{
			if (m_pWebRequest == null)
				return;

			m_strFileUrl  = string.Empty;
			m_totalByteLength = 0;
			if(m_pWebRequest != null)
			{
				m_pWebRequest.Dispose();
				m_pWebRequest = null;
			}
			m_pHandler = null;
			m_pDownloadHnadler = null;
			if (MonoBehaviourEX<GSpawnPool>.Instance != null)
			{
				MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches(this);
			}
		}

		#region 接受数据

		/// <summary>
		/// 接数据
		/// </summary>
		private void ReceiveByteData(object sender, UnityWebRequestReceiveArgs receiveArgs)
		{
			if (receiveArgs == null)
			{
				TRACE.ErrorLn(string.Format("CUnityWebRequest receiveArgs == null", m_strFileUrl));
				return;
			}
			if (m_pWebRequest != null)
			{
				// Only network failures, codes below 200, exactly 400, and 500 and up are treated
				// as errors here; codes 401 to 499 fall through to OnDataStream.
				if (m_pWebRequest.isNetworkError || m_pWebRequest.responseCode < 200 || m_pWebRequest.responseCode >= 500 || m_pWebRequest.responseCode == 400)
				{
					TRACE.ErrorLn("CUnityWebRequest request error! errorMsg:" + m_pWebRequest.error   +"---responseCode:"+ m_pWebRequest.responseCode);

					if (m_pHandler != null)
					{
						string _error = "";
						string _error_description = "";
						try
						{
							if (receiveArgs.length > 0)
							{
								// The body is read as UTF-8 JSON with error and error_description
								// fields. The message becomes "url~description~error", e.g.
								// "u~bad~invalid", with empty parts when the body is empty or
								// cannot be parsed.
								string dataStr = System.Text.Encoding.UTF8.GetString(receiveArgs.data);
								RequsetErrorInfo errorInfo = JsonUtility.FromJson<RequsetErrorInfo>(dataStr);
								if (errorInfo != null)
								{
									_error = errorInfo.error;
									_error_description = errorInfo.error_description;
								}
							}
							m_pHandler.OnError((uint)m_pWebRequest.responseCode, string.Format("{0}~{1}~{2}", m_strFileUrl, _error_description, _error));
						}
						catch (Exception)
						{
							m_pHandler.OnError((uint)m_pWebRequest.responseCode, string.Format("{0}~{1}~{2}", m_strFileUrl,"",""));
						}
						
					}
					// Aborting stops further chunks, and Release then detaches this object before
					// OnCoroutine resumes.
					m_pWebRequest.Abort();
					Release();
					return;
				}
			
			}
			if (receiveArgs.data != null && receiveArgs.data.Length != 0)
			{
				try
				{
					if (m_pHandler != null)
					{
						m_pHandler.OnDataStream(receiveArgs.data, (uint)receiveArgs.length, GetProgress(), m_strFileUrl);
					}
				}
				catch (Exception e)
				{
					if (m_pHandler != null)
					{
						string _error = "";
						string _error_description = "";
						try
						{
							if (receiveArgs.length > 0)
							{
								string dataStr = System.Text.Encoding.UTF8.GetString(receiveArgs.data);
								RequsetErrorInfo errorInfo = JsonUtility.FromJson<RequsetErrorInfo>(dataStr);
								if (errorInfo != null)
								{
									_error = errorInfo.error;
									_error_description = errorInfo.error_description;
								}
							}
							m_pHandler.OnError((uint)m_pWebRequest.responseCode, string.Format("{0}~{1}~{2}", m_strFileUrl, _error_description, _error));
						}
						catch (Exception)
						{
							m_pHandler.OnError((uint)m_pWebRequest.responseCode, string.Format("{0}~{1}~{2}", m_strFileUrl, "", ""));
						}

					}
					TRACE.ErrorLn(string.Format("CUnityWebRequest ReceivedDataStream Fail:{0}, m_strFileUrl={1}", e.Message, m_strFileUrl));
					Release();
				}

			}
			else
			{
				// A call with no bytes is reported with code 999 and empty detail fields, and the
				// request is not released here.
				if (m_pHandler != null)
				{
					m_pHandler.OnError(999, string.Format("{0}~{1}~{2}", m_strFileUrl, "", ""));
				}
			}
		}

		/// <summary>
		/// 设置文件大小
		/// </summary>
		private void ReceiveDownloadLength(int length)
		{
			m_totalByteLength = length;
		}

		/// <summary>
		/// 资源下载完成
		/// </summary>
		private void ReceiveComplete()
		{

		}

        #endregion 接受数据
    }
    

}
