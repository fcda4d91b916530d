/*
 * Holds the shared pieces HTTP requests need and picks the request class for each call. Create
 * must run first. It stores the coroutine pool used by WWW requests and the MonoBehaviour on which
 * the UnityWebRequest-based classes start their coroutines. Request checks the method, url and
 * handler, gets a request object for the method and starts it. If starting fails, Request releases
 * that object itself and returns false.
 */
using UnityEngine;

namespace GLib
{
	public class CHttp : Singleton<CHttp> {		
		private CoroutinePoolExecutor m_pCoroutinePoolExcutor;
		private MonoBehaviour m_monoBehaviour;
		public CHttp() {
		}
		
		public bool Create(CoroutinePoolExecutor coroutinePoolExcutor,MonoBehaviour monoBehaviour)
		{
			if(null == coroutinePoolExcutor)
			{
				TRACE.ErrorLn("CHttp Create failed! coroutinePoolExcutor == null.");
				return false;
			}
			
			m_pCoroutinePoolExcutor = coroutinePoolExcutor;
			m_monoBehaviour = monoBehaviour;

			return true;
		}

		public MonoBehaviour GetCoroutine()
		{
			return m_monoBehaviour;
		}

		public void Release()
		{
			// Only the pool is cleared here, and the stored MonoBehaviour stays.
			m_pCoroutinePoolExcutor = null;
		}

		public bool Request(EMHTTP_METHOD requestType,string szUrl,HTTP_Response_Handler pHandler,WWWForm data = null,string Authorization = "",byte[] bodyRaw = null,string boundary = null)
		{
            TRACE.TraceLn("CHttp Request,requestType="+ requestType.ToString()+",szUrl="+szUrl);
            // The range check depends on the enum order, from EMHTTP_METHOD_WWW up to
            // EHHTTP_METHOD_UNITYWEB_POST.
            if (requestType < EMHTTP_METHOD.EMHTTP_METHOD_WWW || requestType > EMHTTP_METHOD.EHHTTP_METHOD_UNITYWEB_POST)
			{
				TRACE.ErrorLn("CHttp Request failed! UnKnow requestType.");
				return false;
			}
			
			if(string.IsNullOrEmpty(szUrl))
			{
				TRACE.ErrorLn("CHttp Request failed! Incorrect szUrl.");
				return false;
			}
			
			if(pHandler == null)
			{
				TRACE.ErrorLn("CHttp Request failed! pHandler== null.");
				return false;
			}
			
			IRequest pRequest = null;
			switch(requestType)
			{
			case EMHTTP_METHOD.EMHTTP_METHOD_WWW:
				// WWW requests are built new on each call, while the other three methods take
				// their objects from the GSpawnPool cache.
				pRequest = new CWWWRequest(m_pCoroutinePoolExcutor);
				break;
			case EMHTTP_METHOD.EMHTTP_METHOD_HTTPWEB:
				pRequest = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<CHTTPWebRequest>();
				break;
			case EMHTTP_METHOD.EHHTTP_METHOD_UNITYWEB:
				pRequest = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<CUnityWebRequest>();
				break;
            case EMHTTP_METHOD.EHHTTP_METHOD_UNITYWEB_POST:
                pRequest = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<CUnityWebPostRequest>();
                break;
            default:
                TRACE.ErrorLn("Unknow EMHTTP_METHOD : " + requestType.ToString());
                return false;
			}

			if (null == pRequest)
			{
				TRACE.ErrorLn("CHttp Create Request Fail : szUrl=" + szUrl);
				return false;
			}
			
			if (false == pRequest.Request(requestType,szUrl,pHandler,data,Authorization, bodyRaw, boundary))
			{
				// On failure the object is released here, because the caller never receives it.
				pRequest.Release();
				pRequest = null;
				
				TRACE.ErrorLn("pRequest.Request Fail : szUrl=" + szUrl);
				return false;
			}

			return true;
		}


	}
}
