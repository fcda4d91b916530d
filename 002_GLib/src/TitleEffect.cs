/*
 * Parses a markup string of <label>, <img> and <prefab> tags into rows split by <br>, then loads
 * the pooled items asynchronously under the manager's parent transform. Create starts CreateAsync
 * on a global coroutine holder, and each ItemLine row loads its items through a task executor.
 * Several rows are wrapped in a vertical container, and several items in a row in a horizontal
 * container. SetTitleEffectManager must be called before Create, since parsing, pool paths and
 * parenting all read the manager. Visibility requested during loading is applied when loading
 * ends. Recycle returns items, rows and containers to the pool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using GLib;
using GLib.UI;

public class TitleEffect
{
    /// <summary>
    /// The manager is shared with every row and item. It supplies the parent transform, the
    /// container prefab paths and the sibling index.
    /// </summary>
    private TitleEffectManager m_TitleEffectManager;

    public void SetTitleEffectManager(TitleEffectManager titleEffectMgr)
    {
        m_TitleEffectManager = titleEffectMgr;
    }

    public void Create(string dataStr, int idx)
    {
        // A second Create while a load is running is ignored, as is an empty string.
        if (m_IsLoading || string.IsNullOrEmpty(dataStr))
            return;

        m_IsLoading = true;
        m_IsLoaded = false;
        // The effect starts visible. A SetVisable call during loading only records the flag until
        // UpdateVisable runs at the end of CreateAsync.
        m_Visable = true;

        var cor = CreateAsync(dataStr, idx);

        // The holder is kept so Recycle can stop this coroutine and OnCreateTaskFinished can hand
        // the holder back.
        m_CoroutineHolder = MonoBehaviourEX<CoroutineHolderManager>.Instance.GetGlobalCoroutineHolder("TitleEffect");
        m_CoroutineHolder.StartCoroutine(cor);
    }

    public void SetVisable(bool visable)
    {
        if(m_Visable != visable)
        {
            m_Visable = visable;
            // Before loading finishes there are no objects to toggle, so only the flag changes.
            if(m_IsLoaded)
            {
                UpdateVisable(m_Visable);
            }            
        }
    }

    public bool IsLoaded()
    {
        return m_IsLoaded;
    }

    public void Recycle()
    {
        // Stopping a running load stops every coroutine on the holder. That includes the row and
        // item loaders, since their executors run on the same holder.
        if(m_IsLoading)
        {
            if(m_CoroutineHolder!=null)
            {
                m_CoroutineHolder.StopAllCoroutines();
                MonoBehaviourEX<CoroutineHolderManager>.Instance.RecycleCoroutineHolder(m_CoroutineHolder);
            }

            m_IsLoading = false;
        }

        // Each row recycles its own items and container first. Then the row object goes back to
        // the pool by its runtime type.
        for (int i = 0; i < m_EffectLines.Count; i++)
        {
            m_EffectLines[i].Recycle();
            MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches(
                m_EffectLines[i].GetType(),m_EffectLines[i]);
            m_EffectLines[i] = null;
        }

        m_EffectLines.Clear();

        // Either the loaded vertical container returns to the pool, or a still pending request for
        // it is cancelled. With a single row, neither exists.
        if (m_Container != null)
        {
            MonoBehaviourEX<GSpawnPool>.Instance.RecycleGameObjectItemToCaches(
                m_TitleEffectManager.verticalGroupContainerPrefab.path, m_Container, true, true);

            m_Container = null;
        }
        else if (m_VerticalContainerRequest != null)
        {
            m_VerticalContainerRequest.Cancel();
            m_VerticalContainerRequest = null;
        }
    }

    /// <summary>
    /// The string is split into segments that each run from one '&lt;' to just before the next. For
    /// example, "&lt;label text='A'&gt;&lt;br&gt;&lt;img src='x'&gt;" gives a label in row 0, a
    /// &lt;br&gt; that opens row 1, and an image in row 1. Text before the first '&lt;' is skipped.
    /// </summary>
    private IEnumerator CreateAsync(string dataStr, int idx)
    {
        int s = 0, e = 0;

        s = dataStr.IndexOf('<', 0);

        //没找到带有<的节点控制符，认为是错误的数据
        if (s < 0)
        {
            OnCreateTaskFinished();
            yield break;
        }

        m_EffectLines.Clear();
        // The first row is created before the loop, so m_EffectLines holds at least one row once
        // parsing starts.
        ItemLine tmpItemLine = AddNewEffectLine();

        while (s < dataStr.Length)
        {
            e = dataStr.IndexOf('<', s + 1);
            e = e < 0 ? dataStr.Length : e;

            string tmpStr = dataStr.Substring(s, e - s);

            //一个<br控制符 视为新起一行
            if (tmpStr.StartsWith("<br", true, null))
            {
                tmpItemLine = AddNewEffectLine();

                s = e;
                continue;
            }

            ItemBase tmpItem = null;
            if (tmpStr.StartsWith("<label", true, null))
            {
                tmpItem = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<TextItem>();
            }
            else if (tmpStr.StartsWith("<img", true, null))
            {
                tmpItem = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<ImageItem>();
            }
            else if(tmpStr.StartsWith("<prefab",true,null))
            {
                tmpItem = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<PrefabItem>();
            }
            else
            {
                //其他控制符 暂时不做解析
                s = e;
                continue;
            }

            // The same dictionary instance is cleared before each segment and passed to every
            // item's InitData.
            m_CurEffectAttributes.Clear();
            ParseAttributes(tmpStr);
            tmpItem.InitData(m_TitleEffectManager, m_CurEffectAttributes);

            tmpItemLine.AddItem(tmpItem);

            s = e;
        }

        Transform parent = m_TitleEffectManager.m_ParentTran;
        // Several rows are stacked in a vertical container under the manager's parent. A single
        // row loads straight into that parent.
        if (m_EffectLines.Count > 1)
        {
            m_VerticalContainerRequest = MonoBehaviourEX<GSpawnPool>.Instance.GetItemAsyncToParent(m_TitleEffectManager.verticalGroupContainerPrefab.path, m_TitleEffectManager.m_ParentTran);
            // The coroutine waits only when the pooled request did not complete at once.
            if (!m_VerticalContainerRequest.isDone)
            {
                yield return m_VerticalContainerRequest;
            }

            m_Container = m_VerticalContainerRequest.asset;
            m_VerticalContainerRequest.Recycle();
            m_VerticalContainerRequest = null;

            // On failure, loading ends without m_IsLoaded being set, so IsLoaded stays false and
            // SetVisable only records flags.
            if (m_Container == null)
            {
                TRACE.ErrorLn("Can't get the verticalContainer prefab of titleEffect.", null);
                OnCreateTaskFinished();
                yield break;
            }

            m_Container.transform.localPosition = Vector3.zero;
            parent = m_Container.transform;
        }

        // All row loaders go to one pooled executor running on the same holder, and this coroutine
        // polls it each frame until it reports done.
        TaskExecutor executor = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<TaskExecutor>();
        executor.SetAttachMono(m_CoroutineHolder);
        for (int i = 0; i < m_EffectLines.Count; i++)
        {
            executor.AddTask(m_EffectLines[i].LoadItems(m_CoroutineHolder, parent, i == 0 && m_Container == null));
        }
        executor.Execute();
        while (!executor.isDone)
        {
            yield return null;
        }

        executor.Recycle();

        // Sorting is applied to the outermost object: the vertical container, or the single row's
        // own root.
        SetSortIndex(m_TitleEffectManager.GetSlibingIndex(idx));
        // The flag is set before visibility is applied, so SetVisable calls from here on act on
        // the loaded objects directly.
        m_IsLoaded = true;

        OnCreateTaskFinished();

        // This asks Unity's layout system to recompute the parent's layout now that new children
        // exist.
        LayoutRebuilder.MarkLayoutForRebuild(m_TitleEffectManager.m_ParentTran as RectTransform);

        UpdateVisable(m_Visable);
    }

    /// <summary>
    /// Runs on every exit of CreateAsync, success or early failure. It clears the loading flag and
    /// returns the holder to its manager.
    /// </summary>
    private void OnCreateTaskFinished()
    {
        m_IsLoading = false;
        MonoBehaviourEX<CoroutineHolderManager>.Instance.RecycleCoroutineHolder(m_CoroutineHolder);
        m_CoroutineHolder = null;
    }

    private List<ItemLine> m_EffectLines = new List<ItemLine>();

    private bool m_IsLoading = false;
    private bool m_IsLoaded = false;

    private GameObject m_Container;
    /// <summary>
    /// The pending vertical container request is kept so Recycle can cancel it if loading stops
    /// midway.
    /// </summary>
    ZAsyncRequest<GameObject> m_VerticalContainerRequest;

    private bool m_Visable;

    private GameObject m_RootNode;

    private CoroutineHolder m_CoroutineHolder;

    /// <summary>
    /// Only the outermost object is toggled. Without a vertical container there is one row, which
    /// decides for itself what to toggle.
    /// </summary>
    private void UpdateVisable(bool visable)
    {
        if(m_Container!=null)
        {
            m_Container.gameObject.SetActive(visable);
        }
        else if(m_EffectLines.Count>0)
        {
            m_EffectLines[0].SetVisable(visable);
        }
    }

    private ItemLine AddNewEffectLine()
    {
        ItemLine tmpItemLine = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<ItemLine>();
        tmpItemLine.SetTitleEffectManager(m_TitleEffectManager);
        m_EffectLines.Add(tmpItemLine);

        return tmpItemLine;
    }

    private void SetSortIndex(int index)
    {
        if(m_Container!=null)
        {
            m_Container.transform.SetSiblingIndex(index);
        }else if(m_EffectLines.Count>0)
        {
            m_EffectLines[0].SetSlibingIndex(index);
        }
    }

    private Dictionary<string, string> m_CurEffectAttributes = new Dictionary<string, string>();
    /// <summary>
    /// Reads attributes written as key='value' after the first space. For "&lt;label text='Hi'
    /// color='red'&gt;", each key before '=' is trimmed and the text between the next pair of
    /// single quotes is its value, giving text=Hi and color=red. After the last value no '='
    /// remains and parsing stops. A repeated key makes Dictionary.Add throw.
    /// </summary>
    private void ParseAttributes(string DataStr)
    {
        m_CurEffectAttributes.Clear();

        if (string.IsNullOrEmpty(DataStr))
        {
            return;
        }

        int b = DataStr.IndexOf(' ');
        // A tag with no space, such as "<br>", has no attributes.
        if (b < 0)
        {
            return;
        }

        while (b < DataStr.Length)
        {
            int e = DataStr.IndexOf('=', b);

            if (e < 0)
            {
                return;
            }

            string key = DataStr.Substring(b, e - b).Trim();
            b = e;

            b = DataStr.IndexOf('\'', b) + 1;
            e = DataStr.IndexOf('\'', b);

            if (b < 0 || e < 0)
            {
                return;
            }

            string value = DataStr.Substring(b, e - b);

            m_CurEffectAttributes.Add(key, value);

            // Parsing resumes after the closing quote, so the next key search starts past the
            // value just read.
            b = e + 1;
        }
    }

    /// <summary>
    /// Holds one row of items between &lt;br&gt; tags. A row with several items is wrapped in a
    /// horizontal container, while a row with one item puts it directly under the given parent.
    /// </summary>
    private class ItemLine
    {
        private TitleEffectManager m_TitleEffectMgr;

        private GameObject m_Container;
        private ZAsyncRequest<GameObject> m_HorizontalContainerRequest;

        public void SetTitleEffectManager(TitleEffectManager titleEffectMgr)
        {
            m_TitleEffectMgr = titleEffectMgr;
        }

        public void AddItem(ItemBase item)
        {
            m_EffectItems.Add(item);
        }

        public IEnumerator LoadItems(CoroutineHolder coroutineHolder,Transform parent,bool directChild)
        {
            if (m_EffectItems.Count > 0)
            {
                if (m_EffectItems.Count > 1)
                {
                    m_HorizontalContainerRequest = MonoBehaviourEX<GSpawnPool>.Instance.GetItemAsyncToParent(m_TitleEffectMgr.horizontalGroupContainerPrefab.path, parent);
                    if(!m_HorizontalContainerRequest.isDone)
                    {
                        yield return m_HorizontalContainerRequest;
                    }
                    
                    m_Container = m_HorizontalContainerRequest.asset;
                    m_HorizontalContainerRequest.Recycle();
                    m_HorizontalContainerRequest = null;

                    if (m_Container == null)
                    {
                        TRACE.ErrorLn("Can't get the horizontalContainer prefab of titleEffect.", null);
                        yield break;
                    }

                    parent = m_Container.transform;
                    parent.localPosition = Vector3.zero;
                }

                // Items load together through a pooled executor on the caller's holder. Show is
                // called on each item only after all of them are done.
                TaskExecutor executor = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<TaskExecutor>();
                executor.SetAttachMono(coroutineHolder);               
                for (int i = 0; i <m_EffectItems.Count; i++)
                {
                    executor.AddTask(m_EffectItems[i].LoadItem(parent, false));
                }
                executor.Execute();
                while (!executor.isDone)
                {
                    yield return null;
                }
                executor.Recycle();

                for (int i = 0; i < m_EffectItems.Count; i++)
                {
                    m_EffectItems[i].Show(parent);
                }
            }
        }

        /// <summary>
        /// Like the outer SetSortIndex, this acts on the container when there is one, otherwise on
        /// the only item.
        /// </summary>
        public void SetSlibingIndex(int index)
        {
            if(m_Container!=null)
            {
                m_Container.transform.SetSiblingIndex(index);
            }
            else if(m_EffectItems.Count>0)
            {
                m_EffectItems[0].SetSlibingIndex(index);
            }
        }

        /// <summary>
        /// Without a container, the row holds at most one item, so toggling the first item covers
        /// the row.
        /// </summary>
        public void SetVisable(bool visable)
        {
            if(m_Container!=null)
            {
                m_Container.gameObject.SetActive(visable);
            }
            else if (m_EffectItems.Count > 0)
            {
                m_EffectItems[0].SetVisable(visable);
            }            
        }

        /// <summary>
        /// Returns each item to the pool by its runtime type, then returns the container or cancels
        /// its pending request.
        /// </summary>
        public void Recycle()
        {
            for (int i = 0; i < m_EffectItems.Count; i++)
            {
                m_EffectItems[i].Recycle();
                MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches(
                    m_EffectItems[i].GetType(), m_EffectItems[i]);
            }

            m_EffectItems.Clear();

            if (m_Container != null)
            {
                MonoBehaviourEX<GSpawnPool>.Instance.RecycleGameObjectItemToCaches(
                    m_TitleEffectMgr.horizontalGroupContainerPrefab.path, m_Container, true, true);

                m_Container = null;
            }else if(m_HorizontalContainerRequest != null)
            {
                m_HorizontalContainerRequest.Cancel();
                m_HorizontalContainerRequest = null;
            }
        }

        private List<ItemBase> m_EffectItems = new List<ItemBase>();
    }
}
