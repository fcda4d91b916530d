using System;
using System.Collections;

namespace GLib
{
    /// <summary>
    /// Base of the pooled async requests. A coroutine that yields a request waits until isDone.
    /// Each use of a request has its own ID: a new one is given at construction and at
    /// ResetRequest. The other fields are set by the one who starts the load (GResManager).
    /// </summary>
    public class GAsynOperation : IEnumerator
    {
        private static int s_LastID = 0;

        public int id;
        public bool isDone;
        // The asset name handed to the loader.
        public string name;
        // Whether the load reports progress while it runs.
        public bool isAync;
        // The progress at which the wait for the load ends.
        public float progressMaxIndex;
        // Receives each increase of progress.
        public Action<float> progress;
        // Called once the asset is set.
        public Action callback;
        // Called when the wait ends at progressMaxIndex.
        public Func<string> onLoadContent;

        public int ID
        {
            get { return id; }
        }

        public GAsynOperation()
        {
            id = ++s_LastID;
        }

        public void ResetRequest()
        {
            id = ++s_LastID;
            isDone = false;
            name = null;
            isAync = false;
            progressMaxIndex = 0f;
            progress = null;
            callback = null;
            onLoadContent = null;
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
