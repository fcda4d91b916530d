// Stand-in for Unity's textures (UnityEngine.Texture, Texture2D, RenderTexture, Cubemap, WebCamTexture and
// their enums). Nothing is drawn: a texture holds its size and its pixels; reading the screen or a render
// target leaves the pixels as they are; the camera device films a blank frame.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3,
		RGBA32 = 4,
	}

	public enum FilterMode
	{
		Point = 0,
	}

	public enum RenderTextureFormat
	{
		Default = 7,
	}

	public enum RenderTextureReadWrite
	{
		Linear = 1,
	}

	public partial class Texture : Object
	{
		protected int m_Width;
		protected int m_Height;

		public int width { get { return m_Width; } }
		public int height { get { return m_Height; } }
		private FilterMode m_FilterMode;
		public FilterMode filterMode { get { return m_FilterMode; } set { m_FilterMode = value; } }
	}

	public partial class Texture2D : Texture
	{
		private Color32[] m_Pixels;

		// For the asset loader's placeholder of a texture file.
		private Texture2D()
		{
		}

		public Texture2D(int width, int height)
		{
			m_Width = width;
			m_Height = height;
		}

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
			: this(width, height)
		{
		}

		private Color32[] Pixels
		{
			get
			{
				if (m_Pixels == null)
					m_Pixels = new Color32[Math.Max(0, m_Width * m_Height)];
				return m_Pixels;
			}
		}

		// Nothing is rendered, so reading the active render target leaves the pixels unchanged.
		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void Apply()
		{
		}

		public Color32[] GetPixels32()
		{
			return (Color32[])Pixels.Clone();
		}

		public void SetPixels(Color[] colors)
		{
			Color32[] pixels = Pixels;
			for (int i = 0; i < pixels.Length && i < colors.Length; i++)
				pixels[i] = new Color32(ToByte(colors[i].r), ToByte(colors[i].g), ToByte(colors[i].b), ToByte(colors[i].a));
		}

		private static byte ToByte(float f)
		{
			return (byte)Math.Round(Math.Max(0f, Math.Min(1f, f)) * 255f);
		}

		// The pixels as a PNG file (8-bit RGBA, bottom row of the texture last, as Unity writes it).
		public byte[] EncodeToPNG()
		{
			Color32[] pixels = Pixels;
			MemoryStream raw = new MemoryStream();
			for (int y = m_Height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < m_Width; x++)
				{
					Color32 c = pixels[y * m_Width + x];
					raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a);
				}
			}
			byte[] data = raw.ToArray();
			MemoryStream z = new MemoryStream();
			z.WriteByte(0x78); z.WriteByte(0x01);
			using (DeflateStream d = new DeflateStream(z, CompressionMode.Compress, true))
				d.Write(data, 0, data.Length);
			uint a = 1, b = 0;
			foreach (byte v in data) { a = (a + v) % 65521; b = (b + a) % 65521; }
			WriteUInt(z, (b << 16) | a);

			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			MemoryStream ihdr = new MemoryStream();
			WriteUInt(ihdr, (uint)m_Width); WriteUInt(ihdr, (uint)m_Height);
			ihdr.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
			WriteChunk(png, "IHDR", ihdr.ToArray());
			WriteChunk(png, "IDAT", z.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		private static void WriteUInt(Stream s, uint v)
		{
			s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v);
		}

		private static void WriteChunk(Stream s, string type, byte[] data)
		{
			byte[] head = System.Text.Encoding.ASCII.GetBytes(type);
			WriteUInt(s, (uint)data.Length);
			s.Write(head, 0, 4);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte[] part in new[] { head, data })
				foreach (byte v in part)
				{
					crc ^= v;
					for (int k = 0; k < 8; k++)
						crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
				}
			WriteUInt(s, crc ^ 0xFFFFFFFF);
		}
	}

	public partial class RenderTexture : Texture
	{
		public static RenderTexture active { get; set; }

		// For the asset loader's placeholder of a render texture asset.
		private RenderTexture()
		{
		}

		public RenderTexture(int width, int height, int depth)
		{
			m_Width = width;
			m_Height = height;
		}

		public static RenderTexture GetTemporary(int width, int height)
		{
			return new RenderTexture(width, height, 0);
		}

		public static RenderTexture GetTemporary(int width, int height, int depthBuffer)
		{
			return new RenderTexture(width, height, depthBuffer);
		}

		public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format, RenderTextureReadWrite readWrite)
		{
			return new RenderTexture(width, height, depthBuffer);
		}

		public static void ReleaseTemporary(RenderTexture temp)
		{
		}
	}

	public partial class Cubemap : Texture
	{
	}

	public struct WebCamDevice
	{
		public string name { get; internal set; }
	}

	// One camera device, before a blank wall: once playing, a WebCamTexture holds a blank frame of the
	// size asked for.
	public partial class WebCamTexture : Texture
	{
		private readonly int m_RequestedWidth;
		private readonly int m_RequestedHeight;

		public static WebCamDevice[] devices { get { return new[] { new WebCamDevice { name = "Camera" } }; } }

		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
		{
			m_RequestedWidth = requestedWidth;
			m_RequestedHeight = requestedHeight;
		}

		public void Play()
		{
			m_Width = m_RequestedWidth;
			m_Height = m_RequestedHeight;
		}

		public void Stop()
		{
		}

		public Color[] GetPixels()
		{
			return new Color[Math.Max(0, m_Width * m_Height)];
		}
	}
}
