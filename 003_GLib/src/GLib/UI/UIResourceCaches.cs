/*
 * Reference-counted tracking of UI resources per window. Each load finds the CWindowRoot on or
 * above the given GameObject and records the path under that root window's model. The path's count
 * rises only the first time a window records it. RecycleResource and the forced or swept removals
 * lower the counts and call ResManager.ReleaseRes when a count reaches zero. A non-forced removal
 * stamps the window as vacant. Its paths are released only when the distinct paths exceed
 * m_MaxCacheCount and the window has been vacant long enough without a live window item.
 * OnWindowShow drops the stamp.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GLib.Common;

namespace GLib.UI
{
    public class UIResourceCaches : MonoBehaviourEX<UIResourceCaches>
    {
        /// <summary>
        /// Seconds of real time a window must stay vacant before its resources can be swept.
        /// </summary>
        const float REGULAR_RECYC_TIME = 10;//强制资源回收时间
        //最大缓存保持数量
        int m_MaxCacheCount = 30;
        /// <summary>
        /// Maps each path to the number of windows currently recording it. Its key count is the
        /// cache size checked against m_MaxCacheCount.
        /// </summary>
        Dictionary<string, int> m_CachePathRefCount = null;
        // Use this for initialization
        public override void Awake()
        {
            // All four tracking collections are created here, so every tracking method needs Awake
            // to have run.
            base.Awake();
            m_windowCachesPath = new Dictionary<WindowModel, List<string>>();
            delModel = new List<WindowModel>();
            m_VacantReourceRecycle = new Dictionary<WindowModel, float>();
            m_CachePathRefCount = new Dictionary<string, int>();
        }

        //加载接口
        /// <summary>
        /// 加载资源
        /// </summary>
        /// <typeparam name="T">资源类型</typeparam>
        /// <param name="current">当前gameobject</param>
        /// <param name="path">资源摘要路径</param>
        /// <param name="data">加载结果</param>
        /// <returns>加载成功返回true</returns>
        public bool GetResource<T>(GameObject current, string path, ref T data)
        where T : UnityEngine.Object
        {
            // Tracking happens only on a successful load, so a failed load leaves no count to
            // release later.
            data = GlobalGame.Instance.ResManager.LoadResource<T>(path);
            var r = data != null;
            if (r)
            {
                GetWindowRootACache(current, path);
            }
            return r;
        }
        
        
        /// <summary>
        /// 加载资源
        /// </summary>
        /// <typeparam name="T">资源类型</typeparam>
        /// <param name="current">当前gameobject</param>
        /// <param name="path">资源摘要路径</param>
        /// <returns>加载成功返回资源对象</returns>
        public T GetResource<T>(GameObject current, string path)
        where T : UnityEngine.Object
        {
            // Same as the ref overload: only a non-null result is recorded against the window.
            var r = GlobalGame.Instance.ResManager.LoadResource<T>(path);
            if (r != null)
            {
                GetWindowRootACache(current, path);
            }
            return r;
        }

        /// <summary>
        /// 加载资源（异步请求）
        /// </summary>
        /// <typeparam name="T">资源类型</typeparam>
        /// <param name="current">当前gameobject</param>
        /// <param name="path">资源摘要路径</param>
        /// <param name="callback">加载完成回调接口</param>
        /// <param name="canCancel">是否可中断</param>
        public void GetResourceAsync<T>(GameObject current, string path, ZAsyncRequest<T>.OnAsyncLoadFinish callback, bool canCancel = false)
        where T : UnityEngine.Object
        {
            // The path is recorded as soon as the request is made, before the load finishes and
            // even if it later fails. A later release therefore still calls ReleaseRes for it.
            GlobalGame.Instance.ResManager.LoadResourceAsync(path, callback, canCancel);
            GetWindowRootACache(current, path);
        }

        /// <summary>
        /// 加载资源（异步请求）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="current"></param>
        /// <param name="path"></param>
        /// <param name="canCancel"></param>
        /// <returns></returns>
        public ZAsyncRequest<T> GetResourceAsync<T>(GameObject current, string path, bool canCancel = false)
        where T : UnityEngine.Object
        {
            // Records the path before handing back the request, for the same reason as the
            // callback overload.
            GetWindowRootACache(current, path);
            return GlobalGame.Instance.ResManager.LoadResourceAsync<T>(path, canCancel);
        }

        //移除接口
        /// <summary>
        /// 移除Resource引用对象
        /// </summary>
        /// <param name="path">regist to resourceCaches keys.</param>
        public void RecycleResource(GameObject current, string path)
        {
            // Reverses one window's record of a path. It decrements the count and may release the
            // resource. A path this window never recorded is ignored, so repeated calls cannot
            // lower another window's count.
            if (current == null)
            { return; }
            // The root is searched on the object itself and then its parents, the same lookup used
            // when recording.
            var windowRoot = current.GetComponent<CWindowRoot>();
            if (windowRoot == null)
                windowRoot = current.GetComponentInParent<CWindowRoot>();
            if (windowRoot == null || windowRoot.rootWindow == null)
            { return; }
            List<string> cachesPath = null;
            if (m_windowCachesPath.TryGetValue(windowRoot.rootWindow.gCurrentModel, out cachesPath))
            {
                if (cachesPath.Contains(path))
                {
                    cachesPath.Remove(path);
                    CheckAndRemoveCache(path);
                }
            }
        }
        //缓存相关
        Dictionary<WindowModel, List<string>> m_windowCachesPath = null;
        //临时存储需要清理缓存的model
        List<WindowModel> delModel = null;
        /// <summary>
        /// If no CWindowRoot or root window is found, the resource stays loaded but is never
        /// counted, so no window release will free it.
        /// </summary>
        void GetWindowRootACache(GameObject current, string path)
        {
            if (current == null)
            { return; }
            var windowRoot = current.GetComponent<CWindowRoot>();
            if (windowRoot == null)
                windowRoot = current.GetComponentInParent<CWindowRoot>();
            if (windowRoot == null || windowRoot.rootWindow == null)
            { return; }
            AddCachesPath(windowRoot.rootWindow.gCurrentModel, path);
        }
        /// <summary>
        /// 移除窗口对应资源缓存
        /// </summary>
        public void RemoveResourceCaches(WindowModel parentModel)
        {
            // Non-forced removal: stamps the window as vacant and may sweep old vacant windows.
            OnVacantRecycle(parentModel);
        }
        /// <summary>
        /// 移除窗口对应资源缓存
        /// </summary>
        public void RemoveResourceCaches(WindowModel parentModel, bool isForce)
        {
            // With isForce true, the window's paths are released immediately instead of waiting
            // for a sweep.
            OnVacantRecycle(parentModel, isForce);
        }

        /// <summary>
        /// 缓存窗口新加载资源路径追踪
        /// </summary>
        /// <param name="parentModel"></param>
        /// <param name="path"></param>
        void AddCachesPath(WindowModel parentModel, string path)
        {
            // A window records each path once, so it adds at most one to that path's count. For
            // example, windows A and B each loading "x" twice leave the count at 2.
            List<string> outCachesPath = null;
            if (m_windowCachesPath.TryGetValue(parentModel, out outCachesPath))
            {
                if (!outCachesPath.Contains(path))
                {
                    outCachesPath.Add(path);
                    RetainResourceRefCount(path);
                }
            }
            else
            {
                outCachesPath = new List<string>();
                outCachesPath.Add(path);
                m_windowCachesPath.Add(parentModel, outCachesPath);
                RetainResourceRefCount(path);
            }
        }


        /// <summary>
        /// 资源引用计数
        /// </summary>
        /// <param name="path"></param>
        void RetainResourceRefCount(string path)
        {
            // Counts start at 1 for a new path and rise by one for each further window that
            // records it.
            if (m_CachePathRefCount.ContainsKey(path))
            {
                m_CachePathRefCount[path] ++;
            }
            else
            {
                m_CachePathRefCount.Add(path, 1);
            }
        }

        /// <summary>
        /// Decrements the path's count. At zero it releases the resource and removes the key. For
        /// example, 2 → 1 keeps the resource loaded, and 1 → 0 releases it. A path that was never
        /// counted is released directly.
        /// </summary>
        void CheckAndRemoveCache(string path)
        {
            if (m_CachePathRefCount.ContainsKey(path))
            {
                m_CachePathRefCount[path]--;
                var iLeft = m_CachePathRefCount[path];
                if (iLeft <= 0)
                {
                    GlobalGame.Instance.ResManager.ReleaseRes(path);
                    m_CachePathRefCount.Remove(path);
                }
            }
            else
            {
                GlobalGame.Instance.ResManager.ReleaseRes(path);
            }
        }

        //资源引用回收处理
        public void OnWindowShow(WindowModel win)
        {
            // A reshown window is no longer vacant, so a later sweep will not release the paths it
            // still records.
            if (m_VacantReourceRecycle.ContainsKey(win))
                m_VacantReourceRecycle.Remove(win);
        }
        /// <summary>
        /// 对应窗口资源引用回收
        /// </summary>
        /// <param name="win"></param>
        void OnVacantRecycle(WindowModel win, bool isForce = false)
        {
            // With isForce the window's paths are released at once; otherwise recycling only
            // starts once more than m_MaxCacheCount distinct paths are counted, and then it
            // releases windows hidden over REGULAR_RECYC_TIME seconds ago and destroyed since.
            delModel.Clear();
            // Forced branch: releases each recorded path once, drops the window's list and queues
            // its stamp for removal.
            if (isForce)
            {
                List<string> caches = null;
                if (m_windowCachesPath.TryGetValue(win, out caches))
                {
                    for (int i = 0; i < caches.Count; i++)
                    {
                        CheckAndRemoveCache(caches[i]);
                    }
                    m_windowCachesPath.Remove(win);
                    delModel.Add(win);
                }
            }
            else
            {
                // Only the first vacancy is stamped and later calls do not refresh it, so elapsed
                // time runs from the first non-forced removal. Windows with nothing recorded are
                // never stamped.
                if (m_windowCachesPath.ContainsKey(win) && !m_VacantReourceRecycle.ContainsKey(win))
                {
                    m_VacantReourceRecycle.Add(win, Time.realtimeSinceStartup);
                }
                // The sweep starts only when more distinct paths are counted than the limit, for
                // example 31 > 30.
                if (m_CachePathRefCount.Keys.Count > m_MaxCacheCount)
                {
                    float nowTime = Time.realtimeSinceStartup;
                    // Swept windows are collected in delModel rather than removed from
                    // m_VacantReourceRecycle here. Removing entries from a Dictionary while
                    // enumerating it throws.
                    foreach (var pair in m_VacantReourceRecycle)
                    {
                        // Example: an entry stamped at 100.0 s is eligible once
                        // realtimeSinceStartup passes 110.0 s. A window that still has its view
                        // item is only hidden and keeps its resources for its next show.
                        if (nowTime - pair.Value > REGULAR_RECYC_TIME && UIManager.Instance.GetWindowItem(pair.Key) == null)
                        {
                            List<string> caches = null;
                            if (m_windowCachesPath.TryGetValue(pair.Key, out caches))
                            {
                                for (int i = 0; i < caches.Count; i++)
                                {
                                    CheckAndRemoveCache(caches[i]);
                                }
                                m_windowCachesPath.Remove(pair.Key);
                                delModel.Add(pair.Key);
                            }
                        }
                    }
                }
            }
            // Stamps are removed only after enumeration ends. This also clears the stamp of a
            // force-removed window.
            if (delModel != null && delModel.Count > 0)
            {
                for (int i = 0; i < delModel.Count; i++)
                {
                    m_VacantReourceRecycle.Remove(delModel[i]);
                }
                delModel.Clear();
            }
        }
        /// <summary>
        /// 窗口资源引用记录
        /// </summary>
        Dictionary<WindowModel, float> m_VacantReourceRecycle = null;


        #region 常用接口
        /// <summary>
        /// 加载资源
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public Sprite LuaGetResource(GameObject current, string path)
        {
            // Sprite-typed wrappers around the generic loaders. They take part in the same window
            // tracking.
            return GetResource<Sprite>(current, path);
        }
        /// <summary>
        /// 加载资源
        /// </summary>
        /// <param name="path"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool LuaGetResource(GameObject current, string path, ref Sprite data)
        {
            return GetResource<Sprite>(current, path, ref data);
        }
        //异步加载
        public void LuaGetResourceAsync(GameObject current, string path, LuaOnAsyncLoadFinish callback)
        {
            // The callback runs whether or not loading succeeded. It receives the path and the
            // sprite, or null when none was loaded.
            GetResourceAsync<Sprite>(current, path, (string p, Sprite asset) =>
            {
                if (asset != null)
                {
                    callback(p, asset);
                }
                else
                    callback(p, null);
            });
        }

        /// <summary>
        /// Sprite-only callback signature for LuaGetResourceAsync.
        /// </summary>
        public delegate void LuaOnAsyncLoadFinish(string path, Sprite r);
        #endregion
    }
}
