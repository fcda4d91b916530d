// Stand-in for the Unity engine (core: WWW, WWWForm): written from the program's callers.
// WWW runs a UnityWebRequest (see Networking.cs) and, like Unity's, is a CustomYieldInstruction that waits until done.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine.Networking;

namespace UnityEngine
{
	public partial class WWW : CustomYieldInstruction, IDisposable
	{
		readonly UnityWebRequest m_Request;
		AssetBundle m_AssetBundle;
		Texture2D m_Texture;

		public WWW(string url)
		{
			m_Request = UnityWebRequest.Get(url);
			m_Request.SendWebRequest();
		}

		// Downloads every time: there is no cache here.
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			return new WWW(url);
		}

		public bool isDone { get { return m_Request.isDone; } }

		public override bool keepWaiting { get { return !m_Request.isDone; } }

		public float progress { get { return m_Request.downloadHandler.Progress; } }

		public string error
		{
			get
			{
				if (!m_Request.isDone) return null;
				return m_Request.error;
			}
		}

		public byte[] bytes
		{
			get
			{
				if (!m_Request.isDone) return new byte[0];
				return m_Request.downloadHandler.data ?? new byte[0];
			}
		}

		public string text { get { return m_Request.isDone ? new TextAsset(bytes).text : ""; } }

		public Texture2D texture
		{
			get
			{
				// Once the download is done, this stub gives a blank 2x2 texture and ignores the
				// downloaded bytes. Unity's WWW instead decodes the downloaded image into the
				// texture.
				if (m_Texture == null && m_Request.isDone) m_Texture = new Texture2D(2, 2);
				return m_Texture;
			}
		}

		public AssetBundle assetBundle
		{
			get
			{
				if (m_AssetBundle == null && m_Request.isDone && m_Request.error == null) m_AssetBundle = AssetBundle.LoadFromMemory(bytes);
				return m_AssetBundle;
			}
		}

		public void Dispose()
		{
			m_Request.Dispose();
		}
	}

	public partial class WWWForm
	{
		readonly List<string> m_FieldNames = new List<string>();
		readonly List<byte[]> m_FieldValues = new List<byte[]>();
		readonly List<string> m_FileNames = new List<string>();
		readonly List<string> m_Types = new List<string>();
		readonly string m_Boundary = "----UnityStandInBoundary" + Guid.NewGuid().ToString("N");
		bool m_ContainsFiles;

		public void AddField(string fieldName, string value)
		{
			m_FieldNames.Add(fieldName);
			m_FieldValues.Add(Encoding.UTF8.GetBytes(value ?? ""));
			m_FileNames.Add(null);
			m_Types.Add("text/plain; charset=\"utf-8\"");
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}

		public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null)
		{
			m_ContainsFiles = true;
			m_FieldNames.Add(fieldName);
			m_FieldValues.Add(contents ?? new byte[0]);
			m_FileNames.Add(fileName ?? fieldName + ".dat");
			m_Types.Add(mimeType ?? "application/octet-stream");
		}

		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> h = new Dictionary<string, string>();
				h["Content-Type"] = m_ContainsFiles ? "multipart/form-data; boundary=\"" + m_Boundary + "\"" : "application/x-www-form-urlencoded";
				return h;
			}
		}

		// url-encoded "a=b&c=d", or multipart/form-data once binary data is added.
		public byte[] data
		{
			get
			{
				MemoryStream ms = new MemoryStream();
				if (!m_ContainsFiles)
				{
					for (int i = 0; i < m_FieldNames.Count; i++)
					{
						string part = (i > 0 ? "&" : "") + Uri.EscapeDataString(m_FieldNames[i]) + "=" + Uri.EscapeDataString(Encoding.UTF8.GetString(m_FieldValues[i]));
						byte[] b = Encoding.UTF8.GetBytes(part);
						ms.Write(b, 0, b.Length);
					}
					return ms.ToArray();
				}
				for (int i = 0; i < m_FieldNames.Count; i++)
				{
					StringBuilder head = new StringBuilder();
					head.Append("--").Append(m_Boundary).Append("\r\n");
					head.Append("Content-Disposition: form-data; name=\"").Append(m_FieldNames[i]).Append('"');
					if (m_FileNames[i] != null) head.Append("; filename=\"").Append(m_FileNames[i]).Append('"');
					head.Append("\r\nContent-Type: ").Append(m_Types[i]).Append("\r\n\r\n");
					byte[] hb = Encoding.UTF8.GetBytes(head.ToString());
					ms.Write(hb, 0, hb.Length);
					ms.Write(m_FieldValues[i], 0, m_FieldValues[i].Length);
					ms.Write(new byte[] { 13, 10 }, 0, 2);
				}
				byte[] tail = Encoding.UTF8.GetBytes("--" + m_Boundary + "--\r\n");
				ms.Write(tail, 0, tail.Length);
				return ms.ToArray();
			}
		}
	}
}
