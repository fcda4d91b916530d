// Stand-in for Unity's UnityEngine.Material, Shader, MaterialPropertyBlock and Sprite. No shader runs: a
// material and a property block hold the values set on them (by property name or by id) and give them back.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Shader : Object
	{
		private static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();

		public static int globalMaximumLOD { get; set; }

		// Each distinct property name gets its own id, as in Unity.
		public static int PropertyToID(string name)
		{
			lock (s_Ids)
			{
				int id;
				if (!s_Ids.TryGetValue(name, out id))
				{
					id = s_Ids.Count + 1;
					s_Ids.Add(name, id);
				}
				return id;
			}
		}
	}

	// Values of shader properties keyed by property id: what Material and MaterialPropertyBlock hold. Kept
	// in lists so that Instantiate's field copy gives a copy its own values.
	internal class ShaderProperties
	{
		private List<int> m_Ids = new List<int>();
		private List<object> m_Values = new List<object>();

		public void Set(int id, object value)
		{
			int i = m_Ids.IndexOf(id);
			if (i < 0)
			{
				m_Ids.Add(id);
				m_Values.Add(value);
			}
			else
				m_Values[i] = value;
		}

		public bool Has(int id) { return m_Ids.Contains(id); }

		public T Get<T>(int id)
		{
			int i = m_Ids.IndexOf(id);
			return i >= 0 && m_Values[i] is T ? (T)m_Values[i] : default(T);
		}

		public ShaderProperties Clone()
		{
			ShaderProperties p = new ShaderProperties();
			CopyTo(p);
			return p;
		}

		public void CopyTo(ShaderProperties other)
		{
			for (int i = 0; i < m_Ids.Count; i++)
				other.Set(m_Ids[i], m_Values[i]);
		}

		public void Clear()
		{
			m_Ids.Clear();
			m_Values.Clear();
		}
	}

	public partial class Material : Object
	{
		private ShaderProperties m_Props = new ShaderProperties();
		private List<string> m_Keywords = new List<string>();
		private ShaderProperties m_Tags = new ShaderProperties();
		private static readonly int s_Color = Shader.PropertyToID("_Color");
		private static readonly int s_MainTex = Shader.PropertyToID("_MainTex");

		public Material()
		{
		}

		// The copy Unity makes when a renderer's own material is first asked for.
		internal Material(Material source)
		{
			name = source.name;
			m_Props = source.m_Props.Clone();
			m_Keywords.AddRange(source.m_Keywords);
			m_Tags = source.m_Tags.Clone();
			renderQueue = source.renderQueue;
		}

		private int m_RenderQueue;
		public int renderQueue { get { return m_RenderQueue; } set { m_RenderQueue = value; } }

		public Color color
		{
			get { return GetColor(s_Color); }
			set { m_Props.Set(s_Color, value); }
		}

		public Texture mainTexture
		{
			get { return m_Props.Get<Texture>(s_MainTex); }
		}

		public bool HasProperty(string name) { return m_Props.Has(Shader.PropertyToID(name)); }
		public bool HasProperty(int nameID) { return m_Props.Has(nameID); }

		public void SetFloat(string name, float value) { m_Props.Set(Shader.PropertyToID(name), value); }
		public float GetFloat(int nameID) { return m_Props.Get<float>(nameID); }

		// Unity keeps integer properties as floats.
		public void SetInt(int nameID, int value) { m_Props.Set(nameID, (float)value); }
		public int GetInt(int nameID) { return (int)GetFloat(nameID); }

		public void SetColor(string name, Color value) { m_Props.Set(Shader.PropertyToID(name), value); }
		public Color GetColor(int nameID) { return m_Props.Get<Color>(nameID); }

		public void SetVector(string name, Vector4 value) { m_Props.Set(Shader.PropertyToID(name), value); }
		public Vector4 GetVector(int nameID) { return m_Props.Get<Vector4>(nameID); }

		public void EnableKeyword(string keyword)
		{
			if (!m_Keywords.Contains(keyword))
				m_Keywords.Add(keyword);
		}

		// Tags are kept like properties, by the id of their name.
		public void SetOverrideTag(string tag, string val) { m_Tags.Set(Shader.PropertyToID(tag), val); }

		public string GetTag(string tag, bool searchFallbacks) { return m_Tags.Get<string>(Shader.PropertyToID(tag)) ?? ""; }
	}

	public partial class MaterialPropertyBlock
	{
		private ShaderProperties m_Props = new ShaderProperties();

		internal ShaderProperties Properties { get { return m_Props; } }

		public void SetFloat(string name, float value) { m_Props.Set(Shader.PropertyToID(name), value); }
		public void SetFloat(int nameID, float value) { m_Props.Set(nameID, value); }
		public float GetFloat(int nameID) { return m_Props.Get<float>(nameID); }

		public void SetColor(string name, Color value) { m_Props.Set(Shader.PropertyToID(name), value); }
		public void SetColor(int nameID, Color value) { m_Props.Set(nameID, value); }

		public void SetVector(int nameID, Vector4 value) { m_Props.Set(nameID, value); }
		public Vector4 GetVector(int nameID) { return m_Props.Get<Vector4>(nameID); }

		internal void CopyFrom(ShaderProperties props)
		{
			m_Props.Clear();
			if (props != null)
				props.CopyTo(m_Props);
		}
	}

	public partial class Sprite : Object
	{
		private Texture2D m_Texture;
		private Rect m_Rect;
		private Vector2 m_Pivot;
		private float m_PixelsPerUnit = 100f;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return Create(texture, rect, pivot, 100f);
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			Sprite s = new Sprite();
			s.m_Texture = texture;
			s.m_Rect = rect;
			s.m_Pivot = pivot;
			s.m_PixelsPerUnit = pixelsPerUnit;
			return s;
		}

		public Rect rect { get { return m_Rect; } }

		// In local units: the rect's size over pixels-per-unit, centred against the pivot.
		public Bounds bounds
		{
			get
			{
				float w = m_Rect.width / m_PixelsPerUnit, h = m_Rect.height / m_PixelsPerUnit;
				return new Bounds(new Vector3((0.5f - m_Pivot.x) * w, (0.5f - m_Pivot.y) * h, 0f), new Vector3(w, h, 0f));
			}
		}
	}
}
