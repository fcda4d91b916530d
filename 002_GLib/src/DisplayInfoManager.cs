/*
 * Tracks creature display infos by entity ID and sends each into one of two modes. UI-mode infos
 * are laid out in a screen container: once their view exists they join a CRTree sized to the
 * container, and each frame the tree separates them and they are moved to their resulting
 * rectangles. Scene-mode infos, when keepSceneDisplayZOrder is on, are sorted by view depth about
 * twice a second to set their sibling order. Start must run before UI infos are added or removed,
 * because it builds the tree.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GLib.Render;
using System;
using GLib;
using GLib.UI;

public class DisplayInfoManager : MonoBehaviourEX<DisplayInfoManager>
{
    /// <summary>
    /// Keyed by entity ID; Add throws on a duplicate ID, so an entity's info must be removed before
    /// it is created or initialised again.
    /// </summary>
    Dictionary<uint, CreatureDisplayInfo> m_DisplayInfos = new Dictionary<uint, CreatureDisplayInfo>();

    public Transform sceneDisplayInfoContainer = null;
    public bool keepSceneDisplayZOrder = false;

    float m_UpdateSceneDisplayTimeCount = 0;

    public RectTransform uiDisplayInfoContainer = null;

    /// <summary>
    /// Checked in order by SeparateByCRTree: rebuild every frame; otherwise rebuild when the tree
    /// reports overlap; otherwise, if that is off, call AutoLayout each frame when enabled.
    /// </summary>
    public bool rebuildTreeEveryFrame = false;
    public bool rebuildTreeWhenAddItem = false;
    public bool rebuildTreeWhenOverlay = true;
    public bool AutoLayoutTreeWhenOverLay = false;

    CRTree<UICreatureDisplayInfo> m_UIDisplayInfosTree;

    List<UICreatureDisplayInfo> m_UIDisplayInfos = new List<UICreatureDisplayInfo>();
    /// <summary>
    /// Holds only scene infos added while keepSceneDisplayZOrder was true.
    /// </summary>
    List<SceneCreatureDisplayInfo> m_SceneDisplayInfos = new List<SceneCreatureDisplayInfo>();

    /// <summary>
    /// Container size in whole pixels, read once in Start; it sizes the tree root and each target
    /// rect.
    /// </summary>
    static int m_ContainerWidth;
    static int m_ContainerHeight;

    const float UPDATE_SCENE_DISPLAY_Z_ORDER_INTERVAL = 0.5f;

    public override void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// Reuses a display component already on the entity's GameObject or adds one. On a fresh or
    /// recycled component inited is false, so SetAttachedEntityView does not yet apply flags,
    /// attachment or position.
    /// </summary>
    public CreatureDisplayInfo CreateDisplayInfo(GLib.Render.EntityView ev, bool uiDisplayMode = false)
    {
        if (ev == null || ev.gameObject == null)
        {
            TRACE.ErrorLn("Create Display Info Failed: The entityview is null or the gameObject of entityview is null.");
            return null;
        }

        CreatureDisplayInfo newInfo;

        if (uiDisplayMode)
        {
            UICreatureDisplayInfo uiDisplayInfo = ev.gameObject.GetComponent<UICreatureDisplayInfo>();
            if (uiDisplayInfo == null)
            {
                uiDisplayInfo = ev.gameObject.AddComponent<UICreatureDisplayInfo>();
            }

            uiDisplayInfo.id = ev.ID;
            uiDisplayInfo.SetAttachedEntityView(ev);
            // UI infos enter the layout tree only through this callback, once their view exists
            // and a target rect can be computed.
            uiDisplayInfo.onViewCreated = OnUIDisplayInfoViewCreated;

            m_UIDisplayInfos.Add(uiDisplayInfo);

            newInfo = uiDisplayInfo;
        }
        else
        {
            SceneCreatureDisplayInfo sceneDisplayInfo = ev.gameObject.GetComponent<SceneCreatureDisplayInfo>();
            if (sceneDisplayInfo == null)
            {
                sceneDisplayInfo = ev.gameObject.AddComponent<SceneCreatureDisplayInfo>();
            }
            sceneDisplayInfo.SetAttachedEntityView(ev);
            if (keepSceneDisplayZOrder)
            {
                m_SceneDisplayInfos.Add(sceneDisplayInfo);
            }

            newInfo = sceneDisplayInfo;
        }

        // 放在字典中是为了方便寻找。
        m_DisplayInfos.Add(ev.ID, newInfo);
        return newInfo;
    }

    /// <summary>
    /// The info must be a UICreatureDisplayInfo or SceneCreatureDisplayInfo, since any other type
    /// casts to null. inited is set first so that SetAttachedEntityView applies the entity's flags,
    /// attach target and position at once.
    /// </summary>
    public void InitDisplayInfo(GLib.Render.EntityView ev,CreatureDisplayInfo displayInfo)
    {
        if (ev == null || ev.gameObject == null)
        {
            TRACE.ErrorLn("Init Display Info Failed: The entityview is null or the gameObject of entityview is null.");
            return ;
        }
        displayInfo.inited = true;
        if (displayInfo is UICreatureDisplayInfo)
        {
            UICreatureDisplayInfo uiDisplayInfo = displayInfo as UICreatureDisplayInfo;
            uiDisplayInfo.id = ev.ID;
            uiDisplayInfo.SetAttachedEntityView(ev);
            uiDisplayInfo.onViewCreated = OnUIDisplayInfoViewCreated;
            
            m_UIDisplayInfos.Add(uiDisplayInfo);
            displayInfo = uiDisplayInfo;
        }
        else
        {
            SceneCreatureDisplayInfo sceneDisplayInfo = displayInfo as SceneCreatureDisplayInfo;
            sceneDisplayInfo.SetAttachedEntityView(ev);
            if (keepSceneDisplayZOrder)
            {
                m_SceneDisplayInfos.Add(sceneDisplayInfo);
            }
            displayInfo = sceneDisplayInfo;
        }
        // 放在字典中是为了方便寻找。
        m_DisplayInfos.Add(ev.ID, displayInfo);
    }

    public CreatureDisplayInfo GetDisplayInfo(uint eid)
    {
        CreatureDisplayInfo info = null;
        m_DisplayInfos.TryGetValue(eid, out info);
        return info;
    }

    /// <summary>
    /// Unknown IDs are ignored. The info leaves the dictionary, tree and lists before Recycle, so
    /// no later update touches it.
    /// </summary>
    public void RemoveDisplayInfo(uint eid)
    {
        CreatureDisplayInfo info = null;
        if (m_DisplayInfos.TryGetValue(eid, out info))
        {
            m_DisplayInfos.Remove(eid);
            if (info is UICreatureDisplayInfo)
            {
                UICreatureDisplayInfo uiDisplayInfo = info as UICreatureDisplayInfo;
                m_UIDisplayInfosTree.Remove(uiDisplayInfo, uiDisplayInfo.targetRect);
                m_UIDisplayInfos.Remove(uiDisplayInfo);
            }
            else
            {
                if (keepSceneDisplayZOrder)
                {
                    SceneCreatureDisplayInfo sceneDisplayInfo = info as SceneCreatureDisplayInfo;
                    m_SceneDisplayInfos.Remove(sceneDisplayInfo);
                }
            }
            info.Recycle();
        }
    }

    protected void Start()
    {
        // The container is found by a fixed path under this object's parent.
        uiDisplayInfoContainer = gameObject.transform.parent.Find("_Manager(Clone)/UGUISystem/UIDisplayInfoContianer") as RectTransform;
        m_ContainerWidth = (int)uiDisplayInfoContainer.rect.width;
        m_ContainerHeight = (int)uiDisplayInfoContainer.rect.height;

        m_UIDisplayInfosTree = new CRTree<UICreatureDisplayInfo>(new Rect(0, 0, m_ContainerWidth, m_ContainerHeight));
    }

    protected void OnDestroy()
    {

    }

    protected void Update()
    {

        if (keepSceneDisplayZOrder)
        {
            if (m_SceneDisplayInfos.Count != 0)
                UpdateSceneItems();
        }

        if (m_UIDisplayInfos.Count != 0)
            UpdateUIItems();
    }
        
    /// <summary>
    /// Separation runs first, so each shown item is placed at the centre of its adjusted rect;
    /// hidden items are not moved.
    /// </summary>
    public void UpdateUIItems()
    {
        SeparateByCRTree();

        for(int i = 0 ; i < m_UIDisplayInfos.Count ; i++)
        {
            if (!m_UIDisplayInfos[i].IsShowed())
                continue;
            m_UIDisplayInfos[i].SetUIPosition(m_UIDisplayInfos[i].targetRect.center);
        }
    }

    /// <summary>
    /// The counter is checked before this frame's time is added. At a steady 0.2 s per frame the
    /// checks see 0, 0.2, 0.4 and then 0.6, so sorting happens on the fourth frame, and each info
    /// gets its sorted list position as its sibling index.
    /// </summary>
    public void UpdateSceneItems()
    {

        if (m_UpdateSceneDisplayTimeCount > UPDATE_SCENE_DISPLAY_Z_ORDER_INTERVAL)
        {
            m_UpdateSceneDisplayTimeCount = 0;
            m_SceneDisplayInfos.Sort(SceneCreatureDisplayInfo.SortByViewZ);
            for (int i = 0; i < m_SceneDisplayInfos.Count; i++)
            {
                m_SceneDisplayInfos[i].UpdateSiblingIndex(i);
            }
        }

        m_UpdateSceneDisplayTimeCount += Time.deltaTime;
    }

    private void OnUIDisplayInfoViewCreated(UICreatureDisplayInfo uiDisplayInfo)
    {
        uiDisplayInfo.ComputeTargetRect(m_ContainerWidth, m_ContainerHeight);
        m_UIDisplayInfosTree.Insert(uiDisplayInfo, uiDisplayInfo.targetRect, uiDisplayInfo.bindTarget.position);
    }

    /// <summary>
    /// Recomputes every target rect from the container size before reinserting, which discards the
    /// previous separation.
    /// </summary>
    void RebuildTree()
    {
        m_UIDisplayInfosTree.Clear();
        for (int i = 0; i < m_UIDisplayInfos.Count; i++)
        {
            m_UIDisplayInfos[i].ComputeTargetRect(m_ContainerWidth, m_ContainerHeight);
            m_UIDisplayInfosTree.Insert(m_UIDisplayInfos[i], m_UIDisplayInfos[i].targetRect, m_UIDisplayInfos[i].bindTarget.position);
        }
    }

    /// <summary>
    /// After the optional rebuild or auto-layout, node positions are updated and each node's rect
    /// in root space is copied back as its info's target rect for UpdateUIItems.
    /// </summary>
    void SeparateByCRTree()
    {
        bool rebuildTree = false;
        if (rebuildTreeEveryFrame)
        {
            rebuildTree = true;
        }
        else
        {
            if (rebuildTreeWhenOverlay)
            {
                if (m_UIDisplayInfosTree.IsOverlayed())
                {
                    rebuildTree = true;
                }
            }
            else if (AutoLayoutTreeWhenOverLay)
            {
                m_UIDisplayInfosTree.AutoLayout();
            }
        }

        if (rebuildTree)
        {
            RebuildTree();
        }

        m_UIDisplayInfosTree.UpdateNodesPosition();

        foreach (CRTreeNode<UICreatureDisplayInfo> node in m_UIDisplayInfosTree)
        {
            node.data.targetRect = node.GetRectInRoot();
        }
    }
    private void OnMainCameraChanged(Camera camera)
    {
        Canvas can = sceneDisplayInfoContainer.GetComponent<Canvas>();

        if (can != null)
        {
            can.worldCamera = camera;
        }
    }
}
