/*
 * Loads and unloads UnityEngine.Object resources through GResources, keeping a reference count per
 * path and a cache keyed by path. LoadResourceTask is a coroutine that tries a synchronous load
 * first and falls back to an asynchronous request, reporting progress and results through a
 * ZAsyncRequest. Each task is tied to a coroutine holder found by an index from GetIdxID, and
 * HolderFinish recycles that holder when the task ends. RetainResourceRefCount and the
 * one-argument ReleaseRes work as a pair: a resource is unloaded only when the count for its path
 * falls to zero.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

namespace GLib.Common
{
    public partial class GResManager : IResManager, IModule
    {
        private float m_Progress;

        public string ModuleName { get; set; }

        public EMModuleLoadState ModuleLoadState { get; set; }

        public float Progress
        {
            get
            {
                return m_Progress;
            }
            set
            {
                m_Progress = value;
            }
        }

        private Dictionary<string, int> m_CachePathRefCount = new Dictionary<string, int>();

        private Dictionary<string, UnityEngine.Object> m_ResCaches = new Dictionary<string, UnityEngine.Object>();

        private HashSet<string> m_Loading = new HashSet<string>();

        private Dictionary<int, CoroutineHolder> m_CoroutineHolder = new Dictionary<int, CoroutineHolder>();

        private int m_IdxCount = 0;

        public bool Create()
        {
            return true;
        }

        /// <summary>
        /// Calls the two-argument LoadResource and reports whether it produced a non-null object;
        /// data is assigned either way.
        /// </summary>
        public bool LoadResource<T>(string path, ref T data, bool isCache = true) where T : UnityEngine.Object
        {
            data = LoadResource<T>(path, isCache);

            var ret = data != null;
            return ret;
        }

        /// <summary>
        /// With a count of 2, the first call leaves 1 and keeps the resource; the second drops it
        /// to 0, unloads it immediately and forgets the path. A path with no count is unloaded
        /// immediately.
        /// </summary>
        public void ReleaseRes(string path)
        {
            if (m_CachePathRefCount.ContainsKey(path))
            {
                m_CachePathRefCount[path]--;
                var rCount = m_CachePathRefCount[path];
                if (rCount <= 0)
                {
                    ReleaseRes(path, true);
                    m_CachePathRefCount.Remove(path);
                }
            }
            else
                ReleaseRes(path, true);
        }

        /// <summary>
        /// Both branches call GResources.UnLoad; the cache check only decides whether the path is
        /// also removed from m_ResCaches.
        /// </summary>
        public void ReleaseRes(string path, bool unloadImmediately)
        {
            if (m_ResCaches.ContainsKey(path))
            {
                m_ResCaches.Remove(path);
                GResources.UnLoad(path, unloadImmediately);
            }
            else
            {
                GResources.UnLoad(path, unloadImmediately);
            }
        }


        /// <summary>
        /// Only the synchronous path uses this; it passes the path and asset to onLoadFinish when a
        /// handler is set.
        /// </summary>
        void Callback<T>(string path, ZAsyncRequest<T> data) where T : UnityEngine.Object
        {
            if (data.onLoadFinish != null)
            {
                data.onLoadFinish(path, data.asset);
            }
        }

        void RetainResourceRefCount(string path)
        {
            if (m_CachePathRefCount.ContainsKey(path))
            {
                m_CachePathRefCount[path]++;
            }
            else
            {
                m_CachePathRefCount.Add(path, 1);
            }
        }

        IEnumerator LoadResourceTask<T>(string path, ZAsyncRequest<T> req, int idx, bool canCancel = true, bool isCache = true) where T : UnityEngine.Object
        {
            {
                var stop = false;
                // A synchronous load is tried first. When it returns an asset, onLoadFinish runs
                // and the task ends without starting an asynchronous request.
                if (GResources.Exists(path))
                {
                    req.asset = GResources.Load<T>(path);
                    if (req.asset != null)
                    {
                        Callback<T>(path, req);
                        stop = true;
                    }
                }

                if (stop)
                {
                    HolderFinish(idx);
                    yield break;
                }
            }

            GAssetRequest<T> assetReq;

            if (typeof(T) == typeof(GameObject))
            {
                assetReq = GResources.LoadAsync<T>(path, RunnablePriority.Default, canCancel);
            }
            else
            {
                assetReq = GResources.LoadAsync<T>(path, RunnablePriority.Default, canCancel);
            }


            // A null request is logged and the holder recycled, and neither callback runs.
            if (assetReq == null)
            {
                TRACE.ErrorLn(string.Format("load error {0}", path));
                HolderFinish(idx);
                yield break;
            }

            if (req.isAync)
            {
                string content = string.Empty;
                var percentage = 0f;
                var percentageOld = 0f;

                // Each pass reports how much Progress has changed since the last pass. With
                // progressMaxIndex at 0.5 and Progress reading 0.2 then 0.5, it reports 0.2 and
                // 0.3 and then breaks with progressMaxIndex raised to 1.0. The report after the
                // loop adds 0.5, so the steps sum to 1.0.
                while (!assetReq.isDone)
                {
                    // The asset request reports no progress of its own, so this is the module
                    // Progress.
                    percentage = Progress;

                    var percent = percentage;
                    var old = percentageOld;
                    var progress = percent - old;
                    percentageOld = percentage;
                    req.progress(progress);

                    if ((percentage >= req.progressMaxIndex) || canCancel && req.isCanceled)
                    {
                        // On cancel, the request id is zeroed and the asset request cancelled
                        // before the holder is recycled, and no callback runs.
                        if (canCancel && req.isCanceled)
                        {
                            req.id = 0;
                            assetReq.OnCanceled();
                            HolderFinish(idx);
                            yield break;
                        }

                        content = req.onLoadContent();
                        req.progressMaxIndex = 1.0f;
                        break;
                    }

                    yield return null;
                }

                req.progress(req.progressMaxIndex - percentageOld);
            }


            // Waits for the asset request to finish before its asset is read.
            yield return assetReq;
            {
                T obj;
                if (typeof(T) == typeof(GameObject))
                {
                    obj = assetReq.asset;
                }
                else
                {
                    obj = assetReq.asset;
                }

                // This path calls req.callback, not the onLoadFinish used by the synchronous path;
                // a null asset is only logged.
                if (obj != null)
                {
                    req.asset = obj;
                    req.callback();
                }
				else
				{
	                TRACE.ErrorLn(string.Format("load error {0} can't instance", path));
				}
            }

            HolderFinish(idx);
        }

        /// <summary>
        /// idx must already be a key in m_CoroutineHolder, or the dictionary indexer throws
        /// KeyNotFoundException.
        /// </summary>
        void HolderFinish(int idx)
        {
            if (m_CoroutineHolder[idx] != null)
            {
                CoroutineHolderManager.Instance.RecycleCoroutineHolder(m_CoroutineHolder[idx]);
            }
        }

        /// <summary>
        /// Ids run from 1 to 65535 and then wrap, so the id after 65535 is 1 and 0 is never
        /// returned.
        /// </summary>
        int GetIdxID()
        {
            m_IdxCount++;

            if (m_IdxCount > 65535)
            {
                m_IdxCount = 1;
            }


            return m_IdxCount;
        }

        /// <summary>
        /// Only clears bookkeeping; it makes no GResources.UnLoad call.
        /// </summary>
        public void Release()
        {
            m_CachePathRefCount.Clear();
            m_ResCaches.Clear();
            m_Loading.Clear();
            m_CoroutineHolder.Clear();
        }

        public void Update()
        {
        }

        public void FixedUpdate()
        {
        }

        public void LateUpdate()
        {
        }
    }
}
