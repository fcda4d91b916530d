/*
 * A title item that spawns a pooled prefab chosen by its "src" attribute. LoadItem fetches the
 * instance asynchronously under the given parent and applies m_Scale. OnRecycle either returns the
 * instance to the pool or cancels a load that is still in flight.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GLib;
using GLib.Render;

public class PrefabItem : ItemBase
{
	private const string ATTRIBUTE_SRC = "src";
	private string m_Src;
	private GameObject m_GameObject;
	private ZAsyncRequest<GameObject> m_LoadRequest;

	public sealed override IEnumerator LoadItem(Transform parent, bool visibleWhenLoad)
	{
		m_PrefabPath = string.Format("Prefab/Title/{0}", m_Src);
		// Pool settings for this path are applied on every load: at most 5 cached instances, with
		// recycle mode off.
		MonoBehaviourEX<GSpawnPool>.Instance.SetItemMaxAmount(m_PrefabPath, 5);
		MonoBehaviourEX<GSpawnPool>.Instance.SetItemRecyleMode(m_PrefabPath, false);
		m_LoadRequest = MonoBehaviourEX<GSpawnPool>.Instance.GetItemAsyncToParent(m_PrefabPath, parent);
		if (!m_LoadRequest.isDone)
		{
			yield return m_LoadRequest;
		}
		if (m_LoadRequest.asset != null)
		{
			m_GameObject = m_LoadRequest.asset;
			// Scale is applied only when it differs from 1 by more than 0.001, and a PrefabWidget
			// is added if the instance lacks one.
			if (System.Math.Abs(m_Scale-1) > 0.001f)
			{
				var pw = m_GameObject.GetComponent<PrefabWidget>();
				if (pw == null)
				{
					pw = m_GameObject.AddComponent<PrefabWidget>();
					
				}
				pw.SetScale(m_Scale);
			}
		}
		// The request is released whether or not an asset arrived, so m_LoadRequest is non-null
		// only while the coroutine waits.
		m_LoadRequest.Recycle();
		m_LoadRequest = null;
	}

	protected override bool InitData(KeyValuePair<string, string> data)
	{
		if (ATTRIBUTE_SRC.Equals(data.Key, System.StringComparison.OrdinalIgnoreCase))
		{
			m_Src = data.Value;
		}
		else
		{ 
			return false;
		}
		return true;
	}

	public override void Show(Transform parent)
	{
		if (m_GameObject != null)
		{
			m_GameObject.transform.SetParent(parent, false);
			m_GameObject.transform.localPosition = Vector3.zero;
		}
	}

	public override void SetVisable(bool visable)
	{
		if (m_GameObject != null)
		{
			m_GameObject.SetActive(visable);
		}
	}

	public override void SetSlibingIndex(int index)
	{
		if (m_GameObject != null)
		{
			m_GameObject.transform.SetSiblingIndex(index);
		}
	}

	protected override void OnRecycle()
	{
		if (m_GameObject != null)
		{
			MonoBehaviourEX<GSpawnPool>.Instance.RecycleGameObjectItemToCaches(m_PrefabPath, m_GameObject);

			m_GameObject = null;
		}
		else if(m_LoadRequest != null)
		{
			m_LoadRequest.Cancel();
			m_LoadRequest = null;
		}
	}
}
