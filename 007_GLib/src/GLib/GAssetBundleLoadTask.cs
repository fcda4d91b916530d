/*
 * Loads one asset bundle, or reuses the one another task is loading or has loaded. It may decrypt
 * the bundle, waits for its dependency bundles, and then loads a named asset of type T from it.
 * InitData fills a pooled task. DoTask runs it as a coroutine that hands the asset or null to a
 * callback and returns the task to the GSpawnPool, and OnCanceled undoes what a pending task
 * holds. Tasks coordinate only through the loader's loadingAssetBundles, whose keys mark bundles
 * still in flight, and assetBundleCaches, whose entries hold each bundle, its pending request and
 * the dpsLoaded flag.
 */
using GUI = UnityEngine.GUI;
using GameObject = UnityEngine.GameObject;
using AssetBundle = UnityEngine.AssetBundle;
using AssetBundleRequest = UnityEngine.AssetBundleRequest;
using AssetBundleCreateRequest = UnityEngine.AssetBundleCreateRequest;
using TextAsset = UnityEngine.TextAsset;
using Application = UnityEngine.Application;
using Object = UnityEngine.Object;
using System.Collections;
using System.Collections.Generic;

namespace GLib
{
    public class GAssetBundleTask
    {
        //优先级
        public RunnablePriority priority;

        public bool hasBegunToExecute { get; protected set; }
        public bool haveAssetBundleBeCached = false;    //对应的AssetBundle是否已经在cache中
    }

    public class GAssetBundleLoadTask<T> : GAssetBundleTask, ILoadTask<T> where T : Object
    {
        /// <summary>
        /// Names of the bundles this one depends on. After its own load, DoTask polls each frame
        /// until none of them is still a key in loadingAssetBundles.
        /// </summary>
        public HashSet<int> dependAssetBundleSet;

        private GAssetBundleLoader m_AssetBundleLoader;

        private int m_AssetBundleName;
        private int m_AssetID;
        private string m_Path;
        private uint m_Offset;
        private string m_AssetName;

        //加载目标的位置 -> streaming assets / storage path
        public ResUtil.Location location = ResUtil.Location.External;
        private bool m_Encrypted = false;

        public GAssetBundleLoadTask()
        {
        }

        /// <summary>
        /// Resets hasBegunToExecute because the task may come from the pool.
        /// haveAssetBundleBeCached, dependAssetBundleSet and location are not touched, so a reused
        /// task keeps their last values unless they are set again.
        /// </summary>
        public void InitData(GAssetBundleLoader loader, int assetBundleName, string path, uint offset, int assetID, string assetName = null, bool encrypted = false)
        {
            hasBegunToExecute = false;
            m_AssetBundleLoader = loader;
            m_Path = path;
            m_Offset = offset;
            m_AssetID = assetID;
            m_AssetBundleName = assetBundleName;

            m_AssetName = assetName;
            m_Encrypted = encrypted;
        }

        public IEnumerator DoTask(System.Action<T> callBack)
        {
            hasBegunToExecute = true;
            T asset = default(T);
            GAssetBundleLoader.AssetBundleCache mainCache = null;
            bool loadedImmediately = false;
            {
                AssetBundle tmpAssetBundle = null;

                // Another task owns this bundle's load, so this one waits each frame until that
                // task clears its loading mark and then reuses the bundle it stored.
                if(haveAssetBundleBeCached)
                {
                    //如果assetBundle对应的资源已经缓存，说明是其他的加载任务已经将其资源加载，只需要继续加载其依赖项
                    while(m_AssetBundleLoader.loadingAssetBundles.ContainsKey(m_AssetBundleName) == true)
                    {
                        yield return null;
                    }

                    if(m_AssetBundleLoader.assetBundleCaches.TryGetValue(m_AssetBundleName, out mainCache) == true)
                    {
                        tmpAssetBundle = mainCache.assetBundle;

                        // dpsLoaded turns true only when some task reaches the asset-load stage,
                        // so until then the basic dependencies may still be in flight and are
                        // waited for.
                        if(mainCache.dpsLoaded == false && mainCache.basicDependAssetBundleSet != null)
                        {
                            while(mainCache.basicDependAssetBundleSet.Overlaps(m_AssetBundleLoader.loadingAssetBundles.Keys))
                            {
                                yield return null;
                            }
                        }
                    }
                    else
                    {
                        // The entry is gone, which happens when OnCanceled removes an entry whose
                        // bundle never arrived. The coroutine then ends with no callback, no
                        // reference release and no return to the pool.
                        yield break;
                    }
                }
                else
                {
                    //从缓存中获取
                    m_AssetBundleLoader.assetBundleCaches.TryGetValue(m_AssetBundleName, out mainCache);

                    //如果主体ab已经加载，那么暂时就不需要加载了，因为一定会通过某个loadtask打出引用
                    if(mainCache.assetBundle != null)
                    {
                        tmpAssetBundle = mainCache.assetBundle;
                    }
                    else
                    {
                        if(location == ResUtil.Location.Remote)
                        {
                            //暂时无法异步加载外部的assetbundle，需要下载到本地，然后等到下载完成后再放到loader的路径去，以后加载也从本地加载
                        }

                        //预期加载 encrypted 开关加密的assetBundle
                        //首先通过AB工具将普通的assetbundle打成文本格式的ab
                        //加载这个文本格式的ab，然后解密得到普通格式的ab的加密之前的数据
                        //最后通过异步方式从数据中加载得到普通ab
                        //加载过程中，如果这个ab有依赖，因为其依赖项可能也加密了，那么等待其依赖项的加载任务完成后才会完成自己这个加载任务

                        mainCache.loadReq = AssetBundle.LoadFromFileAsync(m_Path, 0, m_Offset);
                        // Reads the file at m_Path starting at byte m_Offset with a crc of 0,
                        // which skips the CRC check. The pending request stays in the entry while
                        // it runs.
                        yield return mainCache.loadReq;

                        tmpAssetBundle = mainCache.loadReq.assetBundle;
                        mainCache.loadReq = null;   //异步加载完成，置null
                        if (tmpAssetBundle == null)
                        {
                            //异步加载完成，却发现assetbundle为空？
                            if (mainCache.assetBundle != null)
                            {
                                tmpAssetBundle = mainCache.assetBundle;
                            }
                            else
                            {
                                TRACE.WarningLn(string.Format("Can't find assetbundle:{0}", m_AssetBundleName));
                            }
                        }
                        else
                        {
                            if (m_Encrypted)
                            {
                                // The loaded bundle is a wrapper whose first asset is a TextAsset
                                // holding the encrypted bytes of the real bundle. Those bytes are
                                // decrypted, the wrapper is unloaded together with its loaded
                                // objects, and the decrypted bytes are loaded from memory as the
                                // bundle that gets cached.
                                AssetBundleRequest abRequest = tmpAssetBundle.LoadAllAssetsAsync();
                                yield return abRequest;
                                TextAsset textAsset = abRequest.allAssets[0] as TextAsset;
                                byte[] decryptedData = EncryptUtil.DecryptWithAES(textAsset.bytes, "YOUR_AES_KEY");

                                tmpAssetBundle.Unload(true);
                                AssetBundleCreateRequest abcRequest = AssetBundle.LoadFromMemoryAsync(decryptedData);
                                yield return abcRequest;

                                tmpAssetBundle = abcRequest.assetBundle;
                            }

                            // The bundle is stored before the dependency wait, but the loading
                            // mark is cleared only after it. Tasks polling for this name therefore
                            // resume only once the dependencies have finished.
                            mainCache.assetBundle = tmpAssetBundle;
                            if (dependAssetBundleSet != null)
                            {
                                while (dependAssetBundleSet.Overlaps(m_AssetBundleLoader.loadingAssetBundles.Keys))
                                {
                                    yield return null;
                                }
                            }
                        }
                        m_AssetBundleLoader.loadingAssetBundles.Remove(m_AssetBundleName);
                    }
                }

                // Without an asset name, or for a streamed scene bundle, no asset is requested:
                // loadedImmediately stays false, no reference is released and the callback gets
                // null.
                if (string.IsNullOrEmpty(m_AssetName) == false)
                {
                    mainCache.dpsLoaded = true;
                    if (tmpAssetBundle != null)
                    {
                        if (tmpAssetBundle.isStreamedSceneAssetBundle == false)
                        {
                            loadedImmediately = true;

                            AssetBundleRequest abRequest = tmpAssetBundle.LoadAssetAsync<T>(m_AssetName);

                            yield return abRequest;

                            asset = abRequest.asset as T;
                        }
                    }
                    else
                    {
                        loadedImmediately = true;
                    }
                }
            }

            // The reference for m_AssetID is released only after an asset load was attempted,
            // which includes a named asset whose bundle came back null.
            if(loadedImmediately == true)
            {
                if (mainCache != null)
                {
                    //recycle
                    m_AssetBundleLoader.ReleaseRefCountForAssetLoad(mainCache, m_AssetBundleName, m_AssetID);
                }
            }
            callBack(asset);

            MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches<GAssetBundleLoadTask<T>>(this);    //放回池
        }

        /// <summary>
        /// Only a task that owned the load clears the loading mark. A task with an asset name
        /// releases its asset reference. An owning task whose bundle never arrived drops the cache
        /// entry, so a later request builds a fresh one.
        /// </summary>
        public void OnCanceled()
        {
            if(haveAssetBundleBeCached == false)
            {
                m_AssetBundleLoader.loadingAssetBundles.Remove(m_AssetBundleName);
            }
            
            GAssetBundleLoader.AssetBundleCache tmpCache;
            m_AssetBundleLoader.assetBundleCaches.TryGetValue(m_AssetBundleName, out tmpCache);
            if(tmpCache != null)
            {
                if(m_AssetName != null)
                {
                    //将之前retain的引用释放掉
                    m_AssetBundleLoader.ReleaseRefCountForAssetLoad(tmpCache, m_AssetBundleName, m_AssetID);
                }
                
                if(haveAssetBundleBeCached == false && tmpCache.assetBundle == null)
                {
                    m_AssetBundleLoader.assetBundleCaches.Remove(m_AssetBundleName);
                }
            }


            MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches<GAssetBundleLoadTask<T>>(this);    //放回池
        }
    }
}
