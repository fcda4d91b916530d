/*
 * A UI Text that replaces <img=.../> tags with placeholder text and later lays pooled images over
 * the places where that placeholder is drawn. Setting text runs Parse, which records a
 * MixedTagData per tag and hands the rewritten string to the base Text. OnPopulateMesh builds the
 * glyph quads, blanks the UVs of tag quads, stores each tag's corner position and marks the
 * component dirty. The next Update returns the old images to the spawn pool and asynchronously
 * requests new ones for icon tags.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
	public class HyperText : Text
	{
		/// <summary>
		/// Keyed by quad number: visible characters before the tag plus the tag's ordinal, matched
		/// against i/4 in OnPopulateMesh.
		/// </summary>
		private Dictionary<int, MixedTagData> m_TagDict;
		/// <summary>
		/// Images currently shown; emptied back into the pool before each rebuild.
		/// </summary>
		private List<Image> m_listShowImage;
		private GameObject m_gameImage;
		private Font m_Font;

		private string m_TextImagePath = "Prefab/UI/DisplayInfo/HyperText/TextImage";

		protected override void Awake()
		{
			base.Awake();
			if((MonoBehaviourEX<GSpawnPool>.Instance!=null))
			{
				// Caps the pool's cached copies of the image prefab at ten.
				MonoBehaviourEX<GSpawnPool>.Instance.SetItemMaxAmount(m_TextImagePath, 10);
			}
		}

		protected override void Start()
		{
			base.Start();
		}

		/// <summary>
		/// http://answers.unity.com/answers/1174292/view.html
		/// </summary>
		public override string text
		{
			set
			{
				// Cleared so Update does not place images for stale tags; OnPopulateMesh sets it
				// again once the new mesh has given the tags their positions.
				_dirty = false;
				base.text = Parse(value);
			}
		}

		private string Parse(string sourceString)
		{
			if (m_listShowImage == null)
				m_listShowImage = new List<Image>();

			if (m_TagDict != null)
				m_TagDict.Clear();

			MatchCollection matchs = _regex.Matches(sourceString);
			StringBuilder sb = null;
			int curIndex = 0;	//记录文本字符索引
			int lastIndex = 0;

			int count = matchs.Count;
			for (int i = 0; i < count; i++)
			{
				var match = matchs[i];
				// Tags are sized 20% above the font size, e.g. 20 gives 24.
				float fontSize = this.fontSize*1.2f;

				MixedTagData tagData = new MixedTagData(match.Groups[1].Value,fontSize);

				if (sb == null)
					sb = new StringBuilder();
				if (m_TagDict == null)
					m_TagDict = new Dictionary<int, MixedTagData>();

				string curText = sourceString.Substring(lastIndex, match.Index - lastIndex);
				sb.Append(curText);
				// Only visible characters advance curIndex, because markup, spaces and newlines
				// are stripped before counting.
				curIndex += GetTextValidLength(curText);	//添加

				tagData.SetStartIndex(curIndex);
				// Adding i steps past one quad per earlier tag: for "ab<img=x/>c<img=y/>" the
				// first key is 2+0=2 and the second is 3+1=4.
				m_TagDict.Add(curIndex + i, tagData);
				sb.Append(tagData.PopulateText);

				lastIndex = match.Index + match.Length;

				// Text after the last tag is appended once, on the final match.
				if (i == matchs.Count - 1)
				{
					if (lastIndex < sourceString.Length)
					{
						sb.Append( sourceString.Substring(lastIndex, sourceString.Length - lastIndex));
					}
				}
			}

			// Shown images go back to the pool straight away, even when the new text has no tags.
			ClearExtraImages();

			if (sb != null)
			{
				return sb.ToString();
			}

			// With no matches the source string is used unchanged and any existing m_TagDict stays
			// empty.
			return sourceString;
		}

		private int GetTextValidLength(string strText)
		{
			// For "<b>a b</b>\n" both tags, the space and the newline are removed, leaving "ab",
			// so the length is 2.
			Regex rStarTag = new Regex("<(.+?)>", RegexOptions.Singleline);
			Regex rEndTag = new Regex("</(.+?)>", RegexOptions.Singleline);

			string strNoStarTag = rStarTag.Replace(strText, "");
			strText = rEndTag.Replace(strNoStarTag, "");
			strText = strText.Replace(" ", "");
			strText = strText.Replace("\n", "");
			return strText.Length;
		}

		private void ClearExtraImages()
		{
			foreach (var image in m_listShowImage)
			{
				MonoBehaviourEX<GSpawnPool>.Instance.RecycleItemToCaches(m_TextImagePath, image.gameObject);
			}

			m_listShowImage.Clear();
		}

		private void CreateIcon(MixedTagData tagData)
		{
			CreateImageGame(tagData);
		}

		private void CreateImageGame(MixedTagData tagData)
		{
			if (MonoBehaviourEX<GSpawnPool>.Instance != null)
			{
				// The callback may run later; it parents the pooled object under this text, sizes
				// it from the tag and moves it to the corner recorded during mesh generation.
				MonoBehaviourEX<GSpawnPool>.Instance.GetItemAsync(m_TextImagePath, (key, reqID, path, asset) =>
				{
					if (asset != null)
					{
						GameObject goEmoji = asset;
						if (goEmoji != null)
						{
							goEmoji.name = tagData.Id.ToString();
							goEmoji.transform.SetParent(this.transform);
							goEmoji.transform.gameObject.SetActive(true);
							goEmoji.transform.localPosition = Vector3.zero;
							goEmoji.transform.localScale = Vector3.one;

							Image img = goEmoji.GetComponent<Image>();
							RectTransform rt = goEmoji.transform as RectTransform;

							UIHelper.Instance.SetFillImageSprite(tagData.Id,img);

							m_listShowImage.Add(img);
							rt.sizeDelta = new Vector2(tagData.Width, tagData.Height);
							rt.anchoredPosition3D = tagData.StartPosition;
						}
					}
				}, 0,RunnablePriority.Important);
			}
		}

		private void CreateTag()
		{
			if (m_TagDict != null)
			{
				foreach (var item in m_TagDict.Values)
				{
					// Only icon tags produce objects; the other types are matched but create
					// nothing.
					switch (item.Type)
					{
						case TagType.icon:
							CreateIcon(item);
							break;

						case TagType.emoji:
							break;

						case TagType.button:
							break;

						case TagType.hyperlink:
							break;
					}
				}
			}
		}

		private void Update()
		{
			// Without a font no mesh is built, so there are no tag positions to place images at.
			if (this.font == null)
			{
				TRACE.TraceLn(string.Format("HY_Update:font：{0},fontSize:{1}",
					(font!=null)?font.name:"",fontSize),null);
				return;
			}
			if (_dirty)
			{
				if (m_listShowImage != null)
					ClearExtraImages();
				CreateTag();
				_dirty = false;
			}
		}

		/// <summary>
		/// 包括间距调整
		/// </summary>
		protected override void OnPopulateMesh(VertexHelper toFill)
		{
			if (this.font == null)
			{
				TRACE.TraceLn(string.Format("HY_Parse End:font：{0},fontSize:{1}",
					(font!=null)?font.name:"",fontSize),null);
				return;
			}
			m_DisableFontTextureRebuiltCallback = true;
			Vector2 extents = rectTransform.rect.size;
			var settings = GetGenerationSettings(extents);
			cachedTextGenerator.Populate(text, settings);
			Rect rect = rectTransform.rect;
			Vector2 textAnchorPivot = GetTextAnchorPivot(alignment);
			Vector2 zero = Vector2.zero;
			// The anchor picks the rect edge that serves as the text origin, e.g. right-aligned
			// text uses xMax.
			zero.x = (textAnchorPivot.x == 1f) ? rect.xMax : rect.xMin;
			zero.y = (textAnchorPivot.y == 0f) ? rect.yMin : rect.yMax;
			IList<UIVertex> verts = cachedTextGenerator.verts;
			float unitsPerPixel = 1 / pixelsPerUnit;
			int vertCount = verts.Count;
			toFill.Clear();
			if (vertCount > 0)
			{
				// First char.
				Vector2 old = new Vector2(verts[0].position.x, verts[0].position.y) * unitsPerPixel;
				Vector2 zeroOffset = PixelAdjustPoint(old) - old;

				// These are sizeDelta scaled by the pivot: with pivot (0.5,0.5) and sizeDelta
				// (200,100) the offset added to tag positions is (100,50).
				Vector2 halfSize = rectTransform.sizeDelta;
				Vector2 pivot = rectTransform.pivot;
				var halfWidth = halfSize.x*pivot.x;
				var halfHeight = halfSize.y*pivot.y;

				// We have to special case zero so that -0 will not be used.
				bool pixelAdjusted = zeroOffset != Vector2.zero;
				for (int i = 0; i < vertCount; i++)
				{
					// Vertices come four per glyph quad; i & 3 is the corner inside the current
					// quad.
					int tempVertsIndex = i & 3;
					m_TempVerts[tempVertsIndex] = verts[i];
					m_TempVerts[tempVertsIndex].position *= unitsPerPixel;
					if (pixelAdjusted)
					{
						m_TempVerts[tempVertsIndex].position.x += zeroOffset.x;
						m_TempVerts[tempVertsIndex].position.y += zeroOffset.y;
					}

					if (tempVertsIndex == 3)
					{
						// Reached on the fourth corner, so i of 11 gives quad 2.
						int curTagIndex = Mathf.FloorToInt(i / 4);
						if (m_TagDict != null && m_TagDict.ContainsKey(curTagIndex))
						{
							var curTag = m_TagDict[curTagIndex];
							curTag.SetValid(true);
							if (curTag.UseQuad())
							{
								float minX = float.MaxValue;
								float minY = float.MaxValue;
								for (int tempIndex = 0; tempIndex < 4; tempIndex++)
								{
									// Zeroing all four UVs stops the quad from mapping the
									// placeholder's glyph out of the font texture, while the
									// lowest corner becomes the image position.
									m_TempVerts[tempIndex].uv0 = _zero;
									if (m_TempVerts[tempIndex].position.x < minX)
										minX = m_TempVerts[tempIndex].position.x;

									if (m_TempVerts[tempIndex].position.y < minY)
										minY = m_TempVerts[tempIndex].position.y;
								}
								//不知道为什早创建出来的图片是按左下对齐的
								curTag.SetStartPosition(new Vector3(minX+halfWidth,minY+halfHeight,0));
							}
						}

						toFill.AddUIVertexQuad(m_TempVerts);
					}
				}
			}
			m_DisableFontTextureRebuiltCallback = false;
			// Tells Update to create images now that tag positions are known.
			_dirty = true;
		}

		bool _dirty = false;
		/// <summary>
		/// Captures the text between "&lt;img=" and "/&gt;" as the tag's content.
		/// </summary>
		private static readonly Regex _regex = new Regex(@"<img=(.+?)/>", RegexOptions.Singleline);
		readonly UIVertex[] m_TempVerts = new UIVertex[4];
		private Vector2 _zero = new Vector2(0, 0);
	}
}
