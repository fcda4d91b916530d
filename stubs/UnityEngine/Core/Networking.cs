// Stand-in for the Unity engine (core: UnityEngine.Networking's UnityWebRequest, its handlers and operations):
// written from the program's callers. A request runs on a worker thread: file:// (or a rooted local path)
// reads the file, http(s):// goes through System.Net; status, data chunks and completion are handed to
// the handlers on the loop's thread at the start of the next frames, in order, as Unity does.
// A local file read answers 200; a missing file or an unreachable host is a network error with code 0.
// Textures and audio clips made from downloads are blank placeholders (no decoder here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace UnityEngine.Networking
{
	public partial class UnityWebRequestAsyncOperation : AsyncOperation
	{
	}

	public partial class UnityWebRequest : IDisposable
	{
		readonly List<KeyValuePair<string, string>> m_Headers = new List<KeyValuePair<string, string>>();
		UnityWebRequestAsyncOperation m_Operation;
		volatile bool m_Aborted;
		HttpWebRequest m_Http;
		bool m_IsDone;
		string m_Status;

		public UnityWebRequest(string url, string method)
		{
			this.url = url;
			this.method = method;
			disposeDownloadHandlerOnDispose = true;
		}

		internal string url { get; set; }
		internal string method { get; set; }
		public int timeout { get; set; }
		public DownloadHandler downloadHandler { get; set; }
		public UploadHandler uploadHandler { get; set; }
		public bool disposeDownloadHandlerOnDispose { get; set; }
		public long responseCode { get; private set; }
		public string error { get; private set; }
		public bool isNetworkError { get; private set; }
		public bool isHttpError { get { return responseCode >= 400; } }
		internal bool isDone { get { return m_IsDone; } }

		public static UnityWebRequest Get(string uri)
		{
			UnityWebRequest request = new UnityWebRequest(uri, "GET");
			request.downloadHandler = new DownloadHandlerBuffer();
			return request;
		}

		public static UnityWebRequest Post(string uri, WWWForm formData)
		{
			UnityWebRequest request = new UnityWebRequest(uri, "POST");
			request.downloadHandler = new DownloadHandlerBuffer();
			if (formData != null)
			{
				request.uploadHandler = new UploadHandlerRaw(formData.data);
				foreach (KeyValuePair<string, string> h in formData.headers) request.SetRequestHeader(h.Key, h.Value);
			}
			return request;
		}

		public void SetRequestHeader(string name, string value)
		{
			m_Headers.RemoveAll(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
			m_Headers.Add(new KeyValuePair<string, string>(name, value));
		}

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			if (m_Operation != null) throw new InvalidOperationException("SendWebRequest was already called on this request; make a new one to send again");
			m_Operation = new UnityWebRequestAsyncOperation();
			string target = url;
			ThreadPool.QueueUserWorkItem(_ => Execute(target));
			return m_Operation;
		}

		public void Abort()
		{
			if (m_Aborted || m_IsDone) return;
			m_Aborted = true;
			HttpWebRequest http = m_Http;
			if (http != null) http.Abort();
			// The error text after an abort is this stub's own; Unity reports an aborted request
			// as "Request aborted".
			Finish("aborted by the caller", true);
		}

		public void Dispose()
		{
			Abort();
			if (disposeDownloadHandlerOnDispose && downloadHandler != null) downloadHandler.Dispose();
			if (uploadHandler != null) uploadHandler.Dispose();
		}

		void Finish(string errorText, bool networkError)
		{
			if (m_IsDone) return;
			error = errorText;
			isNetworkError = networkError;
			if (networkError) responseCode = 0;
			m_IsDone = true;
			if (m_Operation != null) m_Operation.SetDone();
		}

		// Worker thread: everything the handlers see is posted to the loop's thread.
		void Execute(string target)
		{
			try
			{
				Uri uri;
				if (!Uri.TryCreate(target, UriKind.Absolute, out uri)) { PostFailure("not an absolute URL: " + target); return; }
				if (uri.IsFile)
				{
					string path = uri.LocalPath;
					if (!File.Exists(path)) { PostFailure("no such file: " + path); return; }
					byte[] bytes = File.ReadAllBytes(path);
					PostResponse(200, "OK", bytes.LongLength);
					PostChunks(new MemoryStream(bytes));
					PostComplete();
					return;
				}
				if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps) { PostFailure("only http, https and file URLs are handled, not " + uri.Scheme); return; }
				HttpWebRequest http = (HttpWebRequest)WebRequest.Create(uri);
				m_Http = http;
				http.Method = method;
				if (timeout > 0) http.Timeout = http.ReadWriteTimeout = (int)Math.Min(int.MaxValue, timeout * 1000L);
				foreach (KeyValuePair<string, string> h in m_Headers) SetHeader(http, h.Key, h.Value);
				if (uploadHandler != null && uploadHandler.data != null)
				{
					if (string.IsNullOrEmpty(http.ContentType)) http.ContentType = uploadHandler.contentType ?? "application/octet-stream";
					byte[] body = uploadHandler.data;
					http.ContentLength = body.Length;
					using (Stream s = http.GetRequestStream()) s.Write(body, 0, body.Length);
				}
				HttpWebResponse response;
				try { response = (HttpWebResponse)http.GetResponse(); }
				catch (WebException e)
				{
					response = e.Response as HttpWebResponse;
					if (response == null)
					{
						// These failure texts are this stub's own wording, so code that compares
						// error strings with Unity's messages will not match them.
						PostFailure(e.Status == WebExceptionStatus.Timeout ? "timed out" : "could not reach the server (" + e.Status + ")");
						return;
					}
				}
				using (response)
				{
					long code = (long)response.StatusCode;
					PostResponse(code, response.StatusDescription, response.ContentLength);
					using (Stream s = response.GetResponseStream()) PostChunks(s);
					PostComplete();
				}
			}
			catch (Exception e)
			{
				if (!m_Aborted) PostFailure(e.Message);
			}
		}

		static void SetHeader(HttpWebRequest http, string name, string value)
		{
			switch (name.ToLowerInvariant())
			{
				case "content-type": http.ContentType = value; break;
				case "accept": http.Accept = value; break;
				case "user-agent": http.UserAgent = value; break;
				case "range":
					string[] range = value.Replace("bytes=", "").Split('-');
					long from = long.Parse(range[0]);
					if (range.Length > 1 && range[1].Length > 0) http.AddRange(from, long.Parse(range[1]));
					else http.AddRange(from);
					break;
				default: http.Headers[name] = value; break;
			}
		}

		void PostFailure(string message)
		{
			PlayerLoop.Post(() => Finish(message, true));
		}

		void PostResponse(long code, string status, long contentLength)
		{
			PlayerLoop.Post(() =>
			{
				if (m_Aborted) return;
				responseCode = code;
				m_Status = status;
				if (contentLength >= 0 && downloadHandler != null) downloadHandler.OnContentLength((ulong)contentLength);
			});
		}

		void PostChunks(Stream s)
		{
			byte[] buffer = new byte[16000];
			int n;
			while (!m_Aborted && (n = s.Read(buffer, 0, buffer.Length)) > 0)
			{
				byte[] chunk = new byte[n];
				Array.Copy(buffer, chunk, n);
				PlayerLoop.Post(() =>
				{
					if (m_Aborted || downloadHandler == null) return;
					if (!downloadHandler.OnData(chunk)) Abort();
				});
			}
		}

		void PostComplete()
		{
			PlayerLoop.Post(() =>
			{
				if (m_Aborted) return;
				if (downloadHandler != null) downloadHandler.OnComplete();
				// Unity words this error as the status line, for example "HTTP/1.1 404 Not Found",
				// not as "server answered 404 Not Found" as here.
				Finish(responseCode >= 400 ? "server answered " + responseCode + " " + m_Status : null, false);
			});
		}
	}

	public partial class DownloadHandler : IDisposable
	{
		readonly MemoryStream m_Received = new MemoryStream();
		ulong m_ContentLength;
		internal bool m_Done;

		public byte[] data { get { return GetData(); } }

		internal bool isDone { get { return m_Done; } }

		protected virtual byte[] GetData() { return null; }

		protected virtual bool ReceiveData(byte[] data, int dataLength) { return true; }

		protected virtual void ReceiveContentLengthHeader(ulong contentLength) { }

		protected virtual void CompleteContent() { }

		protected virtual float GetProgress()
		{
			if (m_Done) return 1f;
			return m_ContentLength > 0 ? Math.Min(1f, (float)m_Received.Length / m_ContentLength) : 0f;
		}

		public virtual void Dispose() { }

		internal float Progress { get { return GetProgress(); } }

		// The received bytes, kept for the handlers that hand back data.
		internal byte[] Received { get { return m_Received.ToArray(); } }

		internal void OnContentLength(ulong length)
		{
			m_ContentLength = length;
			ReceiveContentLengthHeader(length);
		}

		internal virtual bool OnData(byte[] chunk)
		{
			m_Received.Write(chunk, 0, chunk.Length);
			return ReceiveData(chunk, chunk.Length);
		}

		internal void OnComplete()
		{
			m_Done = true;
			CompleteContent();
		}
	}

	public sealed partial class DownloadHandlerBuffer : DownloadHandler
	{
		protected override byte[] GetData() { return Received; }
	}

	public abstract partial class DownloadHandlerScript : DownloadHandler
	{
		readonly byte[] m_Buffer;

		public DownloadHandlerScript() { }

		// Chunks are handed over in this buffer (dataLength bytes of it), as Unity does.
		public DownloadHandlerScript(byte[] preallocatedBuffer) { m_Buffer = preallocatedBuffer; }

		internal override bool OnData(byte[] chunk)
		{
			if (m_Buffer == null || m_Buffer.Length == 0) return base.OnData(chunk);
			for (int offset = 0; offset < chunk.Length; offset += m_Buffer.Length)
			{
				int n = Math.Min(m_Buffer.Length, chunk.Length - offset);
				Array.Copy(chunk, offset, m_Buffer, 0, n);
				if (!ReceiveData(m_Buffer, n)) return false;
			}
			return true;
		}
	}

	public sealed partial class DownloadHandlerTexture : DownloadHandler
	{
		Texture2D m_Texture;

		protected override byte[] GetData() { return Received; }

		public Texture2D texture
		{
			get
			{
				if (m_Texture == null && isDone) m_Texture = new Texture2D(2, 2);
				return m_Texture;
			}
		}
	}

	public sealed partial class DownloadHandlerAudioClip : DownloadHandler
	{
		AudioClip m_Clip;

		protected override byte[] GetData() { return Received; }

		public static AudioClip GetContent(UnityWebRequest www)
		{
			DownloadHandlerAudioClip handler = www.downloadHandler as DownloadHandlerAudioClip;
			if (handler == null || !handler.isDone) return null;
			if (handler.m_Clip == null) handler.m_Clip = AudioClip.Create(Path.GetFileNameWithoutExtension(www.url), 0, 1, 44100, false);
			return handler.m_Clip;
		}
	}

	public static partial class UnityWebRequestTexture
	{
		public static UnityWebRequest GetTexture(string uri)
		{
			UnityWebRequest request = new UnityWebRequest(uri, "GET");
			request.downloadHandler = new DownloadHandlerTexture();
			return request;
		}
	}

	public static partial class UnityWebRequestMultimedia
	{
		/// <summary>
		/// The audioType argument is ignored in this stub, while Unity uses it to choose how the
		/// downloaded audio is decoded.
		/// </summary>
		public static UnityWebRequest GetAudioClip(string uri, AudioType audioType)
		{
			UnityWebRequest request = new UnityWebRequest(uri, "GET");
			request.downloadHandler = new DownloadHandlerAudioClip();
			return request;
		}
	}

	public partial class UploadHandler : IDisposable
	{
		internal byte[] m_Data;

		public byte[] data { get { return m_Data; } }

		internal string contentType { get; set; }

		public virtual void Dispose() { }
	}

	public sealed partial class UploadHandlerRaw : UploadHandler
	{
		public UploadHandlerRaw(byte[] data)
		{
			m_Data = data;
		}
	}
}
