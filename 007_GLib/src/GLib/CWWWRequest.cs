/*
 * Downloads a url with the legacy WWW class inside a coroutine run by CoroutinePoolExecutor.
 * Request only stores the handler and url, queues this object and always returns true. OnExcute
 * reports progress every frame, delivers all the bytes at once on success or error code 6 on any
 * failure, and then releases itself.
 */
using System.Collections;
using UnityEngine;
using GLib;

// 使用Unity WWW接口来实现文件下载
namespace GLib
{
	public class CWWWRequest : IRunnable,IRequest {

		private WWW m_pWww;

		private string m_strFileUrl;
		
		private CoroutinePoolExecutor m_CoroutinePoolExcutor;

		private HTTP_Response_Handler m_pHandler;

		public CWWWRequest(CoroutinePoolExecutor CoroutinePoolExcutor) {
			m_CoroutinePoolExcutor = CoroutinePoolExcutor;
			m_pHandler = null;
			m_strFileUrl = string.Empty;
			m_pWww = null;
		}

		public bool Request(EMHTTP_METHOD RequestType,string strFileUrl,HTTP_Response_Handler handler, WWWForm data, string Authorization = "", byte[] bodyRaw = null, string boundary = null)
		{
			m_pHandler = handler;
			m_strFileUrl = strFileUrl;
			m_CoroutinePoolExcutor.ExcuteOperation(this,RunnablePriority.Default);
			
			return true;
		}

		public void Release()
		{
			Close();
			
			m_pHandler = null;
			m_CoroutinePoolExcutor = null;
			m_pWww = null;
		}

		public void OnCanceled() {}

		public bool CanCancel() {
			return true;
		}
		public IEnumerator OnExcute()
		{
			m_pWww = new WWW(m_strFileUrl);
			while (!m_pWww.isDone)
			{
				if (null != m_pHandler)
				{
					// Progress updates carry no data, and the bytes arrive once, in OnResponse.
					m_pHandler.OnDataStream(null,0,m_pWww.progress,m_strFileUrl);
				}
				yield return null;
			}
			
			if (string.IsNullOrEmpty(m_pWww.error) && m_pWww.isDone)
				{
					if (null != m_pHandler)
					{
						m_pHandler.OnResponse(m_pWww.bytes,(uint)m_pWww.bytes.Length,m_strFileUrl);
					}
				}
			else
			{
				TRACE.ErrorLn( string.Format("WWWRequest OnExcute Error:{0};Url= {1}",m_pWww.error,m_strFileUrl));
				if (null != m_pHandler)
				{
					// Every WWW error is reported with code 6 and the text "Timeout", whatever its
					// actual cause.
					m_pHandler.OnError(6,string.Format("{0}~{1}",m_strFileUrl,"Timeout"));
				}
			}
			
			Release();
		}
	
		private void Close()
		{
			// Each finished request also unloads unused assets and forces a garbage collection.
			Resources.UnloadUnusedAssets();
			m_pWww.Dispose();
			System.GC.Collect();
		}
	}
}
