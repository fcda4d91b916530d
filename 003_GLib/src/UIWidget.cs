/*
 * A window that shows a list of UICell items built from one prefab. Cells come from and return to
 * the GSpawnPool, keyed by the prefab's instance ID as a string, and are parented under
 * WidgetView. setData rebuilds the list from scratch, and updateData reuses existing cells and
 * only adds or recycles the difference. clear, which also runs on destroy, returns every cell to
 * the pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GLib;


public class UIWidget : UIWindow
{
    [SerializeField]
    protected GameObject WidgetView;

    [SerializeField]
    protected UICell listItemPrefab;

    [HideInInspector]
    public List<UICell> items;

    [HideInInspector]
    protected bool isInited = false;

    private void OnDestroy()
    {
        clear();
    }

    public virtual void setData<T>(T[] datas)
    {
        reset();
        // Unlike the List overload, there is no null check, so a null array throws.
        for (int i = 0; i < datas.Length; ++i)
        {
            addItem<T>(datas[i]);
        }
        isInited = true;
    }

    public virtual void setData<T>(List<T> datas)
    {
        reset();
        if (datas != null)
        {
            foreach (var data in datas)
            {
                addItem<T>(data);
            }
            isInited = true;
        }
    }
    public virtual void updateData<T>(List<T> datas)
    {
        if (datas != null)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                // Example: with 5 cells and 3 data items, the first 3 are refilled and
                // RemoveRange(3) recycles the last 2. With 7 items, the 5 cells are refilled, 2
                // are added, and RemoveRange(7) returns at once because the index is past the end.
                if (i >= items.Count)
                {
                    this.addItem<T>(datas[i]);
                }
                else
                {
                    items[i].setData<T>(datas[i]);
                }
            }
            RemoveRange(datas.Count);
        }
    }
    public void clear()
    {
        if (items != null)
        {
            foreach (var item in items)
            {
                // A cell is recycled only when the prefab is set, because the pool key comes from
                // it; the list is emptied either way.
                if (item != null&&listItemPrefab!=null)
                {
                    item.OnRemove();
                    MonoBehaviourEX<GSpawnPool>.Instance.RecycleItemToCaches(listItemPrefab.GetInstanceID().ToString(), item.gameObject);
                }
            }
            items.Clear();
        }
    }

    protected virtual void onItemCreate(UICell cell) { }

    protected virtual void reset()
    {
        clear();
    }

    public virtual void addItem<T>(T data)
    {
        UICell item = MonoBehaviourEX<GSpawnPool>.Instance
            .GetGameObjectItemToParent(listItemPrefab.GetInstanceID().ToString(), listItemPrefab.gameObject, WidgetView.transform)
            .GetComponent<UICell>();
        if (item != null)
        {
            // The cell is activated, filled and passed to onItemCreate before it joins items; if
            // the pooled object has no UICell, the data item is dropped.
            item.gameObject.SetActive(true);
            item.setData<T>(data);
            onItemCreate(item);

            items.Add(item);
        }
    }

    public virtual void RemoveItem(int nIndex)
    {
        if (nIndex < 0 || nIndex >= items.Count) return;

        items[nIndex].OnRemove();
        MonoBehaviourEX<GSpawnPool>.Instance.RecycleItemToCaches(listItemPrefab.GetInstanceID().ToString(), items[nIndex].gameObject);

        items.RemoveAt(nIndex);
    }

    public virtual void RemoveRange(int nIndex, int nCount = -1)
    {
        if (nIndex < 0 || nIndex >= items.Count) return;

        // A count of -1 means everything to the end; other counts are clipped to what remains, so
        // with 5 cells RemoveRange(3, 10) removes 2.
        if (nCount == -1)
        {
            nCount = items.Count - nIndex;
        }
        else
        {
            nCount = Mathf.Min(nCount, items.Count - nIndex);
        }

        if (nCount <= 0) return;

        for (int i = nIndex; i < nIndex + nCount; i++)
        {
            items[i].OnRemove();
            MonoBehaviourEX<GSpawnPool>.Instance.RecycleItemToCaches(listItemPrefab.GetInstanceID().ToString(), items[i].gameObject);
        }

        items.RemoveRange(nIndex, nCount);
    }
}
