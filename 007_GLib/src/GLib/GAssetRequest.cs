/*
 * Exposes an ILoadTask as a pollable RunnableOperation whose asset field receives the loaded
 * object. Requests come from the GSpawnPool and go back only through an explicit Recycle call.
 */
using System.Collections;

using UnityObject = UnityEngine.Object;

namespace GLib
{
    public class GAssetRequest<T> : RunnableOperation where T : UnityEngine.Object
    {
        public T asset;

        ILoadTask<T> m_AssetLoadTask;

        public void SetLoadTask(ILoadTask<T> loadTask)
        {
            m_AssetLoadTask = loadTask;
        }

        //manual recycling
        public void Recycle()
        {
            // Fields are reset before pooling, so a reused request does not report done, cancelled
            // or an old asset.
            this.isDone = false;
            this.asset = null;
            this.isCanceled = false;

            MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches<GAssetRequest<T>>(this);
        }

        protected override IEnumerator DoTask()
        {
            yield return m_AssetLoadTask.DoTask(OnAssetLoaded);
        }

        public override void OnCanceled()
        {
            base.OnCanceled();
            this.asset = null;

            m_AssetLoadTask.OnCanceled();
        }

        private void OnAssetLoaded(T asset)
        {
            this.asset = asset;
        }
    }
}
