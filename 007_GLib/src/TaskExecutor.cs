/*
 * Runs a list of IEnumerator tasks on the MonoBehaviour set by SetAttachMono, which has to be set
 * before Execute runs. Execute steps each task once, drops tasks that have finished, and starts a
 * coroutine for each of the others. Each coroutine removes its task when it ends, and isDone
 * becomes true once the list is empty. Recycle clears the list and hands the executor back to the
 * GSpawnPool caches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GLib;

public  class TaskExecutor
{
	List<IEnumerator> m_Tasks;
	MonoBehaviour m_Holder;
	public TaskExecutor()
	{
		m_Tasks = new List<IEnumerator>();
	}

	public void AddTask(IEnumerator task)
	{
		m_Tasks.Add(task);
	}

	public void SetAttachMono(MonoBehaviour attachMono)
	{
		m_Holder = attachMono;
	}

	public void  Execute()
	{
        // Walks the list backward so RemoveAt does not skip the next entry.
        for (int i = m_Tasks.Count - 1; i >= 0; i--)
        {
            if (m_Tasks[i].MoveNext())
            {
                m_Holder.StartCoroutine(DoTask(m_Tasks[i]));
            }
            else
            {
                m_Tasks.RemoveAt(i);
            }
        }
    }

	IEnumerator DoTask(IEnumerator task)
	{
		// MoveNext in Execute already produced this value, so it is yielded before the task is
		// stepped again.
		yield return task.Current;
        while (task.MoveNext())
        {
            yield return task.Current;
        }
        m_Tasks.Remove(task);
	}

	//执行完毕，回收。
	public void Recycle()
	{
		m_Tasks.Clear();
        MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches(this);
	}

	public bool isDone
	{
		get
		{
			return m_Tasks.Count == 0;
		}
	}
}
