/*
 * Resolves configured skin IDs to prefab instances from the spawn pool, scaling each new instance
 * and optionally swapping its material, and keeps a use count for every prefab and material path
 * it touches. GetSkinAsync either completes the request at once or hands it to the LoadSkinAsync
 * coroutine, which can substitute a fallback skin when the prefab fails to load. RecycleSkin
 * undoes the scale and material change and returns the instance to the pool. Each retain of a path
 * is balanced by a release. At zero uses a path is either cleared at once or timestamped, and
 * Update trims one such idle path per frame once the cache grows past its thresholds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace GLib.Render
{
    public class ZSkinManager : MonoBehaviourEX<ZSkinManager>
    {
        //皮肤信息表
        private Dictionary<int, SkinInfo> m_SkinInfos;
        //正在加载和已经加载的缓存信息
        private Dictionary<string, CacheInfo> m_CacheInfos;
        //缓存信息池
        private ObjectPool<CacheInfo> m_CacheInfoPool;  
        //单个皮肤最大缓存量（包括1个正在使用的）
        private const int MAX_NUM_EACH_SKIN = 10;
        //皮肤缓存管理的最大数量
        private const int MAX_CACHE_NUM = 40;
        //尝试清理缓存的门槛
        private const int MAX_CACHE_NUM_BEFORE_CUT = 20;
        //降至清理水位线之前将一直被缓存的资源
        private const int IDLE_TIME_BEFORE_CUT = 8;

        #region 公用接口
        public override void Awake()
        {
            base.Awake();
            m_SkinInfos = new Dictionary<int, SkinInfo>();
            m_CacheInfos = new Dictionary<string, CacheInfo>();
            m_CacheInfoPool = new ObjectPool<CacheInfo>();
        }
        /// <summary>
        /// Clears at most one entry per frame. Above 40 entries, any unused entry goes regardless
        /// of idle time; above 20, only an entry unused for more than 8 seconds. For example, with
        /// 25 entries, one released 10 s ago is cleared.
        /// </summary>
        public void Update()
        {
            float cacheAdjust = 1f;
            if (m_CacheInfos.Count > MAX_CACHE_NUM * cacheAdjust)
                CutUnusedSkinCache(0f);
            else if (m_CacheInfos.Count > MAX_CACHE_NUM_BEFORE_CUT * cacheAdjust)
                CutUnusedSkinCache(IDLE_TIME_BEFORE_CUT * cacheAdjust);
        }
        public void InitData()
        {
            // Entries with the same Id overwrite earlier ones. Material path, fallback ID, mount
            // actions and needCache keep their defaults here, so skins from this table get no
            // material swap and no fallback.
            var allModel = GLib.Common.GlobalGame.Instance.SchemeCenter.GetEntityInfo().GetAllModel();
            for (int i = 0; i < allModel.Items.Count; i++)
            {
                var guiModelItem = allModel.Items[i];
                if (guiModelItem == null)
                    continue;
                SkinInfo info = new SkinInfo();
                info.skinID = guiModelItem.Id;
                info.prefabPath = guiModelItem.PrefabPath;
                info.scale = guiModelItem.Scale;
                info.originLocalScale = Vector3.one;

                m_SkinInfos[info.skinID] = info;
            }
        }
        /// <summary>
        /// Returns true for any known skin ID, even when both actions are null.
        /// </summary>
        public bool TryGetMountAction(int skinID, out string mountAction1, out string mountAction2)
        {
            mountAction1 = null;
            mountAction2 = null;
            SkinInfo skinInfo;
            if (m_SkinInfos.TryGetValue(skinID, out skinInfo))
            {
                mountAction1 = skinInfo.mountAction1;
                mountAction2 = skinInfo.mountAction2;
                return true;
            }
            return false;
        }
        /// <summary>
        /// True only when the ID is configured and its prefab path exists in resources.
        /// </summary>
        public bool Exist(int skinID)
        {
            SkinInfo info;
            if (m_SkinInfos.TryGetValue(skinID, out info))
            {
                return GResources.Exists(info.prefabPath);
            }
            return false;
        }
        /// <summary>
        /// Starts PreloadSkinTask, which loads the skin and immediately recycles it.
        /// </summary>
        public void PreloadSkin(int skinID, bool rttMode)
        {
            StartCoroutine(PreloadSkinTask(skinID, rttMode));
        }
        /// <summary>
        /// 获取异步请求皮肤信息
        /// </summary>
        /// <param name="skinID">皮肤资源ID</param>
        /// <param name="rttMode">是否为RTT模式</param>
        /// <returns></returns>
        public ZAsyncRequest<GameObject> GetSkinAsync(int skinID, bool rttMode)
        {
            SkinInfo skinInfo;
            var skinReq = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<ZAsyncRequest<GameObject>>();
            if (m_SkinInfos.TryGetValue(skinID, out skinInfo))
            {
                // Once a fallback has been used for this ID, requests go straight to the
                // fallback's info, so the retained paths match those RecycleSkin will release.
                if (skinInfo.fallbackResApplyed)
                {
                    m_SkinInfos.TryGetValue(skinInfo.fallBackResID, out skinInfo);
                }
                var prefabReq = MonoBehaviourEX<GSpawnPool>.Instance.GetItemAsync(skinInfo.prefabPath, RunnablePriority.Important);
                // The prefab path is retained before the result is known; a null asset releases it
                // again below.
                RetainCacheUsedCount(skinInfo.prefabPath, skinInfo.needCache, false);
                //当材质存在时
                if (!string.IsNullOrEmpty(skinInfo.matPath))
                {
                    //load native res
                    var matReq = MonoBehaviourEX<ResourceCaches>.Instance.GetResourceAsync<Material>(skinInfo.matPath);
                    RetainCacheUsedCount(skinInfo.matPath, skinInfo.needCache, true);
                    //立即完成
                    if ((prefabReq.isDone && matReq.isDone))
                    {
                        if (prefabReq.asset != null)
                        {
                            OnSkinGameObjectCreated(skinInfo, prefabReq.asset);
                            if (matReq.asset != null)
                            {
                                ChangeSkinMaterial(skinInfo, prefabReq.asset, matReq.asset);
                            }
                            else
                            {
                                ReleaseCacheUsedCount(skinInfo.matPath);
                            }
                        }
                        else
                        {
                            ReleaseCacheUsedCount(skinInfo.prefabPath);
                        }
                        skinReq.isDone = true;
                        skinReq.asset = prefabReq.asset;
                        prefabReq.Recycle();
                        matReq.Recycle();
                    }
                    else
                    {
                        // The returned request is completed later by the coroutine.
                        StartCoroutine(LoadSkinAsync(skinInfo, skinReq, prefabReq, matReq));
                    }
                }
                else
                {
                   if ((prefabReq.isDone))
                    {
                        if (prefabReq.asset != null)
                            OnSkinGameObjectCreated(skinInfo, prefabReq.asset);
                        else
                            ReleaseCacheUsedCount(skinInfo.prefabPath);

                        skinReq.asset = prefabReq.asset;
                        skinReq.isDone = true;
                        prefabReq.Recycle();
                    }
                    else
                    {
                        StartCoroutine(LoadSkinAsync(skinInfo, skinReq, prefabReq));
                    }
                }
            }
            else
            {
                // An unknown ID yields an already finished request with a null asset.
                skinReq.isDone = true;
                skinReq.asset = null;
            }
            return skinReq;
        }
        /// <summary>
        /// Reverses GetSkinAsync for one instance. If a swap was recorded, it restores the
        /// renderer's original material and releases the material ref. It then restores the
        /// original local scale, returns the instance to the spawn pool and releases the prefab
        /// ref. A null skin or an unknown ID changes nothing.
        /// </summary>
        public void RecycleSkin(int skinID, GameObject skin)
        {
            SkinInfo skinInfo;
            if (m_SkinInfos.TryGetValue(skinID, out skinInfo))
            {
                if (skin != null)
                {
                    if (skinInfo.fallbackResApplyed)
                    {
                        m_SkinInfos.TryGetValue(skinInfo.fallBackResID, out skinInfo);
                    }
                    //换皮则需要还原原来的材质球，还原数量
                    if (skinInfo.originMaterial != null)
                    {
                        var skinRenderer = GetRendererFromSkin(skin);
                        if (skinRenderer != null)
                        {
                            skinRenderer.sharedMaterial = skinInfo.originMaterial;
                        }
                        ReleaseCacheUsedCount(skinInfo.matPath);
                    }
                    skin.transform.localScale = skinInfo.originLocalScale;
                    MonoBehaviourEX<GSpawnPool>.Instance.RecycleGameObjectItemToCaches(skinInfo.prefabPath, skin, true, true);
                    ReleaseCacheUsedCount(skinInfo.prefabPath);
                }
            }
        }
        /// <summary>
        /// Adds a use to a skin's paths without loading anything; the material counts only once a
        /// swap has recorded originMaterial. Pair each call with ReleaseSkinRef.
        /// </summary>
        public void RetainSkinRef(int skinID)
        {
            SkinInfo skinInfo;
            if (m_SkinInfos.TryGetValue(skinID, out skinInfo))
            {
                if (skinInfo.originMaterial != null)
                    RetainCacheUsedCount(skinInfo.matPath, skinInfo.needCache, true);
                RetainCacheUsedCount(skinInfo.prefabPath, skinInfo.needCache, false);
            }
        }
        public void ReleaseSkinRef(int skinID)
        {
            SkinInfo skinInfo;
            if (m_SkinInfos.TryGetValue(skinID, out skinInfo))
            {
                if (skinInfo.originMaterial != null)
                    ReleaseCacheUsedCount(skinInfo.matPath);
                ReleaseCacheUsedCount(skinInfo.prefabPath);
            }
        }
        /// <summary>
        /// Keys are collected first because ClearCache removes entries, and removing from
        /// m_CacheInfos inside its own foreach would throw.
        /// </summary>
        public void ClearUnusedCache()
        {
            var dic = new Dictionary<string, CacheInfo>();
            foreach (var pair in m_CacheInfos)
            {
                if (pair.Value.usedCount == 0)
                {
                    dic.Add(pair.Key, pair.Value);
                }
            }
            foreach (var pair in dic)
            {
                ClearCache(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Clearing the fallback flags makes the next request for each skin try its own prefab
        /// again.
        /// </summary>
        public void OnResourcesStateChanged()
        {
            foreach (var pair in m_SkinInfos)
            {
                pair.Value.fallbackResApplyed = false;
            }
        }
        #endregion

        #region 私有部分
        //完成异步的部分
        private IEnumerator LoadSkinAsync(SkinInfo skinInfo, ZAsyncRequest<GameObject> skinReq, ZAsyncRequest<GameObject> prefabReq, ZAsyncRequest<Material> matReq = null)
        {
            //加载skinprefab),然后再将其设置到组件中
            skinReq.onCanceled = delegate (int reqID, GameObject skinObj)
            {
                // A skin passed to the cancel callback goes back through RecycleSkin, restoring
                // scale and material and releasing its refs.
                if (skinObj != null)
                {
                    RecycleSkin(skinInfo.skinID, skinObj);
                }
            };
            while (!prefabReq.isDone)
            {
                yield return null;
            }
            // The prefab request is recycled as soon as its asset has been taken.
            var skin = prefabReq.asset;
            prefabReq.Recycle();

            // A failed prefab releases its own ref and any pending material request before a
            // fallback is tried.
            if (skin == null)
            {
                ReleaseCacheUsedCount(skinInfo.prefabPath);
                if (matReq != null)
                {
                    matReq.Recycle();
                    matReq = null;

                    ReleaseCacheUsedCount(skinInfo.matPath);
                }
                // A fallback is tried only when the request is still live and the fallback ID is
                // not -1 and exists in the table.
                if (!skinReq.isCanceled && skinInfo.fallBackResID != -1 && m_SkinInfos.TryGetValue(skinInfo.fallBackResID, out var fallBackInfo))
                {
                    prefabReq = MonoBehaviourEX<GSpawnPool>.Instance.GetItemAsync(fallBackInfo.prefabPath, RunnablePriority.Important);
                    RetainCacheUsedCount(fallBackInfo.prefabPath, fallBackInfo.needCache, false);
                    if (!prefabReq.isDone)
                    {
                        yield return prefabReq;
                    }
                    skin = prefabReq.asset;
                    if (skin != null)
                    {
                        // The flag is set on the original info, so later GetSkinAsync and
                        // RecycleSkin calls for this ID use the fallback. skinInfo is then
                        // replaced, so the scaling, material swap and recycling below act on the
                        // fallback's paths.
                        skinInfo.fallbackResApplyed = true;

                        if (!string.IsNullOrEmpty(fallBackInfo.matPath))
                        {
                            //load native res
                            RetainCacheUsedCount(fallBackInfo.matPath, fallBackInfo.needCache, true);
                            matReq = MonoBehaviourEX<ResourceCaches>.Instance.GetResourceAsync<Material>(fallBackInfo.matPath);
                        }
                        skinInfo = fallBackInfo;
                    }
                    else
                    {
                        ReleaseCacheUsedCount(fallBackInfo.prefabPath);
                    }
                    prefabReq.Recycle();
                }
            }
            // Scale is applied at once. If a material was requested, the coroutine keeps waiting
            // for it, then swaps it in or releases its ref.
            if (skin != null)
            {
                //立即完成
                OnSkinGameObjectCreated(skinInfo, skin);
                //只剩下材质加载完成情况了，还需要协程处理。所以说这个资源没做成工程化
                if (matReq != null)
                {
                    while (!matReq.isDone)
                    {
                        yield return null;
                    }
                    if (matReq.asset != null)
                        ChangeSkinMaterial(skinInfo, skin, matReq.asset);
                    else
                        ReleaseCacheUsedCount(skinInfo.matPath);
                    matReq.Recycle();
                }
            }
            // A request canceled during loading recycles the finished skin and the request itself
            // instead of publishing the result.
            if (skinReq.isCanceled)
            {
                if (skin != null)
                {
                    RecycleSkin(skinInfo.skinID, skin);
                }
                skinReq.Recycle();
            }
            else
            {
                skinReq.isDone = true;
                skinReq.asset = skin;
            }
        }
        /// <summary>
        /// Clears the first unused entry, in dictionary order, whose idle time exceeds the limit.
        /// With limit 8, an entry released at time 100 is cut once the time passes 108. The loop
        /// breaks before clearing because ClearCache modifies the dictionary.
        /// </summary>
        private void CutUnusedSkinCache(float idleTimeBeforeCut)
        {
            string cutKey = string.Empty;
            foreach (var pair in m_CacheInfos)
            {
                if (pair.Value.usedCount == 0)
                {
                    if (UnityEngine.Time.time - pair.Value.lastUseTime > idleTimeBeforeCut)
                    {
                        cutKey = pair.Key;
                        break;
                    }
                }
            }
            if (!string.IsNullOrEmpty(cutKey))
            {
                var cacheInfo = m_CacheInfos[cutKey];
                ClearCache(cutKey, cacheInfo);
            }
        }
        //换皮肤部分
        private void ChangeSkinMaterial(SkinInfo info, GameObject skin, Material mat)
        {
            var renderer = GetRendererFromSkin(skin);
            if (info.originMaterial == null)
            {
                info.originMaterial = renderer.sharedMaterial;
            }
            renderer.sharedMaterial = mat;
        }
        /// <summary>
        /// Stores the scale before multiplying so that RecycleSkin can undo it: a prefab at (1,1,1)
        /// with scale 1.5 becomes (1.5,1.5,1.5) and recycles back to (1,1,1). There is one stored
        /// value per skin ID, so the most recently created instance's original scale is kept.
        /// </summary>
        private void OnSkinGameObjectCreated(SkinInfo info, GameObject go)
        {
            info.originLocalScale = go.transform.localScale;
            go.transform.localScale *= info.scale;
        }

        /// <summary>
        /// Applies the same scaling to an instance obtained elsewhere; an unknown ID leaves the
        /// instance unscaled.
        /// </summary>
        public void OnRobotSkinGameObjectCreated(int skinID, GameObject go)
        {
            SkinInfo info;
            if (m_SkinInfos.TryGetValue(skinID, out info))
            {
                info.originLocalScale = go.transform.localScale;
                go.transform.localScale *= info.scale;
            }
        }

        private SkinnedMeshRenderer GetRendererFromSkin(GameObject skin)
        {
            var renderer = skin.GetComponentInChildren<SkinnedMeshRenderer>();
            return renderer;
        }
        //负责材质球和预制体的缓存
        private void RetainCacheUsedCount(string resPath, bool needCahce, bool nativeRes)
        {
            CacheInfo cacheInfo;
            if (!m_CacheInfos.TryGetValue(resPath, out cacheInfo))
            {
                cacheInfo = m_CacheInfoPool.Get();
                cacheInfo.delImmediatelyWhenNotUsed = !needCahce;
                cacheInfo.nativeResource = nativeRes;
                m_CacheInfos.Add(resPath, cacheInfo);
                MonoBehaviourEX<GSpawnPool>.Instance.SetItemMaxAmount(resPath, MAX_NUM_EACH_SKIN, false);
            }
            cacheInfo.usedCount++;
        }
        /// <summary>
        /// Unknown paths are ignored. A count of 2 drops to 1 and stamps lastUseTime. At 0, a path
        /// marked for immediate deletion is cleared at once; any other path is stamped and left for
        /// Update to trim.
        /// </summary>
        private void ReleaseCacheUsedCount(string resPath)
        {
            CacheInfo cacheInfo;
            if (m_CacheInfos.TryGetValue(resPath, out cacheInfo))
            {
                cacheInfo.usedCount--;
                if (cacheInfo.usedCount == 0 && cacheInfo.delImmediatelyWhenNotUsed)
                {
                    ClearCache(resPath, cacheInfo);
                }
                else
                {
                    cacheInfo.lastUseTime = UnityEngine.Time.time;
                }
            }
        }
        /// <summary>
        /// Returns the entry to the pool, drops the key and frees the resource from the store it
        /// came from: ResourceCaches for materials, the spawn pool for prefabs.
        /// </summary>
        private void ClearCache(string resPath, CacheInfo cacheInfo)
        {
            m_CacheInfoPool.Release(cacheInfo);
            m_CacheInfos.Remove(resPath);
            if (cacheInfo.nativeResource)
            {
                MonoBehaviourEX<ResourceCaches>.Instance.RemoveCache(resPath, true);
            }
            else
            {
                MonoBehaviourEX<GSpawnPool>.Instance.ClearCachesPool(resPath, true);
            }
        }

        #endregion
        #region 临时测试
        /// <summary>
        /// Loads and then immediately recycles the skin, leaving its instance in the spawn pool and
        /// its cache entry at zero uses until it is trimmed.
        /// </summary>
        private IEnumerator PreloadSkinTask(int skinID, bool rttMode)
        {
            var reqSkin = GetSkinAsync(skinID, rttMode);
            yield return reqSkin;
            if (reqSkin.asset != null)
                RecycleSkin(skinID, reqSkin.asset);
            reqSkin.Recycle();
        }

        private class SkinInfo
        {
            public int skinID;
            public float scale;
            public string prefabPath;
            public string matPath;
            /// <summary>
            /// -1 means the skin has no fallback.
            /// </summary>
            public int fallBackResID = -1;
            public bool needCache = true;
            /// <summary>
            /// Set when a load of this skin fell back to its fallback; cleared by
            /// OnResourcesStateChanged.
            /// </summary>
            public bool fallbackResApplyed = false;

            /// <summary>
            /// The prefab's own material, recorded on the first swap and restored on recycle.
            /// </summary>
            public Material originMaterial;
            public Vector3 originLocalScale;
            public string mountAction1;
            public string mountAction2;
        }
        private class CacheInfo
        {
            public float lastUseTime;
            public int usedCount;
            public bool delImmediatelyWhenNotUsed = false;
            public bool nativeResource = false;
        }
        #endregion
    }
}
