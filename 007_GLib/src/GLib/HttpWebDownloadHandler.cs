/*
 * A DownloadHandlerScript built on a preallocated 16000-byte buffer that turns Unity's callbacks
 * into three events: content length, each data chunk, and completion. Each chunk is passed on
 * together with its count of valid bytes. A null or empty chunk is logged and returns false, which
 * tells Unity to stop the download.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;

namespace GLib
{
	public class HttpWebDownloadHandler : DownloadHandlerScript
	{
		const int BUFFER_SIZE = 16000;

		public event Action CompleteEvent = null;
		public event Action<int> ReceiveDownloadLengthEvent = null;
		public event EventHandler<UnityWebRequestReceiveArgs> ReceiveDataEvent = null;

		UnityWebRequest m_requset = null;

		public HttpWebDownloadHandler() : base(new byte[BUFFER_SIZE])
		{
		}

		public void SetRequset(UnityWebRequest requset)
		{
			m_requset = requset;
		}

		protected override void CompleteContent()
		{
			if(null != CompleteEvent)
			{
				CompleteEvent();
			}
		}

		protected override float GetProgress()
		{
		    float progress = base.GetProgress();
			return progress;
		}

		protected override void ReceiveContentLengthHeader( ulong contentLength )
		{
			if(null != ReceiveDownloadLengthEvent)
			{
				ReceiveDownloadLengthEvent((int)contentLength);
			}
		}

		protected override bool ReceiveData( byte[] data, int dataLength )
		{
			if( data == null || data.Length == 0 )
			{
				TRACE.ErrorLn("CUnityWebRequest ReceivedData null "); 
				return false;
			}

			if (ReceiveDataEvent != null)
			{
				// dataLength, not data.Length, gives the valid bytes, because Unity refills the
				// same preallocated buffer on each call.
				ReceiveDataEvent(this,new UnityWebRequestReceiveArgs(data,dataLength));
			}
			return true;
		}

	}
}
