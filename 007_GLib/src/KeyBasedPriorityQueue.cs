/*
 * Wraps PriorityQueue so that each key holds at most one entry. The map keeps the linked-list node
 * returned by the inner EnQueue, so Remove and re-enqueue can drop a key's entry through that node
 * instead of searching by value. Items are key/value pairs, and dequeue order, counts and the
 * priority range all come from the inner queue.
 */
using UnityEngine;
using System.Collections.Generic;

public class KeyBasedPriorityQueue<TKey, TValue>
{
    /// <summary>
    /// Maps each key to its live node in the inner queue; it has to be updated on every add and
    /// removal, or Remove would act on a stale node.
    /// </summary>
    private Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>> m_DataMap;
    private PriorityQueue<KeyValuePair<TKey, TValue>> m_PriorityQueue;

    public KeyBasedPriorityQueue(int maxPrority)
    {
        m_DataMap = new Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>>();
        m_PriorityQueue = new PriorityQueue<KeyValuePair<TKey, TValue>>(maxPrority);
    }

    public LinkedList<KeyValuePair<TKey, TValue>> GetItems(int priority)
    {
        return m_PriorityQueue.GetItems(priority);
    }

    public void EnQueue(int priority, TKey key, TValue value)
    {
        // Any earlier entry for the key is dropped first, so enqueuing key A at priority 2 and
        // then at 5 (within range) leaves one entry for A, at 5.
        Remove(key);
        LinkedListNode<KeyValuePair<TKey, TValue>> node = m_PriorityQueue.EnQueue(priority, new KeyValuePair<TKey, TValue>(key, value));
        m_DataMap[key] = node;
    }

    /// <summary>
    /// On an empty queue this returns the default pair and removes the default key from the map when it is not null.
    /// </summary>
    public KeyValuePair<TKey, TValue> DeQueue()
    {
        KeyValuePair<TKey, TValue> value = m_PriorityQueue.DeQueue();
        if (value.Key != null)
        {
            m_DataMap.Remove(value.Key);
        }
        return value;
    }

    public KeyValuePair<TKey, TValue> Peek()
    {
        return m_PriorityQueue.Peek();
    }

    public int Count
    {
        get
        {
            // Counts entries in the inner queue, which matches the map size as long as all changes
            // go through this class.
            return m_PriorityQueue.Count;
        }
    }

    public int GetCount(int priority)
    {
        return m_PriorityQueue.GetCount(priority);
    }

    public bool ContainsKey(TKey key)
    {
        return m_DataMap.ContainsKey(key);
    }

    public bool TryGetValue(TKey key, out KeyValuePair<TKey, TValue> result)
    {
        LinkedListNode<KeyValuePair<TKey, TValue>> value = null;
        if (m_DataMap.TryGetValue(key, out value))
        {
            // Reads the pair from the stored node, so the result is the pair last enqueued for
            // that key.
            result = value.Value;
            return true;
        }
        result = default(KeyValuePair<TKey, TValue>);
        return false;
    }

    public void Remove(TKey key)
    {
        LinkedListNode<KeyValuePair<TKey, TValue>> node = null;
        if (m_DataMap.TryGetValue(key, out node))
        {
            m_PriorityQueue.Remove(node);
            m_DataMap.Remove(key);
        }
    }

    public void Clear()
    {
        // Both stores are cleared together so that no key is left pointing at a node the queue no
        // longer holds.
        m_DataMap.Clear();
        m_PriorityQueue.Clear();
    }


}
