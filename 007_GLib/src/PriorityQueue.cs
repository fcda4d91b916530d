/*
 * Bucketed priority queue: an array of linked lists indexed by priority 0..maxPriority, with
 * m_CurrentMaxPriority pointing at the highest bucket known to hold items. EnQueue appends to a
 * bucket, so items of equal priority come out first in, first out, and returns the node; DeQueue
 * and Peek read the head of the current top bucket. Nodes are taken from and handed back to the
 * GSpawnPool singleton's caches, so a node returned by EnQueue should not be used after it is
 * removed or dequeued. After a removal, CurrentMaxPriorityChangeCheck moves the pointer down to
 * the next non-empty bucket.
 */
using UnityEngine;
using System.Collections.Generic;

public class PriorityQueue<TValue>
{
    private int m_Count;
    private LinkedList<TValue>[] m_Datas;

    private int m_MaxPriority;
    private int m_CurrentMaxPriority;

    public PriorityQueue(int maxPrority)
    {
        m_MaxPriority = maxPrority;
        // maxPriority + 1 slots make both 0 and maxPriority valid indices; each bucket list is
        // created only on its first use.
        m_Datas = new LinkedList<TValue>[maxPrority + 1];
        m_CurrentMaxPriority = 0;
        m_Count = 0;
    }

    public LinkedList<TValue> GetItems(int priority)
    {
        if (priority < 0 || priority > m_MaxPriority)
        {
            return null;
        }
        return m_Datas[priority];
    }

    public TValue DeQueue()
    {
        // Returns default(TValue) when the top bucket is empty or was never created.
        TValue temp = default(TValue);
        if (m_Datas[m_CurrentMaxPriority] != null && m_Datas[m_CurrentMaxPriority].Count > 0)
        {
            LinkedListNode<TValue> node = m_Datas[m_CurrentMaxPriority].First;
            temp = node.Value;
            m_Datas[m_CurrentMaxPriority].RemoveFirst();
            m_Count--;

            // The node goes back to the pool only after its value has been copied out.
            GLib.MonoBehaviourEX<GLib.GSpawnPool>.Instance.RecycleObjectItemToCaches(node);

            CurrentMaxPriorityChangeCheck();
        }
        return temp;
    }

    public LinkedListNode<TValue> EnQueue(int priority, TValue value)
    {
        // Out-of-range priorities are clamped rather than rejected: with maxPriority 10, -3 goes
        // to bucket 0 and 15 to bucket 10.
        priority = Mathf.Clamp(priority, 0, m_MaxPriority);
        if (m_Datas[priority] == null)
        {
            m_Datas[priority] = new LinkedList<TValue>();
        }
        m_CurrentMaxPriority = priority > m_CurrentMaxPriority ? priority : m_CurrentMaxPriority;
        // Uses a cached node when the pool returns one, otherwise builds a new node.
        LinkedListNode<TValue> node = GLib.MonoBehaviourEX<GLib.GSpawnPool>.Instance.GetIdleObjectItem<LinkedListNode<TValue>>(true);
        if (node == null)
        {
            node = new LinkedListNode<TValue>(value);
        }
        // Set in both cases because a pooled node still carries its previous value.
        node.Value = value;
        m_Datas[priority].AddLast(node);
        m_Count++;

        return node;
    }

    public int Count
    {
        get
        {
            return m_Count;
        }
    }

    public int GetCount(int priority)
    {
        if (priority < 0 || priority > m_MaxPriority)
        {
            return 0;
        }

        if (m_Datas[priority] == null)
        {
            return 0;
        }
        return m_Datas[priority].Count;
    }

    public TValue Peek()
    {
        TValue temp = default(TValue);
        if (m_Datas[m_CurrentMaxPriority] != null && m_Datas[m_CurrentMaxPriority].Count > 0)
        {
            temp = m_Datas[m_CurrentMaxPriority].First.Value;
        } 
        return temp;
    }

    public void Remove(TValue value)
    {
        for (int i = 0; i <= m_MaxPriority; i++)
        {
            if (m_Datas[i] != null && m_Datas[i].Count > 0)
            {
                LinkedListNode<TValue> node = m_Datas[i].First;
                while (node != null)
                {
                    // Compares with Equals and removes only the first match, scanning buckets from
                    // priority 0 upward.
                    if (node.Value.Equals(value))
                    {
                        m_Datas[i].Remove(node);
                        m_Count--;
                        GLib.MonoBehaviourEX<GLib.GSpawnPool>.Instance.RecycleObjectItemToCaches(node);

                        if (i == m_CurrentMaxPriority)
                        {
                            CurrentMaxPriorityChangeCheck();
                        }
                        return;
                    }
                    node = node.Next;
                }
            }
        }
    }

    public void Remove(LinkedListNode<TValue> node)
    {
        // A node whose List is null is not in any bucket, so it is left alone and Count stays as
        // it is.
        if(node != null &&node.List != null)
        {
            node.List.Remove(node);
            m_Count--;
            GLib.MonoBehaviourEX<GLib.GSpawnPool>.Instance.RecycleObjectItemToCaches(node);

            CurrentMaxPriorityChangeCheck();
        }

    }

    public int GetCurrentPriority()
    {
        return m_CurrentMaxPriority;
    }

    private void CurrentMaxPriorityChangeCheck()
    {
        // If top bucket 5 empties and bucket 2 is the highest non-empty one, the pointer moves to
        // 2; if none below holds items, it stops at 0 even when bucket 0 is empty or null.
        if (m_Datas[m_CurrentMaxPriority].Count == 0)
        {
            for (int i = m_CurrentMaxPriority - 1; i >= 0; i--)
            {
                //i=0则保留最低的层级
                if ((i == 0) || (m_Datas[i] != null && m_Datas[i].Count > 0))
                {
                    m_CurrentMaxPriority = i;
                    break;
                }
            }
        }
    }

    public void ChangePriority(TValue value,int oriPriority,int newPriority)
    {
        // Moves the first matching value from oriPriority to the clamped newPriority, reusing the
        // same node, so Count does not change; nothing happens when the value is not in that
        // bucket.
        if (oriPriority <= m_MaxPriority && m_Datas[oriPriority] != null && m_Datas[oriPriority].Count > 0)
        {
            LinkedListNode<TValue> node = m_Datas[oriPriority].First;
            while (node != null)
            {
                if (node.Value.Equals(value))
                {
                    m_Datas[oriPriority].Remove(node);
                    // Lowering the pointer before raising it for the new bucket leaves it at the
                    // larger of the next non-empty bucket and newPriority.
                    if (oriPriority == m_CurrentMaxPriority)
                    {
                        CurrentMaxPriorityChangeCheck();
                    }
                    newPriority = Mathf.Clamp(newPriority, 0, m_MaxPriority);
                    if (m_Datas[newPriority] == null)
                    {
                        m_Datas[newPriority] = new LinkedList<TValue>();
                    }
                    m_CurrentMaxPriority = newPriority > m_CurrentMaxPriority ? newPriority : m_CurrentMaxPriority;
                    m_Datas[newPriority].AddLast(node);
                    return;
                }
                node = node.Next;
            }
        }
    }

    public void Clear()
    {
        // Empties every bucket but keeps the list objects for reuse; the pointer and count then go
        // back to 0.
        for (int i = 0; i < m_Datas.Length; i++)
        {
            if (m_Datas[i] != null && m_Datas[i].Count > 0)
            {
                m_Datas[i].Clear();
            }
        }
        m_CurrentMaxPriority = 0;
        m_Count = 0;
    }

}
