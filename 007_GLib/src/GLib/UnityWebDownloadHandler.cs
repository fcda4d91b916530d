/*
 * Streams a UnityWebRequest body through a preallocated 16000-byte buffer and raises events for
 * the content length and the received bytes. While the request reports an error or a status of 400
 * and up, each chunk is forwarded at once. Otherwise chunks are collected in curData and delivered
 * as one array when the content completes, followed by CompleteEvent. SetRequset must be called
 * before data arrives, since ReceiveData reads the request's status.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;

namespace GLib{
	public class UnityWebDownloadHandler : DownloadHandlerScript
	{
		public event Action CompleteEvent = null;
		public event Action<int> ReceiveDownloadLengthEvent = null;
		public event EventHandler<UnityWebRequestReceiveArgs> ReceiveDataEvent = null;
		public UnityWebRequestReceiveArgs curData = null;
		private UnityWebRequest m_requset = null;
		private const int BUFFER_SIZE = 16000;
		private bool isSend = false;
		public UnityWebDownloadHandler() : base(new byte[BUFFER_SIZE] )
		{
			
		}

		public void SetRequset(UnityWebRequest requset)
		{
			m_requset = requset;
		}
		/// <summary>
		/// complete
		/// </summary>
		protected override void CompleteContent() {

			// isSend blocks the combined delivery once any chunk has gone out on the error path.
			if(ReceiveDataEvent!=null && !isSend && curData != null){
				
				curData.CByteArray ();
                ReceiveDataEvent(this,curData);
			}
			if (CompleteEvent != null) {
				CompleteEvent ();
			}
			if (curData != null) {
				// The collected chunks and data are cleared after the handlers return, so handlers
				// must use the bytes during the event.
				curData.Release ();
			}

		}

		/// <summary>
		/// get progress
		/// </summary>
		protected override float GetProgress()
		{
			float progress = base.GetProgress();
			return progress;
		}

		/// <summary>
		/// update download content length
		/// </summary>
		/// <param name="contentLength"></param>
		protected override void ReceiveContentLengthHeader(ulong contentLength)
		{
			if (ReceiveDownloadLengthEvent != null) {
				ReceiveDownloadLengthEvent ((int)contentLength);
			}
		}

		/// <summary>
		/// recevie data
		/// </summary>
		/// <param name="data"></param>
		/// <param name="dataLength"></param>
		protected override bool ReceiveData(byte[] data, int dataLength)
		{
			if (data == null || data.Length == 0)
			{
				TRACE.ErrorLn("CUnityWebRequest ReceivedData null ");
				// Returning false tells UnityWebRequest to stop the download.
				return false;
			}
			if ((m_requset.error!= null ||  m_requset.responseCode >= 400))
			{
				isSend = true;
				if (ReceiveDataEvent != null)
				{
					ReceiveDataEvent(this, new UnityWebRequestReceiveArgs(data, dataLength));
				}
			}
			else
			{
				if (curData == null)
				{
					curData = new UnityWebRequestReceiveArgs();
				}
				curData.AppendData(data, dataLength);
			}
			return true;
		}

	}
}
