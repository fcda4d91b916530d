// Stand-in for the Unity engine (core: Color, Color32, ColorUtility, Rect, Bounds): written from the program's callers.
using System;
using System.Globalization;

namespace UnityEngine
{
	[Serializable]
	public partial struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f, 1f); } }
		public static Color yellow { get { return new Color(1f, 1f, 0f, 1f); } }
		public static Color operator -(Color x, Color y) { return new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a); }

		public override bool Equals(object other)
		{
			return other is Color c && r.Equals(c.r) && g.Equals(c.g) && b.Equals(c.b) && a.Equals(c.a);
		}

		public override int GetHashCode() { return ((r.GetHashCode() * 31 + g.GetHashCode()) * 31 + b.GetHashCode()) * 31 + a.GetHashCode(); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "Color(r {0:0.###}, g {1:0.###}, b {2:0.###}, a {3:0.###})", r, g, b, a);
		}
	}

	[Serializable]
	public partial struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public static partial class ColorUtility
	{
		// "#RGB", "#RRGGBB", "#RGBA" or "#RRGGBBAA" (the program passes only these forms).
		public static bool TryParseHtmlString(string htmlString, out Color color)
		{
			color = new Color(1f, 1f, 1f, 1f);
			if (string.IsNullOrEmpty(htmlString)) return false;
			// Named colours such as "red" give false here; Unity also accepts a set of colour
			// names without the '#'.
			if (htmlString[0] != '#') return false;
			string hex = htmlString.Substring(1);
			foreach (char ch in hex)
				if (!Uri.IsHexDigit(ch)) return false;
			if (hex.Length == 3 || hex.Length == 4)
			{
				string full = "";
				foreach (char ch in hex) full += new string(ch, 2);
				hex = full;
			}
			if (hex.Length != 6 && hex.Length != 8) return false;
			byte[] v = new byte[4] { 0, 0, 0, 255 };
			for (int i = 0; i < hex.Length / 2; i++) v[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber);
			color = new Color32(v[0], v[1], v[2], v[3]);
			return true;
		}
	}

	[Serializable]
	public partial struct Rect
	{
		float m_Left;
		float m_Top;
		float m_W;
		float m_H;

		public Rect(float x, float y, float width, float height) { m_Left = x; m_Top = y; m_W = width; m_H = height; }
		public Rect(Vector2 position, Vector2 size) : this(position.x, position.y, size.x, size.y) { }

		public static Rect zero { get { return new Rect(0f, 0f, 0f, 0f); } }

		public float x { get { return m_Left; } set { m_Left = value; } }
		public float y { get { return m_Top; } set { m_Top = value; } }
		public float width { get { return m_W; } set { m_W = value; } }
		public float height { get { return m_H; } set { m_H = value; } }

		public Vector2 size { get { return new Vector2(m_W, m_H); } }
		public Vector2 center { get { return new Vector2(m_Left + m_W / 2f, m_Top + m_H / 2f); } }
		public Vector2 min { get { return new Vector2(xMin, yMin); } }
		public Vector2 max { get { return new Vector2(xMax, yMax); } }

		public float xMin { get { return m_Left; } set { m_W += m_Left - value; m_Left = value; } }
		public float yMin { get { return m_Top; } set { m_H += m_Top - value; m_Top = value; } }
		public float xMax { get { return m_W + m_Left; } set { m_W = value - m_Left; } }
		public float yMax { get { return m_H + m_Top; } set { m_H = value - m_Top; } }

		public bool Overlaps(Rect other)
		{
			bool apartX = other.xMax <= xMin || xMax <= other.xMin;
			bool apartY = other.yMax <= yMin || yMax <= other.yMin;
			return !apartX && !apartY;
		}

		public static bool operator ==(Rect lhs, Rect rhs) { return lhs.x == rhs.x && lhs.y == rhs.y && lhs.width == rhs.width && lhs.height == rhs.height; }
		public static bool operator !=(Rect lhs, Rect rhs) { return !(lhs == rhs); }

		public override bool Equals(object other) { return other is Rect && this == (Rect)other; }
		public override int GetHashCode() { return ((x.GetHashCode() * 31 + y.GetHashCode()) * 31 + width.GetHashCode()) * 31 + height.GetHashCode(); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "Rect(at {0:0.##}, {1:0.##}; size {2:0.##} x {3:0.##})", x, y, width, height);
		}
	}

	[Serializable]
	public partial struct Bounds
	{
		Vector3 m_Mid;
		Vector3 m_Half;

		public Bounds(Vector3 center, Vector3 size)
		{
			m_Mid = center;
			m_Half = size * 0.5f;
		}

		public Vector3 center { get { return m_Mid; } set { m_Mid = value; } }
		public Vector3 extents { get { return m_Half; } set { m_Half = value; } }
		public Vector3 size { get { return m_Half * 2f; } set { m_Half = value * 0.5f; } }
		public Vector3 min { get { return m_Mid - m_Half; } set { SetMinMax(value, max); } }
		public Vector3 max { get { return m_Mid + m_Half; } set { SetMinMax(min, value); } }

		internal void SetMinMax(Vector3 min, Vector3 max)
		{
			m_Mid = (min + max) * 0.5f;
			m_Half = max - m_Mid;
		}

		static Vector3 Min(Vector3 a, Vector3 b) { return new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z)); }
		static Vector3 Max(Vector3 a, Vector3 b) { return new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z)); }

		public void Encapsulate(Vector3 point) { SetMinMax(Min(min, point), Max(max, point)); }

		public void Encapsulate(Bounds bounds)
		{
			SetMinMax(Min(min, bounds.min), Max(max, bounds.max));
		}

		public override string ToString()
		{
			return "Bounds(middle " + m_Mid + ", half size " + m_Half + ")";
		}
	}
}
