/*
 * A scene title view for a creature: a pooled prefab placed under the display-info manager's
 * container. A UIBillBoard keeps the view on the creature, bound to the attached transform with
 * yOffset. The attached transform can arrive before or after the view loads, so OnViewCreated and
 * OnAttachedViewChanged both bind it.
 */
using UnityEngine;
using GLib;
using GLib.Render;

public class SceneCreatureDisplayInfo : CreatureDisplayInfo
{
	const string ViewPrefabPath = "Prefab/UI/DisplayInfo/SceneCreatureTitleCell";

	Transform m_ParentTransform;
	UIBillBoard m_UIBillBoard;
	static bool PrefabInited;

	protected override void Awake()
	{
		base.Awake();
		// Pool setup for the shared prefab runs once per process, for the first instance that
		// awakens.
		if (!PrefabInited)
		{
			PrefabInited = true;
			MonoBehaviourEX<GSpawnPool>.Instance.SetItemRecyleMode(ViewPrefabPath, false);
			MonoBehaviourEX<GSpawnPool>.Instance.SetGameObjectItemMaxAmount(ViewPrefabPath, 30, false);
		}
	}

	/// <summary>
	/// 根据ZOrder排序(值越小)
	/// </summary>
	public static int SortByViewZ(SceneCreatureDisplayInfo a, SceneCreatureDisplayInfo b)
	{
		// Entries without a view sort first. For the rest, camera-space depth is compared in
		// reverse: with a at z 10 and b at z 5, 5.CompareTo(10) is -1, so a comes first. Farther
		// views come first, so sibling indexes taken from this order draw nearer views on top.
		if (a.m_View == null)
		{
			if (b.m_View == null) { return 0; }
			else { return -1; }
		}
		else
		{
			if (b.m_View == null) { return 1; }
			else
			{
				var cameraTransform = MonoBehaviourEX<CameraMgr>.Instance.GetMainCamera().transform;
				return cameraTransform.InverseTransformPoint(b.m_View.transform.position).z.CompareTo(cameraTransform.InverseTransformPoint(a.m_View.transform.position).z);
			}
		}
	}

	public void UpdateSiblingIndex(int index)
	{
		if (m_View != null)
		{
			m_View.transform.SetSiblingIndex(index);
		}
	}

	protected override void OnViewCreated()
	{
		m_UIBillBoard = m_View.GetComponent<UIBillBoard>();
		// Binding requires both the billboard and an attached transform.
		if (m_UIBillBoard != null && m_ParentTransform != null)
		{
			m_UIBillBoard.bindTarget = m_ParentTransform;
			m_UIBillBoard.offset = yOffset;
		}
	}

	protected override void OnRecycled()
	{
		m_UIBillBoard = null;
		m_ParentTransform = null;
	}

	protected override void OnPositionNeedUpdated()
	{
		if (m_UIBillBoard != null)
		{
			m_UIBillBoard.offset = yOffset;
		}
	}

	protected override void OnAttachedViewChanged(Transform attachedView)
	{
		// The transform is stored so that a view created later binds it in OnViewCreated; a view
		// that is already loaded is rebound now.
		m_ParentTransform = attachedView;
		if (m_ViewLoaded)
		{
			if (m_UIBillBoard != null)
			{
				m_UIBillBoard.bindTarget = attachedView;
				m_UIBillBoard.offset = yOffset;
			}
		}
	}

	protected override string GetViewPrefabPath()
	{
		return ViewPrefabPath;
	}

	protected override Transform GetViewParent()
	{
		return MonoBehaviourEX<DisplayInfoManager>.Instance.sceneDisplayInfoContainer;
	}
}
