/*
 * Runs a GET download through UnityWebRequest with UnityWebDownloadHandler and streams each
 * received chunk to an HTTP_Response_Handler. Request adds the current time ticks to the url,
 * connects the handler's events, sets the timeout, Range and optional Bearer headers, and starts
 * OnCoroutine on CHttp's MonoBehaviour. ReceiveByteData ends the request on Unity errors, 400, 5xx
 * and codes below 200, and otherwise forwards each chunk. ReceiveComplete reports success or an
 * empty-bodied 400 or 5xx, and OnCoroutine reports 401 to 499 and code 0 after the send. Release
 * resets the fields, disposes the web request and returns this object to the GSpawnPool cache for
 * reuse.
 */
using System;
using System.Text;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using GLib;

namespace GLib
{
	/// <summary>
	/// 使用UnityEngine.UnityWebRequest + UnityEngine.Networking.DownloadHandlerScript 方式来下载
	/// 特点：支持后台下载，下载过程中不会因为资源加载而导致游戏卡住，不阻塞主线程
	/// </summary>
	public class CUnityWebRequest : IRequest
    {

        private const int REQUESTTIMEOUT = 20000;		//请求超时时间
		private const int REQUESTINTERVA = 2000;		//请求下次连接的间隔
		
		private string m_strFileUrl;

        private UnityWebRequest m_pWebRequest;

        private int m_totalByteLength = 0;
        private int m_downloadedLenth = 0;
        private UnityWebDownloadHandler m_pDownloadHnadler;
        private HTTP_Response_Handler m_pHandler;

        public CUnityWebRequest()
		{
			m_pHandler = null;
			m_pWebRequest = null;
            m_pDownloadHnadler = null;
			m_strFileUrl = string.Empty;
		}

		~CUnityWebRequest()
		{
		}

		private float GetProgress()
		{
			return 0.0f;
		}
        //GET 请求
        public bool Request(EMHTTP_METHOD RequestType,string strFileUrl,HTTP_Response_Handler handler, WWWForm data, string Authorization = "", byte[] bodyRaw = null, string boundary = null)
        {
            // Resets the counters because a pooled instance may still hold values from its last
            // request.
            m_strFileUrl = strFileUrl;
            m_pHandler = handler;
            m_totalByteLength = 0;
            m_downloadedLenth = 0;

            m_pDownloadHnadler = new UnityWebDownloadHandler();	
			m_pDownloadHnadler.CompleteEvent += ReceiveComplete;								//请求完成
			m_pDownloadHnadler.ReceiveDataEvent += ReceiveByteData;								//接收到数据回调
			m_pDownloadHnadler.ReceiveDownloadLengthEvent += ReceiveDownloadLength;				//获取数据长度

			// Example: "a/b.txt" becomes "a/b.txt?" followed by the current ticks, and "a?x=1"
			// becomes "a?x=1&time=" followed by the ticks. m_strFileUrl keeps the url without the
			// suffix, so logs and callbacks show what the caller passed in.
			string CompleteUrl = string.Empty;
            //防止服务器缓存的存在，拼接时间来避免，如果URL中已经存在了?
            if (strFileUrl.IndexOf("?") > -1) {
                CompleteUrl = StringEx.Format("{0}&time={1}", strFileUrl, DateTime.Now.Ticks.ToString());
            }
            else {
                CompleteUrl = StringEx.Format("{0}?{1}", strFileUrl, DateTime.Now.Ticks.ToString());
            }

            try
            {
                m_pWebRequest = UnityWebRequest.Get(CompleteUrl);
                if (null == m_pWebRequest)
                {
                    TRACE.ErrorLn(string.Format("CUnityWebRequest Request Create Fail:m_strFileUrl={0}", m_strFileUrl));
                    return false;
                }

                m_pWebRequest.timeout = REQUESTTIMEOUT;
				// The download handler is disposed along with the web request in Release.
				m_pWebRequest.disposeDownloadHandlerOnDispose = true;
				m_pWebRequest.downloadHandler = m_pDownloadHnadler;
				m_pDownloadHnadler.SetRequset(m_pWebRequest);
                m_pWebRequest.SetRequestHeader("Range", "bytes=" + 0.ToString() + "-");	//断点续传的关键，请求写入的起始点
                if (!string.IsNullOrEmpty(Authorization))
                {
                    m_pWebRequest.SetRequestHeader("authorization", string.Format("{0}{1}", "Bearer ", Authorization));
                }

                // Needs CHttp.Create to have stored a MonoBehaviour. Without one this throws and
                // the catch returns false.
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
			// After the send, m_pWebRequest may already be null if ReceiveByteData hit an error
			// and released the request, or belong to a new request of the pooled object.
			UnityWebRequest request = m_pWebRequest;
			yield return request.SendWebRequest();
			if (request != m_pWebRequest)
				yield break;
            if(m_pWebRequest != null)
            {
                TRACE.TraceLn("Http RessponseCode:" + m_pWebRequest.responseCode.ToString() + " url:" + m_strFileUrl);

                // Only 401 to 499 and code 0 are reported here; 400 and 5xx are reported from
                // ReceiveByteData as data arrives, or from ReceiveComplete when the body is empty.
                if (m_pHandler != null && (m_pWebRequest.responseCode > 400 && m_pWebRequest.responseCode < 500 || m_pWebRequest.responseCode == 0))
                {
                    m_pHandler.OnError((uint)m_pWebRequest.responseCode, string.Format("{0}~{1}", m_strFileUrl, m_pWebRequest.error));
                }
            }

			// Runs after every send that gets this far, including successful ones, so the object
			// always returns to the pool here.
			Release();
		}

		public void Release()
		{
            // The early return makes a repeated call do nothing and keeps the object from being
            // recycled twice.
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

			MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches<CUnityWebRequest>(this);
		}

		private void ReceiveByteData(object sender,UnityWebRequestReceiveArgs receiveArgs)
		{
            if(receiveArgs == null)
            {
                TRACE.ErrorLn(string.Format("CUnityWebRequest receiveArgs == null", m_strFileUrl));
                return;
            }
            //错误信息
            if (m_pWebRequest != null && 
                (m_pWebRequest.isHttpError || m_pWebRequest.isNetworkError || 
                 m_pWebRequest.responseCode < 200 || m_pWebRequest.responseCode >= 500 || m_pWebRequest.responseCode == 400))
			{
                // Each such error is reported once, as "url~description~error" taken from a JSON
                // body when there is one. The request is then aborted and released, so OnCoroutine
                // later stops at its field check.
                TRACE.ErrorLn("CUnityWebRequest request error! errorMsg:" + m_pWebRequest.error + "---responseCode:" + m_pWebRequest.responseCode.ToString());
                if (m_pHandler != null)
                {
                    string error_desp = "";
                    string error = "";
                    try
                    {
                        if (receiveArgs.length > 0 )
                        {
                            string info = Encoding.UTF8.GetString(receiveArgs.data);
                            RequsetErrorInfo errorInfo = UnityEngine.JsonUtility.FromJson<RequsetErrorInfo>(info);
                            if(errorInfo != null)
                            {
                                error = errorInfo.error;
                                error_desp = errorInfo.error_description;
                            }
                        }
                        m_pHandler.OnError((uint)m_pWebRequest.responseCode, string.Format("{0}~{1}~{2}", m_strFileUrl,error_desp,error));
                    }
                    catch(Exception)
                    {
                        m_pHandler.OnError((uint)m_pWebRequest.responseCode, string.Format("{0}~{1}~{2}", m_strFileUrl, "", ""));
                    }

                }
				
				// Aborting before Release stops further chunks from reaching a handler reference
				// that has been cleared.
				m_pWebRequest.Abort();
				Release();
				return;
			}
			
			// Adds up chunk lengths across calls, and Release sets the total back to zero.
			m_downloadedLenth += receiveArgs.length;
			
			//数据是否拷贝
			if(null != receiveArgs.data && receiveArgs.data.Length > 0)
			{
				try
				{
					if(null != m_pHandler)
					{
						m_pHandler.OnDataStream(receiveArgs.data,(uint)receiveArgs.length,GetProgress(),m_strFileUrl);
                    }
				}
				catch(Exception ex)
				{
                    // An exception from OnDataStream is reported the same way as an error
                    // response. If that report throws too, OnError is called once more with empty
                    // fields.
                    string error_desp = "";
                    string error = "";
                    try
                    {
                        if (receiveArgs.length > 0)
                        {
                            string info = Encoding.UTF8.GetString(receiveArgs.data);
                            RequsetErrorInfo errorInfo = UnityEngine.JsonUtility.FromJson<RequsetErrorInfo>(info);
                            if (errorInfo != null)
                            {
                                error = errorInfo.error;
                                error_desp = errorInfo.error_description;
                            }
                        }
                        m_pHandler.OnError((uint)m_pWebRequest.responseCode, string.Format("{0}~{1}~{2}", m_strFileUrl, error_desp, error));
                    }
                    catch (System.Exception)
                    {
                        m_pHandler.OnError((uint)m_pWebRequest.responseCode, string.Format("{0}~{1}~{2}", m_strFileUrl, "", ""));
                    }
					TRACE.ErrorLn(string.Format("CUnityWebRequest ReceivedDataStream Fail:{0}, m_strFileUrl={1}", ex.Message, m_strFileUrl));

					// Releasing here ends the request after a failed delivery, and OnCoroutine
					// then stops at its field check.
					Release();
				}
			}
			else
			{
				//需要抛出错误信息：
				if (null != m_pHandler) {
                    //正常情况下，一定是有数据，如果没有数据，那说明接受的过程中出错了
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
			if(null != m_pHandler)
			{
				// An empty-bodied 400 or 5xx never reaches ReceiveByteData, so it is reported here
				// instead of as a success. A 401 to 499 response gets OnResponse here and then
				// OnError afterwards in OnCoroutine.
				if (null != m_pWebRequest && (m_pWebRequest.responseCode == 400 || m_pWebRequest.responseCode >= 500))
				{
					m_pHandler.OnError((uint)m_pWebRequest.responseCode, string.Format("{0}~{1}~{2}", m_strFileUrl, "", ""));
					return;
				}
				// The data has already been delivered through OnDataStream, so the response
				// carries zero bytes.
				m_pHandler.OnResponse(new byte[0],(uint)0,m_strFileUrl);
			}
		}
	}
}
