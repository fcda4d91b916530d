/*
 * The base for title-effect items built from key/value attributes. InitData lets the subclass
 * claim each key and handles scale itself. Recycle resets the shared scale before the subclass
 * releases its objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GLib;
using GLib.Render;
using GLib.UI;

public abstract class ItemBase
{
	static readonly Vector3 GameObjectInvalidPosition = new Vector3(9999, 9999, 9999);

	protected TitleEffectManager m_TitleEffectMgr;
	protected string m_PrefabPath;
	protected float m_Scale = 1.0f;

	public abstract IEnumerator LoadItem(Transform parent, bool visibleWhenLoad);

	public abstract void SetVisable(bool visable);
	public abstract void SetSlibingIndex(int index);

	protected abstract bool InitData(KeyValuePair<string, string> data);
	protected abstract void OnRecycle();

	public void Move2InvalidPos(GameObject GO)
	{
		if (GO != null)
		{
			GO.transform.SetPosition(GameObjectInvalidPosition);
		}
	}

	public virtual void InitData(TitleEffectManager titleEffectMgr, Dictionary<string, string> data)
	{
		m_TitleEffectMgr = titleEffectMgr;
		foreach (var kv in data)
		{
			// Keys that the subclass accepts skip the shared handling below.
			if (InitData(kv))
			{
				continue;
			}

			if ("scale".Equals(kv.Key, System.StringComparison.CurrentCultureIgnoreCase))
			{ 
				// The value is parsed with the invariant culture, so "1.5" gives 1.5; when parsing
				// fails, TryParse writes 0 into m_Scale.
				float.TryParse(kv.Value, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out m_Scale);
			}
		}
	}

	public virtual void Show(Transform parent)
	{ }

	public virtual void SetVisiable()
	{}

	public void Recycle()
	{
		m_Scale = 1;
		OnRecycle();
	}
}
