// Stand-in for UnityEngine.UI's Text (package com.unity.ugui): it holds its string, font and
// layout settings. Glyphs are not laid out, so the preferred size is zero and the generator is empty.
namespace UnityEngine.UI
{
	public class Text : MaskableGraphic
	{
		[SerializeField] protected string m_Text = string.Empty;
		[SerializeField] private Font m_Font;
		[SerializeField] private int m_FontSize = 14;
		[SerializeField] private FontStyle m_FontStyle;
		[SerializeField] private TextAnchor m_Alignment;
		[SerializeField] private HorizontalWrapMode m_HorizontalOverflow;

		protected bool m_DisableFontTextureRebuiltCallback;
		[System.NonSerialized] private TextGenerator m_TextCache;

		public virtual string text
		{
			get { return m_Text; }
			set { m_Text = value ?? string.Empty; }
		}

		public Font font { get { return m_Font; } set { m_Font = value; } }
		public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
		public FontStyle fontStyle { get { return m_FontStyle; } set { m_FontStyle = value; } }
		public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; } }
		public HorizontalWrapMode horizontalOverflow { get { return m_HorizontalOverflow; } set { m_HorizontalOverflow = value; } }

		public TextGenerator cachedTextGenerator
		{
			get { return m_TextCache ?? (m_TextCache = new TextGenerator()); }
		}

		// No canvas scaling is applied.
		public float pixelsPerUnit
		{
			get { return 1f; }
		}

		public virtual float preferredWidth
		{
			get { return 0f; }
		}

		public virtual float preferredHeight
		{
			get { return 0f; }
		}

		public TextGenerationSettings GetGenerationSettings(Vector2 extents)
		{
			return new TextGenerationSettings();
		}

		// The anchor as a pivot: columns left/center/right give x 0/0.5/1, rows upper/middle/lower
		// give y 1/0.5/0.
		public static Vector2 GetTextAnchorPivot(TextAnchor anchor)
		{
			int i = (int)anchor;
			return new Vector2((i % 3) * 0.5f, 1f - (i / 3) * 0.5f);
		}
	}
}
