/*
 * Static front for the resource system. Once Init or InitSync stores an IGAssetLoader, every load,
 * unload, cache and debug call is forwarded to that loader, so those calls need initialization to
 * have run first. Init and InitSync do nothing while ms_InitedOrIniting is set, until Release
 * clears the loader and both flags. Paths are checked for null or empty before a load is handed
 * on.
 */
using UnityObject = UnityEngine.Object;
using AssetBundle = UnityEngine.AssetBundle;
using GameObject = UnityEngine.GameObject;
using System.Collections;

namespace GLib
{
    public sealed class GResources
    {
        public static LoadMode loadMode;

        static bool ms_InitedOrIniting = false;
        static bool s_Inited = false;
        static IGAssetLoader s_ResLoader = null;

        /// <summary>
        /// ms_InitedOrIniting is set at the start, so a second call during the waits is ignored.
        /// s_Inited turns true only after the loader's own Init finishes, and IsInited reports that
        /// later flag.
        /// </summary>
        public static IEnumerator Init(IGAssetLoader assetLoader, GameObject attachedNode, LoadMode loadMode = LoadMode.ModeEditor)
        {
            if (!ms_InitedOrIniting)
            {
                InitData(assetLoader, attachedNode, loadMode);
                yield return null;//等待一帧

                yield return s_ResLoader.Init();

                s_Inited = true;
            }
        }

        public static IEnumerator Reset()
        {
            if (s_ResLoader != null)
            {
                yield return s_ResLoader.Reset();
            }
        }

        public static void InitSync(IGAssetLoader assetLoader, GameObject attachedNode, LoadMode loadMode = LoadMode.ModeEditor)
        {
            if (!ms_InitedOrIniting)
            {
                InitData(assetLoader, attachedNode, loadMode);
                s_ResLoader.InitSync();
                s_Inited = true;
            }
        }

        /// <summary>
        /// The loader's caches are cleared before the loader itself is dropped.
        /// </summary>
        public static void Release()
        {
            s_ResLoader.ClearCaches();
            // ms_InitedOrIniting is cleared here, so a later Init or InitSync sets a new
            // loader.
            s_ResLoader = null;
            ms_InitedOrIniting = false;
            s_Inited = false;
        }

        public static bool Exists(string path)
        {
            return s_ResLoader.Exists(path);
        }

        public static T Load<T>(string path) where T : UnityObject
        {
            if (!PathValidCheck(path))
            {
                return null;
            }

            T res = s_ResLoader.Load<T>(path);

            return res;
        }

        /// <summary>
        /// An empty path still yields a pooled request that is already done with a null asset, so
        /// callers can wait on and recycle it like any other request.
        /// </summary>
        public static GAssetRequest<T> LoadAsync<T>(string path, RunnablePriority priority = RunnablePriority.Default, bool canCancel = true) where T : UnityObject
        {
            if (!PathValidCheck(path))
            {
                GAssetRequest<T> req = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<GAssetRequest<T>>();
                req.asset = null;
                req.isDone = true;
                return req;
            }

            return s_ResLoader.LoadAsync<T>(path, priority, canCancel);
        }

        /// <summary>
        /// For an empty path the callback runs at once, before this method returns, with a null
        /// asset.
        /// </summary>
        public static void LoadAsync<T>(string path, GAssetLoadRunnable<T>.OnAssetLoaded callBack, RunnablePriority priority = RunnablePriority.Default, bool canCancel = true) where T : UnityObject
        {
            if (!PathValidCheck(path))
            {
                callBack(path, null);
            }
            else
            {
                s_ResLoader.LoadAsync<T>(path, callBack, priority, canCancel);
            }
        }

        public static void UnLoad(string path, bool unloadImmediately = false)
        {

            s_ResLoader.UnLoad(path, unloadImmediately);
        }

        //增加一个垃圾权重，积累到一定程度会触发gc
        public static void AddGarbagePressure(float weight = 1f)
        {
            s_ResLoader.AddGarbagePressure(weight);
        }

        //标识改path下的资源，不需要缓存，任务完成后立即将其卸载,以备下次加载
        //path 一般是当前场景需要预加载的资源路径
        public static void MarkDontNeedLoadAgain(string path)
        {
            s_ResLoader.MarkDontNeedLoadAgain(path);
        }

        //取消所有的加载资源的任务
        public static void CancelAllAysncLoad()
        {
            s_ResLoader.CancelAllAsyncLoad();
        }


        //卸载这个path
        public static void ReleaseCache(string path)
        {
            s_ResLoader.ReleaseCache(path);
        }

        //清除所有的缓存
        public static void ClearCaches()
        {
            s_ResLoader.ClearCaches();
        }

        public static void UnloadUnusedAssets()
        {
            s_ResLoader.UnloadUnusedAssets();
        }

        //Debug
        public static void DebugCheck()
        {
            s_ResLoader.DebugCheck();
        }

        public static bool IsInited()
        {
            return s_Inited;
        }


        public static void ShowAllRetainedAssets()
        {
            s_ResLoader.ShowAllRetainedAssets();
        }

        // 调试
        public static void TakeSnapShot()
        {
            s_ResLoader.TakeSnapShot();
        }
        public static void ShowChangeFromLastSnapShot()
        {
            s_ResLoader.ShowChangeFromLastSnapShot();
        }

        /// <summary>
        /// Forwarded only in ModeAssetBundle; in other modes nothing happens.
        /// </summary>
        public static void ForceUnloadAssetBundle(int assetBundleName)
        {
            if(loadMode == LoadMode.ModeAssetBundle)
            {
                s_ResLoader.ForceUnLoadAssetBundle(assetBundleName);
            }
        }

        /// <summary>
        /// Marks the system as initializing, keeps attachedNode alive across scene loads and stores
        /// the loader. attachedNode is used for nothing else here.
        /// </summary>
        static void InitData(IGAssetLoader assetLoader, GameObject attachedNode, LoadMode mode)
        {
            ms_InitedOrIniting = true;

            loadMode = mode;

            UnityEngine.GameObject.DontDestroyOnLoad(attachedNode);


            s_ResLoader = assetLoader;
        }

        //路径合法性检查，在将任务压入调度器前先检查路径，防止因为错误路径拖后腿
        private static bool PathValidCheck(string path)
        {
            // Example: null or "" logs an error and returns false, while " " passes, since only
            // emptiness is checked.
            if (string.IsNullOrEmpty(path))
            {
                TRACE.ErrorLn("The path need to load is empty!");
                return false;
            }
            return true;
        }

    }

}
