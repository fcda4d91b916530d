// Stand-in for TextMesh Pro (package com.unity.textmeshpro, namespace TMPro): the text components
// hold their string and settings. Glyphs are not laid out, so textInfo stays empty.
using UnityEngine.UI;

namespace TMPro
{
	public enum FontStyles
	{
		Normal = 0,
		Bold = 1
	}

	public struct TMP_LineInfo
	{
		public int characterCount;
	}

	public class TMP_TextInfo
	{
		public int characterCount;
		public TMP_LineInfo[] lineInfo = new TMP_LineInfo[0];
	}

	public abstract class TMP_Text : MaskableGraphic
	{
		[UnityEngine.SerializeField] protected string m_text = string.Empty;
		[UnityEngine.SerializeField] protected float m_fontSize = 36f;
		[UnityEngine.SerializeField] protected FontStyles m_fontStyle;
		[UnityEngine.SerializeField] protected float m_lineSpacing;
		private readonly TMP_TextInfo m_textInfo = new TMP_TextInfo();

		public virtual string text { get { return m_text; } set { m_text = value; } }
		public float fontSize { get { return m_fontSize; } set { m_fontSize = value; } }
		public FontStyles fontStyle { get { return m_fontStyle; } set { m_fontStyle = value; } }
		public float lineSpacing { get { return m_lineSpacing; } set { m_lineSpacing = value; } }

		public TMP_TextInfo textInfo
		{
			get { return m_textInfo; }
		}
	}

	public class TextMeshProUGUI : TMP_Text
	{
	}

	public class TextMeshPro : TMP_Text
	{
	}
}
