/*
 * Loads Unity asset bundles and the assets inside them by path, and tracks each loaded bundle with
 * reference counts. The index comes first: Init, InitSync or Reset reads the ABdata.asset record
 * from bundle 0 and builds the maps from asset to bundle and from bundle to dependencies.
 * LoadAsset then turns a path into a bundle id, creates or updates an AssetBundleCache, and starts
 * loads for the basic dependency bundles. After that it hands the work to a sync, async or
 * callback load function that shares the LoadFunc signature. UnLoad, ReleaseCache and ClearCaches
 * lower the counts, release dependencies and unload bundles once the counts allow it.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Path = System.IO.Path;

namespace GLib
{
    public class GAssetBundleLoader : IGAssetLoader
    {
        /// <summary>
        /// Passed to EncryptUtil.DecryptWithAES when LoadAssetSync opens a bundle listed in
        /// m_EncryptsAssetBundles.
        /// </summary>
        public const string EncryptPassWord = "Test Key";//加解密方法的暗码


        /// <summary>
        /// Turns asset path strings into the int ids used as keys of m_AssetMap. It is built in
        /// InitFromABDatas from the ABData path hash data, so it stays null until a manifest with
        /// data has been read.
        /// </summary>
        public StringHashPool m_AssetHashPool;
        /// <summary>
        /// Keyed by bundle id. An entry exists both for bundles that were asked for directly
        /// (loadByManual) and for bundles that are only present as dependencies of another bundle.
        /// </summary>
        public Dictionary<int, GAssetBundleLoader.AssetBundleCache> assetBundleCaches;                  //缓存的assetbundle
        /// <summary>
        /// Bundle id to the task that is currently meant to load that bundle. InitAssetLoadTask
        /// writes it, LoadAssetSync removes it, and the sync path checks it to finish dependencies
        /// that are still pending.
        /// </summary>
        public Dictionary<int, GAssetBundleTask> loadingAssetBundles;   //正在加载的assetbundle请求..
        private CoroutinePoolExecutor m_CoroutinePoolExcutor;

        /// <summary>
        /// Asset id to its bundle id and in-bundle asset name. A null value here, or in
        /// m_DependencyMap, is how every public entry point detects that the loader has not been
        /// initialised.
        /// </summary>
        private Dictionary<int, ResUtil.AssetData> m_AssetMap;                                //资源映AssetBundle表
        /// <summary>
        /// Shares the set owned by ResourceConfigManager instead of copying it, so changes made
        /// there are seen here.
        /// </summary>
        private HashSet<int> m_EncryptsAssetBundles;                    //加密的assetbundle表
        private Dictionary<int, string> m_MainAssetMaps;                //主资源表
        /// <summary>
        /// Bundle id to the bundles it needs loaded first. These are loaded eagerly and
        /// reference-counted.
        /// </summary>
        private Dictionary<int, HashSet<int>> m_DependencyMap;            //依赖基础表
        /// <summary>
        /// Bundle id to extra dependency bundles. LoadAsset reference-counts these but does not
        /// start loading them, and only looks at them when a basic set also exists.
        /// </summary>
        private Dictionary<int, HashSet<int>> m_ExtDependencyMap;                                               //依赖表
        private MonoBehaviour m_AttachedMono;
        /// <summary>
        /// Reusable scratch list for ClearCaches, because entries cannot be removed from a
        /// Dictionary while it is being enumerated.
        /// </summary>
        private List<int> m_RemovedKeys;




        //AssetBundle路径,分外部和内部
        private string m_AssetBundleRootPathExternal;
        private string m_AssetBundleRootPathInternal;


        //single AssetBundle name format
        private const string SingleAssetBundleNameFormatUnderResource = "gresources/{0}.data";
        private const int MaxAssetBundleCachesCount = 300;                  //最大Cache数
        private const int MaxDependencyCountBeforeWarn = 40;                //依赖数报警线
        private const string ManifestName = "Data";                         //manifest名字
        private const string ResLoadLocationConfigKey = "ResLoadLocation";     //是否使用外部asset

        /// <summary>
        /// Threshold for AddGarbagePressure. The check is strictly greater than, so at weight 1.0
        /// the 201st call triggers the unload.
        /// </summary>
        private const float MAX_GARBAGE_PRESSURE_BEFORE_UNLOAD = 200.0f;
        private float m_GarbagePressureCount = 0.0f;

        private bool m_outputLoadRecord;

        #region implement IGAssetLoader
        /// <summary>
        /// Only wires up the executor and the object pools. Init or InitSync must still run before
        /// any load, because the maps are created there.
        /// </summary>
        public GAssetBundleLoader(MonoBehaviour mono)
        {
            m_AttachedMono = mono;
            m_CoroutinePoolExcutor = new CoroutinePoolExecutor(mono);
            // Sets the executor's core and total pool sizes that async load operations are queued
            // on.
            m_CoroutinePoolExcutor.m_corePoolSize = 5;
            m_CoroutinePoolExcutor.m_PoolSize = 10;

            m_RemovedKeys = new List<int>();

            // Caps how many pooled AssetBundleCache and HashSet<string> objects GSpawnPool keeps,
            // at 50 each.
            MonoBehaviourEX<GSpawnPool>.Instance.SetObjectItemMaxAmount<AssetBundleCache>(50, true);
            MonoBehaviourEX<GSpawnPool>.Instance.SetObjectItemMaxAmount<HashSet<string>>(50, true);
        }

        /// <summary>
        /// Async initialisation. It creates empty cache tables and then waits for the manifest
        /// bundle to load before the maps exist.
        /// </summary>
        public IEnumerator Init()
        {
            assetBundleCaches = new Dictionary<int, GAssetBundleLoader.AssetBundleCache>();
            loadingAssetBundles = new Dictionary<int, GAssetBundleTask>();

            yield return LoadConfigDatas();
        }


        /// <summary>
        /// Reloads the manifest through the async path. The cache and loading tables are left as
        /// they are, so bundles already cached keep their entries.
        /// </summary>
        public IEnumerator Reset()
        {
            yield return LoadConfigDatas();
        }

        /// <summary>
        /// Sync counterpart of Init. It blocks on LoadAssetSync for the manifest and does not read
        /// the RecordAB switch.
        /// </summary>
        public void InitSync()
        {
            assetBundleCaches = new Dictionary<int, GAssetBundleLoader.AssetBundleCache>();
            loadingAssetBundles = new Dictionary<int, GAssetBundleTask>();

            LoadConfigDatasSync();
        }




        /// <summary>
        /// True only if the path is in the asset map and the file of its bundle exists at the
        /// resolved path. Unknown paths return false without touching the disk.
        /// </summary>
        public bool Exists(string path)
        {
            if (m_AssetMap == null || m_DependencyMap == null)
            {
                TRACE.ErrorLn("Asset exist check failed..GResource not inited..");
                return false;
            }

            int hashCode = m_AssetHashPool.GetHash(path);
            ResUtil.AssetData assetData;
            if (!TryGetAssetData(hashCode, out assetData))
            {
                return false;
            }

            ResUtil.Location loc;
            string abPath;
            uint offset;
            // sync is true here, so the lookup is counted as a synchronous use when load recording
            // is on.
            GetAssetBundlePath(assetData.assetBundleName, out loc, out abPath, out offset, true);
            return File.Exists(abPath);
        }


        /// <summary>
        /// Adds the garbage pressure for unloading.  After the accumulated
        /// pressure exceeds 200, the system unloads all unused resources
        /// and resets the counter.
        /// </summary>
        /// <param name="weight">
        /// The amount of garbage to add to the counter.  The default amount is 1.0.
        /// </param>
        public void AddGarbagePressure(float weight = 1.0f)
        {
            m_GarbagePressureCount += weight;
            if (m_GarbagePressureCount > MAX_GARBAGE_PRESSURE_BEFORE_UNLOAD)
            {
                UnityEngine.Resources.UnloadUnusedAssets();
                m_GarbagePressureCount = 0.0f;
            }
        }

        //force unload asset bundle not use with UnLoad etc.
        public void ForceUnLoadAssetBundle(int assetBundle)
        {
            GAssetBundleLoader.AssetBundleCache cache;

            if (assetBundleCaches.TryGetValue(assetBundle, out cache))
            {
                if (cache.assetBundle != null)
                    cache.assetBundle.Unload(true);
                assetBundleCaches.Remove(assetBundle);
            }
        }





        #endregion

        #region implement IAssetLoader
        /// <summary>
        /// Blocking load. It passes sync = true so LoadAsset first finishes any pending dependency
        /// loads. It returns null when the loader is not initialised, the path is unknown, or the
        /// bundle has not been downloaded.
        /// </summary>
        public T Load<T>(string path) where T : UnityEngine.Object
        {
            return LoadAsset<T, T>(path, LoadAssetSync<T>, RunnablePriority.Default, false, true);
        }
        /// <summary>
        /// When LoadAsset gives null (not initialised, unknown path, or not downloaded), a pooled
        /// request that is already done with a null asset is returned, so callers can always yield
        /// on the result.
        /// </summary>
        public GAssetRequest<T> LoadAsync<T>(string path, RunnablePriority priority = RunnablePriority.Default, bool canCancel = true) where T : UnityEngine.Object
        {
            GAssetRequest<T> asyncOp = LoadAsset<T, GAssetRequest<T>>(path, LoadAssetAsync<T>, priority, canCancel, false);
            if (asyncOp == null)
            {
                asyncOp = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<GAssetRequest<T>>();
                asyncOp.asset = default(T);
                asyncOp.isDone = true;
            }
            return asyncOp;
        }

        /// <summary>
        /// In the failure cases the callback runs at once, inside this call, with a null asset
        /// instead of being queued.
        /// </summary>
        public void LoadAsync<T>(string path, GAssetLoadRunnable<T>.OnAssetLoaded callBack, RunnablePriority priority = RunnablePriority.Default, bool canCancel = true) where T : UnityEngine.Object
        {
            GAssetLoadRunnable<T> hanlder = LoadAsset<T, GAssetLoadRunnable<T>>(path, LoadAssetAsyncWithCallBack<T>, priority, canCancel, false);
            if (hanlder != null)
            {
                hanlder.SetCallBack(path, callBack);
            }
            else
            {
                callBack(path, default(T));
            }
        }

        /// <summary>
        /// Lowers the count of live assets for the asset's bundle. When that count was already
        /// zero, ReleaseRefCountForAsset clamps it and returns false, and nothing more happens.
        /// Otherwise the bundle, and the dependencies it holds, may be released; unloadImmediately
        /// picks between a direct unload and the 300-entry threshold check.
        /// </summary>
        public void UnLoad(string path, bool unloadImmediately = false)
        {
            if (m_AssetMap == null || m_DependencyMap == null)
            {
                return;
            }

            int assetName = m_AssetHashPool.GetHash(path);
            ResUtil.AssetData assetData;
            if (!TryGetAssetData(assetName, out assetData))
            {
                return;
            }

            AssetBundleCache assetBundleCache;
            if (assetBundleCaches.TryGetValue(assetData.assetBundleName, out assetBundleCache))
            {
                //ret为false时表明重复卸载....（一般是由于资源清了..但引用没清理导致..)
                bool ret = assetBundleCache.ReleaseRefCountForAsset(assetName);

                if (ret)
                    CheckAndRemoveAssetBundleCache(assetBundleCache, assetData.assetBundleName, unloadImmediately);
            }
        }

        /// <summary>
        /// Only lowers refCountForAssetLoadAgain, which counts toward GetEssentialRefCount. That
        /// lets CheckAndClearCache unload the bundle with Unload(false) while loaded assets stay
        /// alive. Bundles that carry a basic dependency set are left alone.
        /// </summary>
        public void MarkDontNeedLoadAgain(string path)
        {
            if (m_AssetMap == null || m_DependencyMap == null)
            {
                return;
            }

            int assetName = m_AssetHashPool.GetHash(path);
            ResUtil.AssetData assetData;
            if (!TryGetAssetData(assetName, out assetData))
            {
                return;
            }

            AssetBundleCache assetBundleCache;
            if (assetBundleCaches.TryGetValue(assetData.assetBundleName, out assetBundleCache))
            {
                if (assetBundleCache.basicDependAssetBundleSet != null)
                {
                    return;
                }
                else
                {
                    assetBundleCache.ReleaseRefCountForAssetNeedLoadAgain(assetName);

                }

            }
        }

        /// <summary>
        /// Ends one load request on the bundle, then always uses the immediate path. If no asset or
        /// load reference remains, the bundle and its dependencies are unloaded at once when their
        /// counts allow it.
        /// </summary>
        public void ReleaseRefCountForAssetLoad(GAssetBundleLoader.AssetBundleCache assetBundleCache, int assetBundleName, int assetID)
        {
            assetBundleCache.ReleaseRefCountForAssetLoad(assetID);
            CheckAndRemoveAssetBundleCache(assetBundleCache, assetBundleName, true);
        }


        /// <summary>
        /// Path-based entry to ReleaseRefCountForAssetLoad. It is a no-op when the loader is not
        /// initialised, the path is unknown, or the bundle is not cached.
        /// </summary>
        public void ReleaseCache(string path)
        {
            if (m_AssetMap == null || m_DependencyMap == null)
            {
                return;
            }

            int assetName = m_AssetHashPool.GetHash(path);
            ResUtil.AssetData assetData;
            if (!TryGetAssetData(assetName, out assetData))
            {
                return;
            }

            AssetBundleCache assetBundleCache;
            if (assetBundleCaches.TryGetValue(assetData.assetBundleName, out assetBundleCache))
            {
                ReleaseRefCountForAssetLoad(assetBundleCache, assetData.assetBundleName, assetName);
            }
        }

        //连续LoadAsync会引起如下比较严重的警告...
        //Calling Resources::UnloadAsset(Assets/Resources/BattleScene/TestScene.unity)
        //UnloadResourcesKeepUnused: Resource TestScene.unity is still pending loading, can not call destroy.. 
        public void ClearCaches()
        {
            TRACE.TraceLn("Clear assetbundle caches start.. total caches count:" + assetBundleCaches.Count);

            // If an asset bundle is unused (no asset or other asset bundle refers to it),
            // we unload it and remove it from the cache.
            foreach (KeyValuePair<int, AssetBundleCache> kv in assetBundleCaches)
            {
                if (CheckAndClearCache(kv.Key, kv.Value))
                {
                    m_RemovedKeys.Add(kv.Key);
                }
            }

            for (int i = 0; i < m_RemovedKeys.Count; i++)
            {
                assetBundleCaches.Remove(m_RemovedKeys[i]);
            }
            m_RemovedKeys.Clear();

            TRACE.TraceLn("Clear assetbundle caches end.. total caches count:" + assetBundleCaches.Count);
        }

        public void CancelAllAsyncLoad()
        {
            // Clears the operations queued in the coroutine pool.
            m_CoroutinePoolExcutor.RemoveAllOperation();
        }

        /// <summary>
        /// Runs ClearCaches before Resources.UnloadUnusedAssets, so assets whose bundle was just
        /// released can be collected in the same pass.
        /// </summary>
        public void UnloadUnusedAssets()
        {
            ClearCaches();
            UnityEngine.Resources.UnloadUnusedAssets();
            m_GarbagePressureCount = 0.0f;//reset count since we just removed all
        }
        #endregion

        #region 开发渠道特有 several methods
        /// <summary>
        /// Reloads the manifest synchronously into the current maps.
        /// </summary>
        public void OnAssetsDataChanged()
        {
            InitAssetBundleManifestData();
        }

        /// <summary>
        /// Lazy release used when unloading is not immediate. Nothing is cleared until the cache
        /// count goes above 300.
        /// </summary>
        public void CachesUnloadCheck()
        {
            if (assetBundleCaches.Count > MaxAssetBundleCachesCount)
            {//assetbundle缓存数超过一个阀值，调用这个（供基础库调用）
                ClearCaches();
            }
        }

        /// <summary>
        /// Logs every cache that still has asset or other-bundle references, then every bundle
        /// still in the loading table. Non-zero counts are wrapped in Unity rich-text color tags.
        /// </summary>
        public void DebugCheck()
        {
            string color_yellow = "<color=yellow>{0}</color>";
            UnityEngine.Debug.Log(string.Format("The AssetBundle Cache Count:{0}", assetBundleCaches.Count));
            foreach (var item in assetBundleCaches)
            {
                if (item.Value.refCountForAsset != 0 || item.Value.refCountForOtherAssetBundle != 0)
                {
                    string refC = item.Value.GetRefCount() > 0 ? string.Format(color_yellow, item.Value.GetRefCount()) : item.Value.GetRefCount().ToString();
                    string assetLoadC = item.Value.refCountForAssetLoad > 0 ? string.Format(color_yellow, item.Value.refCountForAssetLoad) : item.Value.refCountForAssetLoad.ToString();
                    string assetC = item.Value.refCountForAsset > 0 ? string.Format(color_yellow, item.Value.refCountForAsset) : item.Value.refCountForAsset.ToString();
                    UnityEngine.Debug.LogWarning(string.Format("Retained ref; <color=aqua>{0}</color>:{1}; AB ref:{2}; Need Load Asset ref:{3}; Asset ref:{4};",
                                                                                    item.Key, refC, item.Value.refCountForOtherAssetBundle, assetLoadC, assetC));
                }
            }
            if (loadingAssetBundles.Count > 0)
            {
                UnityEngine.Debug.LogWarning(string.Format("The Loading AssetBundle Count:{0}", loadingAssetBundles.Count));
                foreach (var item in loadingAssetBundles)
                {
                    UnityEngine.Debug.LogWarning(string.Format("----The Loading AssetBundle:{0}", item));
                }
            }
        }


        public void ShowAllRetainedAssets()
        {
        }

        public void TakeSnapShot()
        {
        }

        public void ShowChangeFromLastSnapShot()
        {
        }
        #endregion

        /// <summary>
        /// Because of ConditionalAttribute, calls to this method are removed at compile time unless
        /// DEBUG_SHOW_LOG is defined.
        /// </summary>
        [Conditional("DEBUG_SHOW_LOG")]
        static void DebugLog(string msg)
        {
            TRACE.TraceLn(msg + " Timer:" + Api.GetTickCount());
        }

        [Conditional("DEBUG_SHOW_LOG")]
        static void DebugLogWarning(string msg)
        {
            TRACE.WarningLn(msg + " Timer:" + Api.GetTickCount());
        }

        /// <summary>
        /// Writes the lines under Application.dataPath/DebugData/ and creates the folder if needed.
        /// An existing file is overwritten.
        /// </summary>
        void SaveDataToText(string fileName, string[] datas)
        {
            string DIR = Application.dataPath + "/DebugData/";
            if (!Directory.Exists(DIR))
            {
                Directory.CreateDirectory(DIR);
            }

            string DIR_FILE = DIR + fileName;
            File.WriteAllLines(DIR_FILE, datas);
            UnityEngine.Debug.Log("Output:" + fileName);
        }

        #region 资源加载内部函数
        /// <summary>
        /// Shared pipeline for all three load styles. It resolves the path to a bundle, makes sure
        /// that bundle has a cache entry with one load reference for this request, and starts or
        /// speeds up its basic dependencies. It then calls loadFunc for the bundle with isCached
        /// telling the task whether a load is already under way. Returns default(TResult) before
        /// any count changes when the loader is not initialised, the path is unknown, or the bundle
        /// has not been downloaded.
        /// </summary>
        private TResult LoadAsset<T, TResult>(string path, LoadFunc<TResult> loadFunc,
            RunnablePriority priority = RunnablePriority.Default, bool canCancel = true, bool sync = false) where T : UnityEngine.Object
        {
            //检查合法性
            if (m_AssetMap == null || m_DependencyMap == null)
            {
                TRACE.ErrorLn("Load asset failed..GResource not inited..");
                return default(TResult);
            }

            //获取Asset
            ResUtil.AssetData assetData;
            string assetUrl = path;
            int assetID = m_AssetHashPool.GetHash(assetUrl);
            if (!TryGetAssetData(assetID, out assetData))
            {
                return default(TResult);
            }

            HashSet<int> basicDependAssetBundleSet = null;
            HashSet<int> extDependAssetBundleSet = null;
            bool isCached = false;

            // First request for this bundle. Dependencies are registered before the bundle's own
            // cache, so each dependency gains one other-bundle reference from it.
            if (!assetBundleCaches.TryGetValue(assetData.assetBundleName, out AssetBundleCache cache))
            {
                //Step1. 此Asset的依赖依赖基础包没有..加载基础包(如果需要的话..就是不存在cache
                if (!HasAssetDownloaded(assetData.assetBundleName))
                {
                    return default(TResult);
                }
                GetAssetBundleDependency(assetData.assetBundleName, out basicDependAssetBundleSet, out extDependAssetBundleSet);
                if (null != basicDependAssetBundleSet)
                {
                    foreach (int name in basicDependAssetBundleSet)
                    {
                        // Basic dependencies are both counted and loaded. Ext dependencies below
                        // are only counted; their cache entries get no load started here.
                        CheckAndLoadDependencyAssetBundle(name, assetData.assetBundleName, loadFunc, priority, canCancel, true);
                    }
                    if (extDependAssetBundleSet != null)
                    {
                        foreach (int name in extDependAssetBundleSet)
                        {
                            CheckAndLoadDependencyAssetBundle(name, assetData.assetBundleName, loadFunc, priority, canCancel, false);
                        }
                    }
                }
                //Step2. 加上Cache，需要加上一个RefCountAssetLoad
                cache = AddNewAssetBundleCacheForAssetLoad(assetData.assetBundleName, assetID, basicDependAssetBundleSet, extDependAssetBundleSet);
                cache.loadByManual = true;
            }
            else
            {
                // The cache exists only because another bundle depends on this one. It now becomes
                // directly requested, so it gets its own dependency sets. isCached follows
                // startLoad so a load already started as a dependency is not repeated.
                if (!cache.loadByManual)
                {
                    GetAssetBundleDependency(assetData.assetBundleName, out basicDependAssetBundleSet, out extDependAssetBundleSet);
                    if (null != basicDependAssetBundleSet)
                    {
                        foreach (int name in basicDependAssetBundleSet)
                        {
                            CheckAndLoadDependencyAssetBundle(name, assetData.assetBundleName, loadFunc, priority, canCancel, true);
                        }
                        if (extDependAssetBundleSet != null)
                        {
                            foreach (int name in extDependAssetBundleSet)
                            {
                                CheckAndLoadDependencyAssetBundle(name, assetData.assetBundleName, loadFunc, priority, canCancel, false);
                            }
                        }
                    }
                    cache.basicDependAssetBundleSet = basicDependAssetBundleSet;
                    cache.extDependAssetBundleSet = extDependAssetBundleSet;
                    cache.loadByManual = true;//表明是手动加载上来的缓存
                    isCached = cache.startLoad;
                }
                else
                {
                    // Already directly requested before. An asset reference count of zero means
                    // CheckAndRemoveAssetBundleCache has already released this bundle's holds on
                    // its dependencies, so they are taken again for the dependencies still cached.
                    basicDependAssetBundleSet = cache.basicDependAssetBundleSet;
                    if (assetBundleCaches[assetData.assetBundleName].GetAssetRefCount() == 0 && null != cache.basicDependAssetBundleSet)
                    {
                        foreach (int name in cache.basicDependAssetBundleSet)
                        {
                            if (assetBundleCaches.TryGetValue(name, out AssetBundleCache refCache))
                            {
                                refCache.RetainRefCountForOtherAssetBundle(assetData.assetBundleName);
                            }
                        }

                        if (cache.extDependAssetBundleSet != null)
                        {
                            foreach (int name in cache.extDependAssetBundleSet)
                            {
                                if (assetBundleCaches.TryGetValue(name, out AssetBundleCache refCache))
                                {
                                    refCache.RetainRefCountForOtherAssetBundle(assetData.assetBundleName);
                                }
                            }
                        }
                    }

                    // dpsLoaded is set once LoadAssetSync has served an asset from this bundle.
                    // Until then, any pending dependency load with lower priority that has not
                    // started is re-issued at this request's priority.
                    if (!cache.dpsLoaded)
                    {
                        if (null != cache.basicDependAssetBundleSet)
                        {
                            foreach (int name in cache.basicDependAssetBundleSet)
                            {
                                if (CheckLowerPriorityTaskInWaitingTasks(name, priority))
                                {//如果是最高优先度的assetBundle加载请求或者依赖包已经加载过,在这里加此次request的时候就要把依赖包要求提到最高
                                    loadFunc(name, 0, null, false, null, priority, canCancel);
                                }
                            }
                        }
                    }

                    isCached = true;
                }

                // Each request adds one load reference here, or in
                // AddNewAssetBundleCacheForAssetLoad for a new cache. The sync path or the load
                // task releases it later.
                cache.RetainRefCountForAssetLoad(assetID);
            }

            //method: sync load
            if (sync)
            {
                // Sync loads cannot wait on queued async work. Any basic dependency still in the
                // loading table is opened now through LoadAssetSync, which removes it from the
                // table.
                if (null != cache.basicDependAssetBundleSet)
                {
                    foreach (int name in cache.basicDependAssetBundleSet)
                    {
                        if (loadingAssetBundles.ContainsKey(name))
                        {
                            loadFunc(name, 0, null, false, null, priority, true);
                        }
                    }
                }

                // The bundle itself is still pending, so the sync load is told to open it.
                if (loadingAssetBundles.ContainsKey(assetData.assetBundleName))
                {
                    isCached = false;
                }
            }
            // Set before the call so that later dependency registrations for this bundle do not
            // start a second load.
            cache.startLoad = true;
            return loadFunc(assetData.assetBundleName, assetID, assetData.assetName, isCached, basicDependAssetBundleSet, priority, canCancel);
        }

        #region 同步、异步加载AssetBundle几个方法
        /// <summary>
        /// Opens the bundle if the cache has none yet, decrypting it first when it is marked as
        /// encrypted. If assetName is given, it then loads the asset. Dependency-only calls pass a
        /// null assetName and change no counts. Assumes the cache entry exists, since the
        /// dictionary indexer throws otherwise.
        /// </summary>
        private T LoadAssetSync<T>(int assetBundleName, int assetID, string assetName = null, bool isCached = false, HashSet<int> dependAssetBundleSet = null, RunnablePriority priority = RunnablePriority.Default, bool canCancel = false) where T : UnityEngine.Object
        {
            ResUtil.Location loc = ResUtil.Location.Internal;
            string abPath;
            uint offset;
            bool encrypted = IsAssetBundleEncrypted(assetBundleName);
            GetAssetBundlePath(assetBundleName, out loc, out abPath, out offset, true);
            AssetBundleCache cache = assetBundleCaches[assetBundleName];

            AssetBundle assetBundle = cache.assetBundle;
            if (assetBundle == null)
            {
                // Reading AssetBundleCreateRequest.assetBundle stalls the main thread until that
                // async load completes, which turns a pending request into a sync one. Encrypted
                // bundles skip this because the request would give the bundle before decryption.
                if (cache.loadReq != null && !encrypted)
                {
                    assetBundle = cache.loadReq.assetBundle;
                }
                else
                {
                    if (loc == ResUtil.Location.Remote)
                    {
                        WWW www = WWW.LoadFromCacheOrDownload(abPath, 1);
                        assetBundle = www.assetBundle;
                    }
                    else
                    {
                        // CRC 0 turns off the CRC check. The offset comes from the AB map entry
                        // found by GetAssetBundlePath.
                        assetBundle = AssetBundle.LoadFromFile(abPath, 0, offset);
                    }
                }

                if (assetBundle == null)
                {
                    UnityEngine.Debug.LogWarning("Can't find assetbundle:" + assetBundleName);
                }
                else
                {
                    if (encrypted)
                    {
                        // An encrypted bundle is a wrapper whose first asset is a TextAsset
                        // holding the encrypted bytes. The wrapper is fully unloaded, and the
                        // decrypted bytes are loaded as the real bundle.
                        TextAsset ta = assetBundle.LoadAllAssets()[0] as TextAsset;
                        byte[] bs = EncryptUtil.DecryptWithAES(ta.bytes, EncryptPassWord);

                        assetBundle.Unload(true);
                        assetBundle = AssetBundle.LoadFromMemory(bs);
                    }
                    cache.assetBundle = assetBundle;
                }

                // Removed whether or not the open worked, so a failed bundle does not stay marked
                // as loading.
                loadingAssetBundles.Remove(assetBundleName);
            }

            T asset = null;
            bool retain = false;
            if (assetName != null)
            {
                // Marks that this bundle has served an asset, which stops LoadAsset from
                // re-prioritising its dependencies.
                cache.dpsLoaded = true;
                if (assetBundle != null)
                {
                    // Streamed scene bundles have no assets that LoadAsset can return. For them
                    // the asset stays null and retain stays false, so the load reference taken by
                    // LoadAsset is not released here.
                    if (!assetBundle.isStreamedSceneAssetBundle)
                    {
                        retain = true;
                        asset = assetBundle.LoadAsset<T>(assetName);
                    }
                }
                else
                {
                    // The bundle failed to open, but the load reference is still released so the
                    // cache can be cleaned up.
                    retain = true;
                }
            }

            if (retain)
            {
                if (cache != null)
                {
                    // This ends the load request. It uses the immediate path, so a bundle left
                    // with no asset or load references is unloaded at once.
                    ReleaseRefCountForAssetLoad(cache, assetBundleName, assetID);
                }
            }
            return asset;
        }

        /// <summary>
        /// Fills a pooled load task, wraps it in a pooled request, and queues it on the executor by
        /// priority. The request comes back at once and completes later.
        /// </summary>
        private GAssetRequest<T> LoadAssetAsync<T>(int assetBundleName, int assetID, string assetName = null, bool isCached = true, HashSet<int> dependAssetBundleSet = null, RunnablePriority priority = RunnablePriority.Default, bool canCancel = true) where T : UnityEngine.Object
        {
            GAssetBundleLoadTask<T> loadTask = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<GAssetBundleLoadTask<T>>();
            InitAssetLoadTask(loadTask, assetBundleName, assetID, assetName, isCached, dependAssetBundleSet, priority);

            GAssetRequest<T> asyncOpt = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<GAssetRequest<T>>();
            asyncOpt.canCancel = canCancel;
            asyncOpt.SetLoadTask(loadTask);

            m_CoroutinePoolExcutor.ExcuteOperation(asyncOpt, priority);

            return asyncOpt;
        }

        /// <summary>
        /// Same as LoadAssetAsync but with a runnable. LoadAsync attaches the user callback to it
        /// after this returns.
        /// </summary>
        private GAssetLoadRunnable<T> LoadAssetAsyncWithCallBack<T>(int assetBundleName, int assetID, string assetName = null, bool isCached = true, HashSet<int> dependAssetBundleSet = null, RunnablePriority priority = RunnablePriority.Default, bool canCancel = true) where T : UnityEngine.Object
        {
            GAssetBundleLoadTask<T> loadTask = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<GAssetBundleLoadTask<T>>();
            InitAssetLoadTask(loadTask, assetBundleName, assetID, assetName, isCached, dependAssetBundleSet, priority);

            GAssetLoadRunnable<T> asyncOpt = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<GAssetLoadRunnable<T>>();
            asyncOpt.canCancel = canCancel;
            asyncOpt.SetLoadTask(loadTask);
            m_CoroutinePoolExcutor.ExcuteOperation(asyncOpt, priority);
            return asyncOpt;
        }

        /// <summary>
        /// Decides whether this task must actually open the bundle (isCached false) or can rely on
        /// one already loading or loaded. It registers the task in the loading table when it is
        /// responsible for the open, then copies the path, offset, encryption flag and priority
        /// into it.
        /// </summary>
        private void InitAssetLoadTask<T>(GAssetBundleLoadTask<T> loadTask, int assetBundleName, int assetID, string assetName = null, bool isCached = true, HashSet<int> dependAssetBundleSet = null, RunnablePriority priority = RunnablePriority.Default) where T : UnityEngine.Object
        {
            if (!isCached)
            {
                loadingAssetBundles[assetBundleName] = loadTask;
            }
            else
            {
                // Even if the bundle is already handled, a waiting task with lower priority that
                // has not started is handed over to this one. Without this, a later high-priority
                // request could finish only after the low-priority one.
                if (CheckLowerPriorityTaskInWaitingTasks(assetBundleName, priority))
                {//如果是最高优先度的assetBundle加载请求，那么需要加上缓存把之前的请求任务都取消掉，在这里添加是为了解决连续加载多个优先度相同的任务后，有优先度较高的任务
                 //但是没有较低优先度的在加载器中等待时，会出现较低优先度最后调用的问题
                    isCached = false;
                    loadingAssetBundles[assetBundleName] = loadTask;
                }
            }

            ResUtil.Location loc = ResUtil.Location.Internal;
            string abPath;
            uint offset;
            bool encrypted = IsAssetBundleEncrypted(assetBundleName);
            GetAssetBundlePath(assetBundleName, out loc, out abPath, out offset);
            loadTask.InitData(this, assetBundleName, abPath, offset, assetID, assetName, encrypted);
            loadTask.location = loc;
            loadTask.haveAssetBundleBeCached = isCached;
            loadTask.dependAssetBundleSet = dependAssetBundleSet;
            loadTask.priority = priority;
        }

        /// <summary>
        /// Returns true only if a queued task for this bundle has a lower priority than the given
        /// one and has not begun. As a side effect, it marks that task as having the bundle cached,
        /// so it will not load the bundle again. Callers must then issue the replacement load
        /// themselves.
        /// </summary>
        private bool CheckLowerPriorityTaskInWaitingTasks(int assetBundleName, RunnablePriority priority)
        {
            if (loadingAssetBundles.TryGetValue(assetBundleName, out GAssetBundleTask oldTask))
            {
                if (priority > oldTask.priority && !oldTask.hasBegunToExecute)
                {//有较低优先度的任务存在，判断它是否已经开始执行，如果正在执行的话不能取消
                    oldTask.haveAssetBundleBeCached = true;//后面执行optLoader.Update会判断这个，如果为true会直接调用cache的方法产生相同效果
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gives the bundle in assetBundlePath one other-bundle reference on behalf of
        /// refAssetBundle, and creates its cache with loadByManual false if needed. Only when basic
        /// is true does it also start a load: for a new entry always, and for an existing one only
        /// if no load has started or a waiting load with lower priority can be taken over.
        /// </summary>
        private void CheckAndLoadDependencyAssetBundle<TResult>(int assetBundlePath, int refAssetBundle, LoadFunc<TResult> loadFunc, RunnablePriority priority, bool canCancel, bool basic)
        {
            if (!assetBundleCaches.TryGetValue(assetBundlePath, out AssetBundleCache depCache))
            {
                // A dependency not listed in ResourceConfigManager is skipped without a cache
                // entry, and the dependent load goes on without it.
                if (!HasAssetDownloaded(assetBundlePath))
                {
                    return;
                }
                depCache = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<GAssetBundleLoader.AssetBundleCache>();
                depCache.InitData(assetBundlePath, false);
                depCache.RetainRefCountForOtherAssetBundle(refAssetBundle);
                assetBundleCaches.Add(assetBundlePath, depCache);
                if (basic)
                {
                    // Dependency load: assetID 0 and a null assetName ask loadFunc to open the
                    // bundle only.
                    loadFunc(assetBundlePath, 0, null, false, null, priority, canCancel);
                    depCache.startLoad = true;
                }
            }
            else
            {
                depCache.RetainRefCountForOtherAssetBundle(refAssetBundle);
                if (basic)
                {
                    //加速加载依赖的 同优先权没有启动请求 或 优先度低的请求可以取消 需要重新加载
                    if (!depCache.startLoad || CheckLowerPriorityTaskInWaitingTasks(assetBundlePath, priority))
                    {
                        loadFunc(assetBundlePath, 0, null, false, null, priority, canCancel);
                        depCache.startLoad = true;
                    }
                }
            }
        }

        /// <summary>
        /// Downloaded here means ResourceConfigManager has a list entry for the bundle id.
        /// </summary>
        private bool HasAssetDownloaded(int assetBundleName)
        {
            return Singleton<ResourceConfigManager>.Instance.GetAssetBundleListData(assetBundleName) != null;
        }

        /// <summary>
        /// Resolves a bundle id to its storage location, full path and byte offset. The id is
        /// written into the path as its decimal number. For example, if TryGetABMapInfo maps id 7
        /// to 3, the path is root + "/AB/3"; otherwise it is root + "/7".
        /// </summary>
        private void GetAssetBundlePath(int name, out ResUtil.Location loc, out string path, out uint offset, bool sync = false)
        {
            if (m_outputLoadRecord)
            {
                MonoBehaviourEX<AssetBundleCounter>.Instance.AddABUseRecord(name, sync);
            }

            string rootPath;

            // ProductIni ResLoadLocation = 1 sends every bundle to the external root. Otherwise
            // the bundle's list entry decides, and in both branches below only nExternal == 1
            // switches it to External.
            if (Singleton<ProductIni>.Instance.GetInt(ResLoadLocationConfigKey, 0) == 1)
            {
                loc = ResUtil.Location.External;
            }
            else
            {
                loc = ResUtil.Location.Internal;
                //先查AssetBundle映射表看是否找到信息，找到的话检查是否外部资源的标志位
                AssetBundleListInfo info = Singleton<ResourceConfigManager>.Instance.GetAssetBundleListData(name);
                if (info != null && info.nLocal == 1)
                {
                    if (info.nExternal == 1)
                        loc = ResUtil.Location.External;
                }
                else
                {
                    if (info != null && info.nExternal == 1)
                        loc = ResUtil.Location.External;
                }
            }

            rootPath = string.Empty;
            if (loc == ResUtil.Location.External || loc == ResUtil.Location.Remote)
            {
                rootPath = m_AssetBundleRootPathExternal;
            }
            else
            {
                rootPath = m_AssetBundleRootPathInternal;
            }

            // name is overwritten with the mapped id. The offset is always set by this call,
            // whether or not a mapping was found.
            if (Singleton<ResourceConfigManager>.Instance.TryGetABMapInfo(name, out name, out offset))
            {
                path = rootPath + "/AB/" + name;
            }
            else
            {
                path = rootPath + "/" + name; //原始数据
            }

            // sync only affects usage recording and the error logged for a bundle whose location
            // is Remote.
            if (sync)
            {
                if (loc == ResUtil.Location.Remote)
                {
                    TRACE.ErrorLn("同步资源未打入首包内:" + name);
                }
            }
        }

        private bool IsAssetBundleEncrypted(int assetBundleName)
        {
            return m_EncryptsAssetBundles.Contains(assetBundleName);
        }

        /// <summary>
        /// The out sets are null when a bundle has no entry, which callers treat as having no
        /// dependencies. The return value is always true.
        /// </summary>
        bool GetAssetBundleDependency(int assetBundlePath, out HashSet<int> basicDependAssetBundleSet, out HashSet<int> extDependAssetBundleSet)
        {
            m_DependencyMap.TryGetValue(assetBundlePath, out basicDependAssetBundleSet);
            m_ExtDependencyMap.TryGetValue(assetBundlePath, out extDependAssetBundleSet);
            return true;
        }

        bool TryGetAssetData(int assetID, out ResUtil.AssetData assetData)
        {
            return m_AssetMap.TryGetValue(assetID, out assetData);
        }

        /// <summary>
        /// Takes a pooled cache, marks it as directly loaded, and gives it one load reference for
        /// the asset. Dictionary.Add throws if the bundle id already has a cache, so callers only
        /// use it when none exists.
        /// </summary>
        AssetBundleCache AddNewAssetBundleCacheForAssetLoad(int assetBundleName, int assetName, HashSet<int> basicDependAssetBundleSet, HashSet<int> extDependAssetBundleSet)
        {
            AssetBundleCache assetCache = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<GAssetBundleLoader.AssetBundleCache>();
            assetCache.InitData(assetBundleName, true);
            assetCache.RetainRefCountForAssetLoad(assetName);
            assetCache.basicDependAssetBundleSet = basicDependAssetBundleSet;
            assetCache.extDependAssetBundleSet = extDependAssetBundleSet;
            assetBundleCaches.Add(assetBundleName, assetCache);
            return assetCache;
        }

        /// <summary>
        /// Unloads the bundle if its counts allow it and returns true when the caller should drop
        /// the entry. With no references at all, Unload(true) destroys the loaded objects as well.
        /// With only refCountForAsset left, Unload(false) keeps the loaded assets alive while the
        /// bundle file is released. Any other count blocks the unload and returns false.
        /// </summary>
        bool CheckAndClearCache(int key, AssetBundleCache cache)
        {

            if (cache.GetRefCount() == 0)
            {
                if (cache.basicDependAssetBundleSet != null)
                {
                    cache.basicDependAssetBundleSet = null;
                    cache.extDependAssetBundleSet = null;
                }
                if (cache.assetBundle != null)
                {
                    cache.assetBundle.Unload(true);
                    cache.assetBundle = null;
                }

                return true;
            }
            else if (cache.GetEssentialRefCount() == 0)
            {
                if (cache.assetBundle != null)
                {
                    cache.assetBundle.Unload(false);
                    cache.assetBundle = null;
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Acts only once the bundle has no asset or load references. It then gives up the
        /// other-bundle reference it holds on each dependency. When unloading is immediate, it
        /// tries to clear each dependency and then the bundle itself; otherwise it leaves the
        /// clearing to the 300-entry threshold.
        /// </summary>
        void CheckAndRemoveAssetBundleCache(AssetBundleCache assetBundleCache, int assetBundleName, bool unloadImmediately)
        {
            if (assetBundleCache.GetAssetRefCount() != 0)
            {
                return;
            }

            //release basic dependency
            if (assetBundleCache.basicDependAssetBundleSet != null)
            {
                foreach (int depID in assetBundleCache.basicDependAssetBundleSet)
                {
                    AssetBundleCache depCache;
                    if (assetBundleCaches.TryGetValue(depID, out depCache))
                    {
                        depCache.ReleaseRefCountForOtherAssetBundle(assetBundleName);

                        if (unloadImmediately)
                        {
                            if (CheckAndClearCache(depID, depCache))
                            {
                                assetBundleCaches.Remove(depID);
                            }
                        }
                    }
                }

                // Ext dependencies are released only inside the basic-set branch, matching
                // LoadAsset, which retains them only when a basic set exists.
                if (assetBundleCache.extDependAssetBundleSet != null)
                {
                    foreach (int depID in assetBundleCache.extDependAssetBundleSet)
                    {
                        AssetBundleCache depCache;
                        if (assetBundleCaches.TryGetValue(depID, out depCache))
                        {
                            depCache.ReleaseRefCountForOtherAssetBundle(assetBundleName);

                            if (unloadImmediately)
                            {
                                if (CheckAndClearCache(depID, depCache))
                                {
                                    assetBundleCaches.Remove(depID);
                                }
                            }
                        }
                    }
                }
            }

            if (unloadImmediately)
            {
                if (CheckAndClearCache(assetBundleName, assetBundleCache))
                {
                    assetBundleCaches.Remove(assetBundleName);
                }
            }
            else
            {
                CachesUnloadCheck();
            }
        }
        #endregion

        #region 异步加载配置表
        /// <summary>
        /// Bundle id 0 holds the ABData index. It gets a temporary cache, is loaded with isCached
        /// false so the task opens it, and is unloaded with Unload(false) afterwards. This keeps
        /// the returned ABData object usable while the bundle entry is dropped. The maps are built
        /// only after the load finishes.
        /// </summary>
        private IEnumerator LoadConfigDatas()
        {
            // Only this async path reads RecordAB, so InitSync leaves the recording switch as it
            // was.
            m_outputLoadRecord = Singleton<ProductIni>.Instance.GetInt("RecordAB", 0) > 0;
            InitData();
            InitAssetBundleRootPath();
            AddNewAssetBundleCacheForAssetLoad(0, 0, null, null);

            // Called with a literal bundle id, which avoids the hash pool that does not exist yet.
            GAssetRequest<UnityEngine.Object> asyncOperation = LoadAssetAsync<UnityEngine.Object>(0, 0, "ABdata.asset", false, null);
            yield return asyncOperation;

            ABData data = asyncOperation.asset as ABData;
            asyncOperation.Recycle();

            //Release ABdata.assetbundle
            if (assetBundleCaches.TryGetValue(0, out AssetBundleCache assetBundleCache))
            {
                assetBundleCache.assetBundle.Unload(false);
                assetBundleCaches.Remove(0);
            }
            InitFromABDatas(data);
        }

        /// <summary>
        /// Blocking version of LoadConfigDatas, reading the same ABData through LoadAssetSync.
        /// </summary>
        private void LoadConfigDatasSync()
        {
            InitData();
            InitAssetBundleRootPath();
            InitAssetBundleManifestData();
        }

        /// <summary>
        /// Makes new asset and dependency maps. The encryption and main-asset tables are shared
        /// with ResourceConfigManager.
        /// </summary>
        private void InitData()
        {
            m_AssetMap = new Dictionary<int, ResUtil.AssetData>();
            m_EncryptsAssetBundles = Singleton<ResourceConfigManager>.Instance.m_EncryptsAssetBundles;
            m_MainAssetMaps = Singleton<ResourceConfigManager>.Instance.m_MainAssetMaps;
            m_DependencyMap = new Dictionary<int, HashSet<int>>();
            m_ExtDependencyMap = new Dictionary<int, HashSet<int>>();
        }

        /// <summary>
        /// Same steps as the async manifest load, but done in a single blocking call.
        /// </summary>
        private void InitAssetBundleManifestData()
        {
            AddNewAssetBundleCacheForAssetLoad(0, 0, null, null);
            ABData data = LoadAssetSync<UnityEngine.Object>(0, 0, "ABdata.asset", false) as ABData;

            //释放ABdata.assetbundle
            AssetBundleCache assetBundleCache;
            if (assetBundleCaches.TryGetValue(0, out assetBundleCache))
            {
                assetBundleCache.assetBundle.Unload(false);
                assetBundleCaches.Remove(0);
            }

            InitFromABDatas(data);
        }

        /// <summary>
        /// Fills the dependency maps and the asset map from ABData and rebuilds the path hash pool.
        /// A null ABData leaves the maps empty, so every later load fails its lookup.
        /// Dictionary.Add throws on a bundle or asset id that appears twice.
        /// </summary>
        private void InitFromABDatas(ABData data)
        {
            if (data != null)
            {
                for (int i = 0; i < data.dpRecords.Count; i++)
                {
                    ABData.DPRecord dp = data.dpRecords[i];
                    HashSet<int> set = new HashSet<int>(dp.dpABs);
                    m_DependencyMap.Add(dp.AB, set);
                    // 附加ab依赖
                    if (dp.dpABsExt != null)
                    {
                        HashSet<int> setExt = new HashSet<int>(dp.dpABsExt);
                        m_ExtDependencyMap.Add(dp.AB, setExt);
                    }
                }

                for (int i = 0; i < data.assetDatas.Count; i++)
                {
                    ABData.AssetData assetMapping = data.assetDatas[i];
                    m_AssetMap.Add(assetMapping.asset, new ResUtil.AssetData(assetMapping.assetBundle, assetMapping.assetName));
                }

                m_AssetHashPool = new StringHashPool();
                m_AssetHashPool.InitPool(data.pathHashData);
            }
        }

        private void InitAssetBundleRootPath()
        {
            m_AssetBundleRootPathExternal = ResUtil.GetAssetBundleRootPathExternal();
            m_AssetBundleRootPathInternal = ResUtil.GetAssetBundleRootPathInternal();
        }

        #endregion
        #endregion
        #region 资源加载内部类

        /// <summary>
        /// Common shape for LoadAssetSync, LoadAssetAsync and LoadAssetAsyncWithCallBack, so
        /// LoadAsset and the dependency helpers can drive any of them. Calls for dependencies only
        /// pass assetID 0 and a null assetName.
        /// </summary>
        private delegate T LoadFunc<T>(int assetBundleName, int assetID, string assetName = null,
            bool isCached = true, HashSet<int> dependAssetBundleSet = null, RunnablePriority priority = RunnablePriority.Default,
            bool canCancel = true);

        /// <summary>
        /// Pooled per-bundle record of the loaded bundle, its dependency sets, its load flags and
        /// four reference counters. The counters are combined in different ways to decide when the
        /// bundle can be released.
        /// </summary>
        public class AssetBundleCache
        {
            public HashSet<int> extDependAssetBundleSet = null;
            public HashSet<int> basicDependAssetBundleSet = null; //依赖基本表
            public AssetBundle assetBundle;                   //AssetBundle资源
            public AssetBundleCreateRequest loadReq;                   //异步加载属性
            public bool loadByManual = false;           //是否手动调用加载
            public bool dpsLoaded = false; //是否依赖加载已经加载了
            public bool startLoad = false; //标志assetBundle是否已经在加载，是否需要重新Load

            /// <summary>
            /// Asset requests that have started and not yet finished or been released.
            /// </summary>
            public int refCountForAssetLoad { get; private set; }      //加载引用计数

            public int refCountForAsset { get; private set; }          //表示有多少个Asset用到了这个bundle
            /// <summary>
            /// Raised with every load request and lowered only by MarkDontNeedLoadAgain. It keeps
            /// the bundle file loaded until callers say the asset will not be reloaded.
            /// </summary>
            public int refCountForAssetLoadAgain { get; private set; }
            public int refCountForOtherAssetBundle { get; private set; }     //表示多少个AssetBundle依赖这个bundle

            public AssetBundleCache()
            {
            }

            /// <summary>
            /// Resets a pooled instance before reuse. It is called with false for bundles first
            /// reached as dependencies and true for bundles requested directly.
            /// </summary>
            public void InitData(int assetBundleName, bool loadByManual)
            {
                this.loadByManual = loadByManual;
                refCountForAssetLoad = 0;
                refCountForAsset = 0;
                refCountForOtherAssetBundle = 0;
                assetBundle = null;

                basicDependAssetBundleSet = null;
                dpsLoaded = false;
                startLoad = false;
            }

            /// <summary>
            /// Zero here lets CheckAndClearCache do a full Unload(true).
            /// </summary>
            public int GetRefCount()
            {
                return refCountForAssetLoad + refCountForAsset + refCountForOtherAssetBundle;
            }

            public int GetBasicsRefCount()
            {
                return refCountForAssetLoad + refCountForOtherAssetBundle;
            }

            /// <summary>
            /// Zero here is what lets CheckAndRemoveAssetBundleCache release the bundle's
            /// dependencies.
            /// </summary>
            public int GetAssetRefCount()
            {
                return refCountForAssetLoad + refCountForAsset;
            }

            /// <summary>
            /// Ignores refCountForAsset, so a bundle with only live assets left can be unloaded
            /// with Unload(false).
            /// </summary>
            public int GetEssentialRefCount()
            {
                return refCountForAssetLoad + refCountForAssetLoadAgain + refCountForOtherAssetBundle;
            }

            public void RetainRefCountForOtherAssetBundle(int refAssetBundle)
            {
                refCountForOtherAssetBundle++;
            }

            public void ReleaseRefCountForOtherAssetBundle(int refAssetBundle)
            {
                refCountForOtherAssetBundle--;
            }

            /// <summary>
            /// One load request raises three counts at once: the pending load, the live asset, and
            /// the reload hold. Each of these is lowered by a different release call.
            /// </summary>
            public void RetainRefCountForAssetLoad(int asset)
            {
                refCountForAssetLoad++;
                refCountForAsset++;
                refCountForAssetLoadAgain++;
            }

            /// <summary>
            /// Called when a load finishes or is abandoned; the asset reference taken at the same
            /// time stays until UnLoad.
            /// </summary>
            public void ReleaseRefCountForAssetLoad(int asset)
            {
                refCountForAssetLoad--;
            }

            /// <summary>
            /// Release the count of ref count between asset object to assetbundle object
            /// one can not release twice if refCountForAsset has been released to 0, except BIG ERROR like code.....(warning)
            /// </summary>
            /// <param name="asset"></param>
            public bool ReleaseRefCountForAsset(int asset)
            {
                bool ret = true;
                refCountForAsset--;
                if (refCountForAsset < 0)
                {
                    //刚初始化时为loadByManual,此时为0不属于异常状态....（由于资源清理，会产生一些引用计数没清理干净，这里重置回0）
                    refCountForAsset = 0;
                    ret = false;
                }
                return ret;
            }

            /// <summary>
            /// No lower bound is applied here, unlike ReleaseRefCountForAsset.
            /// </summary>
            public void ReleaseRefCountForAssetNeedLoadAgain(int asset)
            {
                refCountForAssetLoadAgain--;
            }
        }
        #endregion
    }
}
