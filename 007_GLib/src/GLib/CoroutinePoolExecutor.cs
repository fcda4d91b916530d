using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GLib
{
    /// <summary>
    /// Runs IRunnable operations as coroutines on its host behaviour, higher RunnablePriority
    /// first and in order within a priority, with at most m_PoolSize running at once. The rest
    /// wait in the queue.
    /// </summary>
    public class CoroutinePoolExecutor
    {
        /// <summary>
        /// Set together with m_PoolSize by its owners; only m_PoolSize limits the running count.
        /// </summary>
        public int m_corePoolSize = 5;
        public int m_PoolSize = 10;

        private MonoBehaviour m_Host;
        private PriorityQueue<IRunnable> m_WaitingQueue;
        private int m_RunningCount = 0;

        public CoroutinePoolExecutor(MonoBehaviour host)
        {
            m_Host = host;
            m_WaitingQueue = new PriorityQueue<IRunnable>((int)RunnablePriority.Max);
        }

        public void ExcuteOperation(IRunnable operation, RunnablePriority priority)
        {
            m_WaitingQueue.EnQueue((int)priority, operation);
            RunWaitingOperations();
        }

        /// <summary>
        /// Drops every waiting operation that can be cancelled and calls its OnCanceled; the others
        /// stay queued. Running operations are not touched.
        /// </summary>
        public void RemoveAllOperation()
        {
            List<IRunnable> canceled = new List<IRunnable>();
            for (int priority = 0; priority <= (int)RunnablePriority.Max; priority++)
            {
                LinkedList<IRunnable> items = m_WaitingQueue.GetItems(priority);
                if (items == null)
                    continue;
                foreach (IRunnable operation in items)
                {
                    if (operation.CanCancel())
                        canceled.Add(operation);
                }
            }
            for (int i = 0; i < canceled.Count; i++)
            {
                m_WaitingQueue.Remove(canceled[i]);
                canceled[i].OnCanceled();
            }
        }

        private void RunWaitingOperations()
        {
            while (m_RunningCount < m_PoolSize && m_WaitingQueue.Count > 0)
            {
                IRunnable operation = m_WaitingQueue.DeQueue();
                m_RunningCount++;
                m_Host.StartCoroutine(Run(operation));
            }
        }

        private IEnumerator Run(IRunnable operation)
        {
            yield return operation.OnExcute();
            m_RunningCount--;
            RunWaitingOperations();
        }
    }
}
