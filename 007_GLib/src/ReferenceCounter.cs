/*
 * Counts references per key and moves keys whose count reaches zero into an idle list, ordered by
 * when they were released, so they can be evicted oldest first. RetainReference and
 * ReleaseReference move keys between active and idle. ReleaseReference, RetainReference for new
 * keys, and Update each trigger culling, which removes at most one idle key per call and reports
 * it through onItemRemove. Per-key data and list nodes are recycled through static pools. A
 * removal mode can make a key leave as soon as it is unused, or keep it out of idle-based culling.
 */
using System.Collections;
using System.Collections.Generic;
using GLib;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 引用记数对象
/// </summary>
public class ReferenceCounter<T>
{
    /// <summary>
    /// Per-key bookkeeping borrowed from the shared pool. Reset clears the count and mode but not
    /// lastRefTime, which only Release refreshes.
    /// </summary>
    public class ReferenceData
    {
        /// <summary>
        /// 记录类型
        /// </summary>
        public RecordRemoveMode removeMode = RecordRemoveMode.Default;

        /// <summary>
        /// 引用计数
        /// </summary>
        public int refCount { get; private set; }

        /// <summary>
        /// 上次引用时间
        /// </summary>
        public float lastRefTime { get; private set; }

        /// <summary>
        /// 增加引用次数
        /// </summary>
        public void Retain()
        {
            ++refCount;
        }

        /// <summary>
        /// 减少引用计数
        /// </summary>
        public void Release()
        {
            --refCount;
            // Stamped on every release, so it records when the count last dropped.
            // CullReferenceRecord compares it with idleTimeBeforeCull.
            lastRefTime = Time.time;
        }


        /// <summary>
        /// 重置数据
        /// </summary>
        public void Reset()
        {
            refCount = 0;
            removeMode = RecordRemoveMode.Default;
        }
    }

    /// <summary>
    /// 记录移除方式
    /// </summary>
    public enum RecordRemoveMode
    {
        /// <summary>
        /// 默认
        /// 精简后会从记录中移除
        /// </summary>
        Default,

        /// <summary>
        /// 无使用时移除
        /// 会在Release时检查引用计数，是0则移除
        /// </summary>
        RemoveWhenNoUsed,

        /// <summary>
        /// 永不移除
        /// 精简也不会移除该记录
        /// </summary>
        NeverRemove
    }

    /// <summary>
    /// 子条目被移除时的回调
    /// </summary>
    /// <param name="key"></param>
    public delegate void OnItemRemovedDelegate(T key);


    /// <summary>
    /// Static, so every ReferenceCounter with the same T shares these two pools.
    /// </summary>
    private static GLib.ObjectPool<ReferenceData> m_ReferenceDataPool = new ObjectPool<ReferenceData>(rd => rd.Reset(), null);
    private static Stack<LinkedListNode<T>> m_LinkedListNodePool = new Stack<LinkedListNode<T>>();
    /// <summary>
    /// Holds every tracked key, active or idle. Its Count is the item total when
    /// includeActivedNumWhenCull is set.
    /// </summary>
    private Dictionary<T, ReferenceData> referenceRecord = new Dictionary<T, ReferenceData>();

    //闲置的条目
    private LinkedList<T> m_IdleItems = new LinkedList<T>();
    /// <summary>
    /// The idle list keeps zero-count keys in release order, oldest at First. This map finds a
    /// key's node so it can be unlinked without a list search.
    /// </summary>
    private Dictionary<T, LinkedListNode<T>> m_IdleItemLookMap = new Dictionary<T, LinkedListNode<T>>();

    /// <summary>
    /// 移除子条目被移除时的回调
    /// </summary>
    public OnItemRemovedDelegate onItemRemove;

    /// <summary>
    /// 当活动物品和闲置物品总和大于MaxNumBeforeCull=20时，进行深度精简
    /// </summary>
    public int maxNumBeforeCull = 20;

    /// <summary>
    /// 是否自动精简记录
    /// 精简的时机是Release(自动检测是否要精简)和 手动Tick 
    /// </summary>
    public bool autoCullRecord = true;


    /// <summary>
    /// 闲置状态持续多长时间，会被弹出
    /// </summary>
    public float idleTimeBeforeCull = 10f;


    /// <summary>
    /// 精简时参与统计的物品数量包含活动和闲置的物品
    /// </summary>
    public bool includeActivedNumWhenCull = true;

    /// <summary>
    /// 包含活动物品在内，达到MaxNumBeforeDeepCull=100，无视闲置时间，会弹出最久未使用的物品
    /// </summary>
    public int maxNumBeforeDeepCull = 100;

    /// <summary>
    /// 最大物品个数，无论是否包含活动物品，达到这个数目，会无视闲置时间弹最久未使用的物品
    /// </summary>
    public int maxNum = 200;


    /// <summary>
    /// 添加引用次数
    /// 默认情况下，第一次添加引用次数会将该key添加到记录中
    /// 清理引用记录时，默认情况下会移除所有引用次数为0的记录
    /// 如果不是吻合常规清理的情况，可使用ConfigReferenceRecord来根据这个key具体情况而配置该特征
    /// </summary>
    /// <param name="key"></param>
    public void RetainReference(T key)
    {
        ReferenceData rd;
        if (!referenceRecord.TryGetValue(key, out rd))
        {
            // A new key gets a pooled record already at count 1 and is never idle here. Only when
            // active items are counted can adding it push the total past maxNum, hence the check.
            rd = m_ReferenceDataPool.Get();
            rd.Retain();
            referenceRecord.Add(key, rd);
            //判断是否是清理触发，是就检查下数量，是否引用次数为0导致移除
            if (includeActivedNumWhenCull && autoCullRecord)
            {
                CheckMaxNumLimit();
            }
        }
        else
        {
            // Count 0 means the key may sit in the idle list. It must be unlinked before counting
            // up, or culling could evict a key that is in use again.
            if (rd.refCount == 0)
            {
                RemoveFromIdleRecord(key);
            }
            rd.Retain();
        }
    }

    /// <summary>
    /// 移除引用次数
    /// </summary>
    /// <param name="key">记录id</param>
    public void ReleaseReference(T key)
    {
        ReferenceData rd;
        if (referenceRecord.TryGetValue(key, out rd))
        {
            rd.Release();

            //引用次数为0执行检查
            if (rd.refCount == 0 && rd.removeMode != RecordRemoveMode.NeverRemove)
            {
                //无使用时移除
                if (rd.removeMode == RecordRemoveMode.RemoveWhenNoUsed)
                {
                    // RemoveWhenNoUsed keys are dropped at once and onItemRemove fires.
                    RemoveReferenceRecord(key, rd);
                }
                else
                {
                    // Default keys join the tail: releasing A, then B, leaves A at First, so A is
                    // evicted first.
                    AddToIdleRecord(key);
                    if (autoCullRecord)
                    {
                        // With maxNum 200 and 201 records, this evicts only the oldest idle key.
                        CheckMaxNumLimit();
                    }
                }
            }
        }
    }


    /// <summary>
    /// 配置资源记录的命运
    /// </summary>
    /// <param name="key"></param>
    /// <param name="mode"></param>
    public void ConfigReferenceRecord(T key, RecordRemoveMode mode)
    {
        ReferenceData rd;
        // A key configured before its first retain is recorded at count 0 but not put in the idle
        // list, so culling ignores it until it is retained and released.
        if (!referenceRecord.TryGetValue(key, out rd))
        {
            rd = m_ReferenceDataPool.Get();
            referenceRecord.Add(key, rd);
        }

        rd.removeMode = mode;
    }


    /// <summary>
    /// 引用记数
    /// </summary>
    public int GetReferenceCount(T key)
    {
        ReferenceData rd;
        // Unknown keys report 0, the same as idle ones.
        return referenceRecord.TryGetValue(key, out rd) ? rd.refCount : 0;
    }

    /// <summary>
    /// 获得记录类型
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public RecordRemoveMode GetRecordRemoveMode(T key)
    {
        ReferenceData rd;
        return referenceRecord.TryGetValue(key, out rd) ? rd.removeMode : RecordRemoveMode.Default;
    }

    /// <summary>
    /// 清空所有记录，场景统一换此操作，不保证不会带到其他场景的记录
    /// </summary>
    public void ClearRecords()
    {
        //归还node给池
        foreach (var kv in m_IdleItemLookMap)
        {
            // No onItemRemove callbacks are raised by this full clear.
            m_LinkedListNodePool.Push(kv.Value);
        }

        referenceRecord.Clear();
        m_IdleItemLookMap.Clear();
        m_IdleItems.Clear();
    }

    /// <summary>
    /// 移除一条记录
    /// </summary>
    /// <param name="key"></param>
    public void RemoveRecord(T key)
    {
        ReferenceData rd;
        if (referenceRecord.TryGetValue(key, out rd))
        {
            // Drops the key whatever its count or mode, without calling onItemRemove.
            m_ReferenceDataPool.Release(rd);
            referenceRecord.Remove(key);
            //还可能在闲置记录中
            RemoveFromIdleRecord(key);
        }
    }

    /// <summary>
    /// 清除引用记录
    /// </summary>
    public void ClearUnusedRecords()
    {
        //移除闲置状态资源的记录
        foreach (var kv in m_IdleItemLookMap)
        {
            var node = kv.Value;
            m_IdleItems.Remove(node);

            // Only keys in the idle map are touched. Zero-count NeverRemove or configured-only
            // keys are not there and survive.
            m_LinkedListNodePool.Push(node);

            ReferenceData rd;
            if (referenceRecord.TryGetValue(kv.Key, out rd))
            {
                m_ReferenceDataPool.Release(rd);
                referenceRecord.Remove(kv.Key);
                if (onItemRemove != null)
                    onItemRemove(kv.Key);
            }
        }

        // Cleared once after the loop, because removing entries while enumerating the dictionary
        // throws.
        m_IdleItemLookMap.Clear();
    }

    /// <summary>
    /// 显示当前字典记录个数
    /// </summary>
    /// <returns></returns>
    public int GetRecordCount()
    {
        return referenceRecord.Count;
    }


    /// <summary>
    /// 获得记录字典的引用
    /// </summary>
    /// <returns></returns>
    public Dictionary<T, ReferenceData>.KeyCollection GetAllRecords()
    {
        return referenceRecord.Keys;
    }

    /// <summary>
    /// 每帧执行，检查是否要精简记录
    /// </summary>
    public void Update()
    {
        if (autoCullRecord)
        {
            // Culling removes at most one key per call, so an over-full record shrinks by one per
            // frame.
            CullReferenceRecord();
        }
    }


    /// <summary>
    /// 精简一条引用记录
    /// </summary>
    /// <param name="key">记录id</param>
    /// <param name="rd">记录数据</param>
    private void RemoveReferenceRecord(T key, ReferenceData rd)
    {
        m_ReferenceDataPool.Release(rd);
        referenceRecord.Remove(key);
        RemoveFromIdleRecord(key);
        // By the time onItemRemove runs, the key is gone from both the record and the idle list.
        if (onItemRemove != null)
            onItemRemove(key);
    }


    /// <summary>
    /// 移除所有闲置物品
    /// </summary>
    public void RemoveUnusedItems()
    {
        // Unlike ClearUnusedRecords, this scans every record, so zero-count NeverRemove and
        // configured-only keys go too. Keys are gathered first because RemoveReferenceRecord edits
        // referenceRecord, which cannot change during the foreach.
        List<T> removeItems = GLib.ListPool<T>.Get();
        foreach (var kv in referenceRecord)
        {
            //引用计数为0
            if (kv.Value.refCount == 0)
            {
                removeItems.Add(kv.Key);
            }
        }

        for (int i = 0; i < removeItems.Count; i++)
        {
            RemoveReferenceRecord(removeItems[i], referenceRecord[removeItems[i]]);
        }

        GLib.ListPool<T>.Release(removeItems);
    }

    /// <summary>
    /// 精简记录
    /// </summary>
    private void CullReferenceRecord()
    {
        // Only the oldest idle key is examined. With defaults 20, 100 and 10 seconds and 50 items,
        // it is evicted after more than 10 seconds idle. At 100 items or more, it is evicted
        // regardless of idle time. Newer idle keys were released later, so none of them qualify if
        // the oldest does not.
        int curNum = GetCurrentItemNum();
        if (curNum > maxNumBeforeCull && m_IdleItems.Count > 0)
        {
            ReferenceData rd = null;
            //取每次回收的最久的，这样保证效率最高
            T key = m_IdleItems.First.Value;
            if (referenceRecord.TryGetValue(key, out rd))
            {
                //闲置未超标 且 （ 需要参与比较的数量多 或 精简后的达到深度精简基准的时候）
                if (curNum < maxNumBeforeDeepCull)
                {
                    if (Time.time - rd.lastRefTime > idleTimeBeforeCull)
                    {
                        RemoveReferenceRecord(key, rd);
                    }
                }
                else
                {
                    RemoveReferenceRecord(key, rd);
                }
            }
        }
    }
    


    private bool CheckMaxNumLimit()
    {
        // Ignores idle time and evicts the oldest idle key, returning true. Active keys are never
        // evicted, so the count can remain above maxNum.
        if (GetCurrentItemNum() > maxNum && m_IdleItems.Count > 0)
        {
            ReferenceData rd;
            T key = m_IdleItems.First.Value;
            //取每次回收的最久的，这样保证效率最高
            if (referenceRecord.TryGetValue(key, out rd))
            {
                RemoveReferenceRecord(key, rd);
                return true;
            }
        }

        return false;
    }


    private int GetCurrentItemNum()
    {
        // With includeActivedNumWhenCull false, only idle keys count: 30 active and 15 idle gives
        // 15, under the default threshold of 20.
        return includeActivedNumWhenCull ? referenceRecord.Count : m_IdleItems.Count;
    }


    private void AddToIdleRecord(T key)
    {
        LinkedListNode<T> node;
        // Reuses a pooled node when available. Dictionary.Add throws for a key already idle, so
        // keys are added only when their count first reaches zero.
        if (m_LinkedListNodePool.Count == 0)
        {
            node = new LinkedListNode<T>(key);
        }
        else
        {
            node = m_LinkedListNodePool.Pop();
            node.Value = key;
        }

        m_IdleItems.AddLast(node);
        m_IdleItemLookMap.Add(key, node);
    }

    private void RemoveFromIdleRecord(T key)
    {
        LinkedListNode<T> node;
        if (m_IdleItemLookMap.TryGetValue(key, out node))
        {
            m_IdleItems.Remove(node);
            // LinkedList.Remove detaches the node from its list, so the pooled node can be added
            // to a list again.
            m_LinkedListNodePool.Push(node);
            m_IdleItemLookMap.Remove(key);
        }
    }
}
