/*
 * Keeps a bounded stack of idle CoroutineHolder components. GetGlobalCoroutineHolder pops one, or
 * adds a new one to the manager's own GameObject when none is idle. RecycleCoroutineHolder puts a
 * holder back on the stack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GLib;

public class CoroutineHolderManager : MonoBehaviourEX<CoroutineHolderManager>
{
    const int MaxCoroutineHolderNum = 30;
    Stack<CoroutineHolder> m_IdleGlobalCoroutineHolders = new Stack<CoroutineHolder>();

    public void RecycleCoroutineHolder(CoroutineHolder holder)
    {
        // At most 30 idle holders are kept; a holder recycled beyond that is destroyed instead.
        if(m_IdleGlobalCoroutineHolders.Count < MaxCoroutineHolderNum)
        {
            m_IdleGlobalCoroutineHolders.Push(holder);
        }
        else
        {
            Destroy(holder);
        }
    }

    public CoroutineHolder GetGlobalCoroutineHolder(string ownerName)
    {
        CoroutineHolder ch;
        // ownerName is not used; a new component is added only when the stack is empty.
        if (m_IdleGlobalCoroutineHolders.Count > 0)
        {
            ch = m_IdleGlobalCoroutineHolders.Pop();
        }
        else
        {
            ch = CoroutineHolder.CreateNewHolder(gameObject, null);
        }
        return ch;
    }
}
