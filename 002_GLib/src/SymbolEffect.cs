/*
 * Loads a title icon sprite by name and shows it on symbolImage. The load runs as a coroutine on
 * the attached host MonoBehaviour.
 */
using UnityEngine;
using System.Collections;
using GLib;
using GLib.Render;
using GLib.UI;

public class SymbolEffect : MonoBehaviour
{
	public UnityEngine.UI.Image symbolImage;

	static string m_SymbolIconDirFormat = "UI/Title/{0}";

	[System.NonSerialized]
	public MonoBehaviour attchedMono;
	IEnumerator m_LoadIconTask;

	string m_IconName;

	public void SetIcon(string iconName)
	{
		if(string.IsNullOrEmpty(iconName))
		{
			return;
		}

		// A load starts only when the name changed and a host is set, and it stops any earlier
		// load. The name is recorded in either case, so repeating the same name later starts
		// nothing.
		if(!iconName.Equals(m_IconName) && attchedMono != null)
		{
			if(m_LoadIconTask != null)
			{
				attchedMono.StopCoroutine(m_LoadIconTask);
			}

			m_LoadIconTask = SetIconAsync(iconName);
			attchedMono.StartCoroutine(m_LoadIconTask);
		}

		m_IconName = iconName;
	}

	public void SetVisable(bool visable)
	{
		gameObject.SetActive(visable);
	}

	public void Recycle()
	{
		m_LoadIconTask = null;
	}

	IEnumerator SetIconAsync(string iconName)
	{
		var iconRequest = MonoBehaviourEX<ResourceCaches>.Instance.GetResourceAsync<Sprite>(string.Format(m_SymbolIconDirFormat,iconName));
		if(!iconRequest.isDone)
		{
			yield return iconRequest;
		}

		symbolImage.sprite = iconRequest.asset;

		// The request is released once its sprite is assigned, and clearing the task reference
		// marks loading as done.
		iconRequest.Recycle();
		m_LoadIconTask = null;
	}
}
