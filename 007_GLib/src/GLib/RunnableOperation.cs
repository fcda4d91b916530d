using System.Collections;

namespace GLib
{
    /// <summary>
    /// An operation for CoroutinePoolExecutor whose state can be polled. A coroutine that yields
    /// it waits until isDone, which is set when DoTask ends or the operation is cancelled.
    /// </summary>
    public abstract class RunnableOperation : IRunnable, IEnumerator
    {
        public bool isDone;
        public bool isCanceled;
        public bool canCancel = true;

        protected abstract IEnumerator DoTask();

        /// <summary>
        /// An operation cancelled while it waited in the queue does not run.
        /// </summary>
        public IEnumerator OnExcute()
        {
            if (isCanceled)
                yield break;
            yield return DoTask();
            isDone = true;
        }

        /// <summary>
        /// Called by the executor when the operation is dropped before it starts, or by its owner
        /// to give it up.
        /// </summary>
        public virtual void OnCanceled()
        {
            isCanceled = true;
            isDone = true;
        }

        public bool CanCancel()
        {
            return canCancel;
        }

        object IEnumerator.Current
        {
            get { return null; }
        }

        bool IEnumerator.MoveNext()
        {
            return !isDone;
        }

        void IEnumerator.Reset()
        {
        }
    }
}
