/*
 * Keeps a path-keyed cache of loaded objects guarded by a ReferenceCounter. Every Get or TryGet
 * call retains the path and ReleaseCache releases it. When the counter raises onItemRemove, the
 * object is dropped from the cache and unloaded at once through GResources, and the counter is
 * updated every half second from CullUpdate. Async requests for the same path share one load: the
 * first coroutine owns it and records the path in m_LoadingResources, and later ones poll until it
 * leaves, then read the cached result.
 */
using GUI = UnityEngine.GUI;
using Texture = UnityEngine.Texture;
using Application = UnityEngine.Application;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using System;
namespace GLib
{
    public sealed class ResourceCaches : MonoBehaviourEX<ResourceCaches>
    {
        public override void Awake()
        {
            base.Awake();

            m_ReferenceCounter.onItemRemove += OnItemNeedRemove;

            // CullUpdate is invoked by name, first right away and then every 0.5 seconds.
            InvokeRepeating("CullUpdate", 0, 0.5f);
        }

        /// <summary>
        /// The reference is retained even when the path is not cached, so a miss still counts a
        /// reference that ReleaseCache has to drop.
        /// </summary>
        public bool TryGetResource<T>(string path, out UnityEngine.Object asset)
        {
            //保持引用
            m_ReferenceCounter.RetainReference(path);

            return m_Caches.TryGetValue(path, out asset);

        }

        /// <summary>
        /// On a cache hit the request is already done when returned and has no callback. On a miss
        /// it completes later in LoadResourceTask.
        /// </summary>
        public ZAsyncRequest<T> GetResourceAsync<T>(string path) where T : Object
        {
            m_ReferenceCounter.RetainReference(path);
            var req = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<ZAsyncRequest<T>>();
            req.onLoadFinish = null;

            Object asset;
            if (m_Caches.TryGetValue(path, out asset))
            {
                req.asset = asset as T;
                req.isDone = true;
            }
            else
            {
                StartCoroutine(LoadResourceTask<T>(path, req));
            }
            return req;
        }

        /// <summary>
        /// On a cache hit the callback runs synchronously, before this method returns.
        /// </summary>
        public void GetResourceAsync<T>(string path, ZAsyncRequest<T>.OnAsyncLoadFinish callback) where T : Object
        {
            m_ReferenceCounter.RetainReference(path);
            var req = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<ZAsyncRequest<T>>();
            req.onLoadFinish = callback;

            Object asset;
            if (m_Caches.TryGetValue(path, out asset))
            {
                req.asset = asset as T;
                req.isDone = true;
                Callback(path, req);
            }
            else
            {
                StartCoroutine(LoadResourceTask<T>(path, req));
            }
        }


        /// <summary>
        /// On a miss the object is loaded synchronously and cached even if the load returned null.
        /// ClearInvalidCaches later removes such entries.
        /// </summary>
        public T GetResource<T>(string path) where T : Object
        {
            m_ReferenceCounter.RetainReference(path);
            Object asset;
            if (!m_Caches.TryGetValue(path, out asset))
            {
                asset = GResources.Load<T>(path);
                m_Caches[path] = asset;
            }
            return asset as T;
        }


        void Callback<T>(string path, ZAsyncRequest<T> data) where T : Object
        {
            if (data.onLoadFinish != null)
            {
                data.onLoadFinish(path, data.asset);
            }
        }

        /// <summary>
        /// Stores an object without retaining a reference to its path.
        /// </summary>
        public void AddItemToCache(string path, Object item)
        {
            m_Caches[path] = item;
        }

        //引用减1
        public void ReleaseCache(string path)
        {
            m_ReferenceCounter.ReleaseReference(path);
        }

        public void RemoveCache(string path, bool unloadImmediately = false)
        {
            if (m_Caches.ContainsKey(path))
            {
                m_ReferenceCounter.RemoveRecord(path);  //移除引用计数器里面的记录

                m_Caches.Remove(path);

                GResources.UnLoad(path, unloadImmediately);
            }
        }

        //清除那些已经经卸载了或是无效的数据
        public void ClearInvalidCaches()
        {
            // Keys are collected first because the dictionary cannot change while it is
            // enumerated. The null check uses UnityEngine.Object equality, so destroyed objects
            // match too.
            List<string> removeList = ListPool<string>.Get();
            foreach (var kv in m_Caches)
            {
                if (kv.Value == null)
                {
                    removeList.Add(kv.Key);
                }
            }
            foreach (var key in removeList)
            {
                //移除引用计数器里面的记录
                m_ReferenceCounter.RemoveRecord(key);
                m_Caches.Remove(key);
                GResources.UnLoad(key);
            }

            ListPool<string>.Release(removeList);
        }

        public void ClearCaches()
        {
            foreach (var kv in m_Caches)
            {
                //移除引用计数器里面的记录
                m_ReferenceCounter.RemoveRecord(kv.Key);
                GResources.UnLoad(kv.Key);
            }

            // The dictionary is cleared only after the loop because it is still being enumerated
            // inside it.
            m_Caches.Clear();
        }

        //手动清理那些已经被释放了的引用计数
        public void ClearUnusedCaches()
        {
            m_ReferenceCounter.ClearUnusedRecords();
        }

        IEnumerator LoadResourceTask<T>(string path, ZAsyncRequest<T> req) where T : Object
        {
            if (!m_LoadingResources.Contains(path))
            {
                m_LoadingResources.Add(path);

                // The shared load runs with canCancel false, so the scheduler cannot drop it while
                // other requests wait on this path. The result is cached even when it is null.
                var tmpReq = GResources.LoadAsync<T>(path, RunnablePriority.Default, false);
                yield return tmpReq;

                m_Caches[path] = tmpReq.asset;

                // A cancelled request gives back the reference taken when it was issued, and is
                // recycled here instead of being completed.
                if (req.isCanceled)
                {
                    // 如果没有缓存需求，那么资源加载完成后就立刻释放掉。
                    m_ReferenceCounter.ReleaseReference(path);
                    req.Recycle();
                }
                else
                {
                    req.asset = tmpReq.asset;
                    req.isDone = true;
                    Callback(path, req);
                }

                tmpReq.Recycle();


                m_LoadingResources.Remove(path);
            }
            else
            {
                // The do-while waits at least one frame, then keeps waiting until the owning
                // coroutine clears the path.
                do
                {
                    yield return null;
                } while (m_LoadingResources.Contains(path));

                if (req.isCanceled)
                {
                    // 如果没有缓存需求，那么资源加载完成后就立刻释放掉。
                    m_ReferenceCounter.ReleaseReference(path);
                    req.Recycle();
                }
                else
                {
                    req.asset = m_Caches[path] as T;
                    req.isDone = true;
                    Callback(path, req);
                }
            }
        }


        void OnItemNeedRemove(string path)
        {
            if (m_Caches.ContainsKey(path))
            {
                m_Caches.Remove(path);
                GResources.UnLoad(path, true);
            }
        }

        void CullUpdate()
        {
            m_ReferenceCounter.Update();
        }


        Dictionary<string, Object> m_Caches = new Dictionary<string, Object>();
        HashSet<string> m_LoadingResources = new HashSet<string>();
        ReferenceCounter<string> m_ReferenceCounter = new ReferenceCounter<string>();
    }
}
