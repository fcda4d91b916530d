// Stand-in for UnityEngine.TextRenderingModule (namespace UnityEngine): fonts, glyph info and the
// text generator that UI Text uses. No glyphs are rasterised: a font has no character info and the
// generator yields no vertices.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FontStyle
	{
	}

	public enum TextAnchor
	{
		MiddleCenter = 4
	}

	public enum HorizontalWrapMode
	{
		Wrap = 0,
		Overflow = 1
	}

	public struct CharacterInfo
	{
		public int advance;
	}

	public partial class Font : Object
	{
		public bool dynamic { get; set; }
		public Material material { get; set; }

		public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }

		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size)
		{
			info = new CharacterInfo();
			return false;
		}
	}

	public struct TextGenerationSettings
	{
	}

	public sealed class TextGenerator
	{
		private readonly List<UIVertex> m_Verts = new List<UIVertex>();

		public IList<UIVertex> verts
		{
			get { return m_Verts; }
		}

		public bool Populate(string str, TextGenerationSettings settings)
		{
			m_Verts.Clear();
			return true;
		}
	}
}
