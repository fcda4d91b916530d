/*
 * Loads assets through GResources, either at once or on a pooled coroutine. Loaded assets are kept
 * in m_ResCaches so a later load of the same path skips GResources. Both a fresh cached load and a
 * cache hit raise the reference count, so two loads of one path leave a count of 2, which takes
 * two ReleaseRes calls to undo.
 */
using UnityEngine;

namespace GLib.Common
{
    /// <summary>
    /// The load entry points of IResManager. A cached load keeps the asset by path and counts one
    /// reference per load, which ReleaseRes(path) counts down. An async load runs LoadResourceTask
    /// on a pooled coroutine holder.
    /// </summary>
    public partial class GResManager
    {
        public T LoadResource<T>(string path, bool isCache = true) where T : UnityEngine.Object
        {
            UnityEngine.Object cached;
            // The cache is consulted only when isCache is set; an uncached call neither reads it
            // nor touches the count. A cached asset of another type comes back as null from the
            // as-cast, with the count still raised.
            if (isCache && m_ResCaches.TryGetValue(path, out cached))
            {
                RetainResourceRefCount(path);
                return cached as T;
            }
            T res = GResources.Load<T>(path);
            // A failed load (null) is neither cached nor counted.
            if (res != null && isCache)
            {
                m_ResCaches[path] = res;
                RetainResourceRefCount(path);
            }
            return res;
        }

        public ZAsyncRequest<T> LoadResourceAsync<T>(string path, bool canCancel = true, bool isCache = true) where T : UnityEngine.Object
        {
            return StartLoad<T>(path, null, canCancel, isCache);
        }

        public void LoadResourceAsync<T>(string path, ZAsyncRequest<T>.OnAsyncLoadFinish callback, bool canCancel = true, bool isCache = true) where T : UnityEngine.Object
        {
            StartLoad<T>(path, callback, canCancel, isCache);
        }

        ZAsyncRequest<T> StartLoad<T>(string path, ZAsyncRequest<T>.OnAsyncLoadFinish callback, bool canCancel, bool isCache) where T : UnityEngine.Object
        {
            ZAsyncRequest<T> req = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<ZAsyncRequest<T>>();
            req.name = path;
            req.onLoadFinish = callback;
            // The request is handed back before loading starts. The closure captures path and req,
            // and idx keys the holder's slot in m_CoroutineHolder and is also passed to the task.
            req.callback = delegate { Callback<T>(path, req); };

            int idx = GetIdxID();
            CoroutineHolder holder = MonoBehaviourEX<CoroutineHolderManager>.Instance.GetGlobalCoroutineHolder("GResManager");
            m_CoroutineHolder[idx] = holder;
            holder.StartCoroutine(LoadResourceTask<T>(path, req, idx, canCancel, isCache));
            return req;
        }
    }
}
