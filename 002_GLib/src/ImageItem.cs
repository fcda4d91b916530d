/*
 * A title item that shows one image widget, identified by an "id" attribute. Show, SetVisable and
 * SetSlibingIndex act only when the widget is present, and OnRecycle returns the widget to the
 * pool and releases its sprite.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GLib;
using GLib.Render;

public class ImageItem : ItemBase
{
	private string m_ID;
	private SpriteWidget m_IconWidget;
	private ZAsyncRequest<GameObject> m_LoadRequest;
	private ZAsyncRequest<Sprite> m_LoadImgReq;

	public sealed override IEnumerator LoadItem(Transform parent, bool visibleWhenLoad)
	{
		yield break;
	}

	protected override bool InitData(KeyValuePair<string, string> data)
	{
		if ("id".Equals(data.Key, System.StringComparison.OrdinalIgnoreCase))
		{
			// The id becomes a resource path under UI/Title, and that path is also the cache key
			// released on recycle.
			m_ID = string.Format("UI/Title/{0}", data.Value);
		}
		else
		{
			return false;
		}
		return true;
	}

	public override void Show(Transform parent)
	{
		if (m_IconWidget != null)
		{
			m_IconWidget.transform.SetParent(parent, false);
			m_IconWidget.transform.localPosition = Vector3.zero;
		}
	}

	public override void SetVisable(bool visable)
	{
		if (m_IconWidget != null)
		{
			m_IconWidget.gameObject.SetActive(visable);
		}
	}

	public override void SetSlibingIndex(int index)
	{
		if (m_IconWidget != null)
		{
			m_IconWidget.transform.SetSiblingIndex(index);
		}
	}

	protected override void OnRecycle()
	{
		if (m_IconWidget != null)
		{
			// The widget returns to the pool under m_PrefabPath. After that, a pending sprite load
			// is cancelled, or if there is none, the cached sprite held under m_ID is released.
			MonoBehaviourEX<GSpawnPool>.Instance.RecycleGameObjectItemToCaches(m_PrefabPath, m_IconWidget.gameObject);

			m_IconWidget = null;

			if (m_LoadImgReq != null)
			{
				m_LoadImgReq.Cancel();
				m_LoadImgReq = null;
			}
			else
			{
				MonoBehaviourEX<ResourceCaches>.Instance.ReleaseCache(m_ID);
			}
		}
		else if (m_LoadRequest != null)
		{
			m_LoadRequest.Cancel();
			m_LoadRequest = null;
		}
	}
}
