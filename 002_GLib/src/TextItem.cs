/*
 * A title item that shows styled text from a pooled prefab. InitData collects text, fonts, colors,
 * size and a background image. LoadItem fetches the text widget, applies styling in OnItemLoaded,
 * and runs OnItemLoadedAsync when a background image applies. OnRecycle returns the widget,
 * cancels or releases the image, and resets the style fields to their defaults for the next use.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GLib;
using GLib.Render;

public class TextItem : ItemBase
{
	#region 资源类型组合配置

	public enum TextPrefabType
	{
		/// <summary>
		/// The values combine as bits: background adds 1 and outline adds 2, so both together give
		/// 3.
		/// </summary>
		TYPE_DEFAULT = 0,//纯文字，定宽

		TYPE_WITH_BG = 1,

		TYPE_WITH_OUTLINE = 2,

		TYPE_WITH_BG_OUTLNE = 3,
	}

	#endregion

	private string m_Text;
	private TextWidget m_TextWidget;

	private int m_FgFontID = 0;
	private string m_FgColor = null;
	private int m_BgFontID = -1;
	private string m_BgColor = null;
	private string m_BgImgID = null;
	private int m_FontSize = -1;

	private ZAsyncRequest<GameObject> m_LoadRequest;
	private ZAsyncRequest<Sprite> loadImgReq;

	public sealed override IEnumerator LoadItem(Transform parent, bool visibleWhenLoad)
	{
		// 找预设
		m_PrefabPath = GetTextPrefabPath();
		m_LoadRequest = MonoBehaviourEX<GSpawnPool>.Instance.GetItemAsync(m_PrefabPath);
		if (!m_LoadRequest.isDone)
		{
			yield return m_LoadRequest;
		}
		if (m_LoadRequest.asset != null)
		{
			m_TextWidget = m_LoadRequest.asset.GetComponent<TextWidget>();
			m_LoadRequest.Recycle();
			m_LoadRequest = null;
			if (m_TextWidget != null)
			{
				// A hidden load is moved far away rather than deactivated.
				if (!visibleWhenLoad)
				{
					Move2InvalidPos(m_TextWidget.gameObject);
				}
				// 初始化样式
				OnItemLoaded();

				// 如果有带图片要加载，需要执行Async版本
				if (NeedInitAsync())
				{
					yield return OnItemLoadedAsync();
				}
			}
		}
		else
		{
			m_LoadRequest.Recycle();
			m_LoadRequest = null;
		}
	}

	protected virtual void OnItemLoaded()
	{
		// A size of -1 means the widget's default size; the result is scaled and rounded, so 20 at
		// scale 1.5 gives 30.
		int fontSize = m_FontSize == -1 ? m_TextWidget.defaultFontSize : m_FontSize;
		fontSize = Mathf.RoundToInt(fontSize * m_Scale);
		// 背景
		if (m_BgFontID != -1 && m_TextWidget.bgLabel != null)
		{
			m_TextWidget.bgLabel.text = m_Text;
			// 字体
			m_TextWidget.bgLabel.font = GetFont(m_BgFontID);
			// 字号
			m_TextWidget.bgLabel.fontSize = fontSize;
			// 颜色
			if (m_BgColor != null)
			{
				SetTextColor(m_TextWidget.bgLabel, m_BgColor);
			}
		}
		//前景
		if (m_TextWidget.fgLabel != null)
		{
			m_TextWidget.fgLabel.text = m_Text;
			// 字体
			if (m_FgFontID != -1)
			{
				m_TextWidget.fgLabel.font = GetFont(m_FgFontID);
			}
			// 字号
			m_TextWidget.fgLabel.fontSize = fontSize;
			// 颜色
			if (m_FgColor != null)
			{
				SetTextColor(m_TextWidget.fgLabel, m_FgColor);
			}
		}
	}

	protected virtual IEnumerator OnItemLoadedAsync()
	{
		yield break;
	}

	protected virtual bool NeedInitAsync() 
	{
		// This needs both a background image id and a bgImage slot on the widget.
		return m_BgImgID != null && m_TextWidget.bgImage != null;
	}

	protected override bool InitData(KeyValuePair<string, string> data)
	{
		if ("text".Equals(data.Key, System.StringComparison.OrdinalIgnoreCase))
		{
			m_Text = data.Value;
		}
		else if ("fgfont".Equals(data.Key, System.StringComparison.OrdinalIgnoreCase))
		{
			// On non-numeric input, TryParse stores 0, which is a valid font index.
			int.TryParse(data.Value, out m_FgFontID);
		}
		else if ("fgcolor".Equals(data.Key, System.StringComparison.OrdinalIgnoreCase))
		{
			m_FgColor = data.Value;
		}
		else if("size".Equals(data.Key, System.StringComparison.OrdinalIgnoreCase))
		{
			// int.Parse throws FormatException on non-numeric input.
			m_FontSize = int.Parse(data.Value);
		}
		else if ("bgfont".Equals(data.Key, System.StringComparison.OrdinalIgnoreCase))
		{
			// A non-numeric bgfont becomes 0 rather than -1, so the background label is still
			// styled.
			int.TryParse(data.Value, out m_BgFontID);
		}
		else if ("bgcolor".Equals(data.Key, System.StringComparison.OrdinalIgnoreCase))
		{
			m_BgColor = data.Value;
		}
		else if ("bgimage".Equals(data.Key, System.StringComparison.OrdinalIgnoreCase))
		{
			m_BgImgID = string.Format("UI/Title/{0}", data.Value);
		}
		else
		{
			return false;
		}
		return true;
	}

	public override void Show(Transform parent)
	{
		if (m_TextWidget != null)
		{
			// Idle state is left before reparenting, the reverse of OnRecycle.
			m_TextWidget.SetIdleState(false);
			m_TextWidget.transform.SetParent(parent, false);
			m_TextWidget.transform.localPosition = Vector3.zero;
		}
	}

	public override void SetVisable(bool visable)
	{
		if (m_TextWidget != null)
		{
			m_TextWidget.gameObject.SetActive(visable);
		}
	}

	public override void SetSlibingIndex(int index)
	{
		if (m_TextWidget != null)
		{
			m_TextWidget.transform.SetSiblingIndex(index);
		}
	}

	protected override void OnRecycle()
	{
		if (m_TextWidget != null)
		{
			m_TextWidget.SetIdleState(true);

			MonoBehaviourEX<GSpawnPool>.Instance.RecycleGameObjectItemToCaches(m_PrefabPath, m_TextWidget.gameObject);

			// This check runs before m_TextWidget is cleared, because NeedInitAsync reads its
			// bgImage. A pending image load is cancelled; otherwise the cached image is released.
			if (NeedInitAsync())
			{
				if (loadImgReq != null)
				{
					loadImgReq.Cancel();
					loadImgReq = null;
				}
				else
				{
					MonoBehaviourEX<ResourceCaches>.Instance.ReleaseCache(m_BgImgID);
				}
			}

			m_TextWidget = null;
		}
		else if (m_LoadRequest != null)
		{
			m_LoadRequest.Cancel();
			m_LoadRequest = null;
		}

		// The style fields return to their field defaults, so the next InitData starts from them.
		m_FgFontID = 0;
		m_BgFontID = -1;
		m_FontSize = -1;
		m_BgImgID = null;
		m_FgColor = null;
		m_BgColor = null;
	}

	#region 文字配置组合

	string GetTextPrefabPath()
	{
		var textPrefabType = TextPrefabType.TYPE_DEFAULT;
		// bgimage adds the background bit and bgfont adds the outline bit; each combination
		// returns the default text prefab's path.
		if (m_BgImgID != null)
		{
			textPrefabType |= TextPrefabType.TYPE_WITH_BG;
		}
		if (m_BgFontID != -1)
		{
			textPrefabType |= TextPrefabType.TYPE_WITH_OUTLINE;
		}
		switch (textPrefabType)
		{
			case TextPrefabType.TYPE_DEFAULT:
				return m_TitleEffectMgr.textDefaultPrefab.path;
		}
		return m_TitleEffectMgr.textDefaultPrefab.path;
	}

	#endregion

	#region 辅助函数

	void TryParseStringToColor(string colorStr, out Color color)
	{
		ColorUtility.TryParseHtmlString(string.Format("#{0}", colorStr), out color);
	}

	void SetTextColor(UnityEngine.UI.Text text, string colStr)
	{
		Color color;
		// Colors are stored without '#', so "ff0000" is parsed as "#ff0000".
		ColorUtility.TryParseHtmlString(string.Format("#{0}", colStr), out color);
		text.color = color;
	}

	Font GetFont(int fontID)
	{
		if (m_TitleEffectMgr.fonts != null && m_TitleEffectMgr.fonts.Length > 0)
		{
			// Out-of-range ids fall back to the first font, so id 5 with 3 fonts gives fonts[0];
			// with no fonts, the result is null.
			if (fontID >= 0 && fontID < m_TitleEffectMgr.fonts.Length)
			{
				return m_TitleEffectMgr.fonts[fontID];
			}
			else
			{
				return m_TitleEffectMgr.fonts[0];
			}
		}
		else
		{
			return null;
		}
	}
	#endregion
}
