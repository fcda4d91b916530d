using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace GLib {
    /// <Para>GameObject和ScriptableObject的缓存池以资源的path做为key,Class（目前只支持无参类型）的缓存池以类型做为key</Para>
    public class GSpawnPool : MonoBehaviourEX<GSpawnPool> {
        public bool debugMode = false;

        /// <summary>
        /// 每次清理最大数量
        /// </summary>
        public float destoryMaxAmountPerPass = 5;

        /// <summary>
        /// 达到缓存最大数量后销毁的延迟时间
        /// </summary>
        public float destoryDelayWhenReachMaxAmount = 5;

        private bool m_IsQuiting = false;

        public Transform poolContainer;

        private WaitForSeconds m_DestoryDelayedWaiting = null;

        //requestID loadingTask
        private Dictionary<int, bool> m_CallBackLoadingTasks = null;

        //requestID loadingTask
        private Dictionary<int, bool> m_RequestLoadingTasks = null;

        //cancler requestID
        private HashSet<int> m_CanceledTasksByPool = null;

        //#对象持有相关
        private Dictionary<string, GameObjectItemCache> m_GameObjectCachedItems = null;

        private Dictionary<string, ScriptableObjectItemCache> m_ScriptableObjectCachedItems = null;

        private Dictionary<Type, SystemObjectItemCache> m_SystemObjectCachedItems = null;

        private List<string> m_TmpStringKeyList = null;

        private List<Type> m_TmpTypeKeyList = null;

        private HashSet<string> m_LoadingResources = null;

        private static int CallBackRequestIndex = 0;

        private const int MaxCallBackRequestIndex = 65535;

        private static readonly CacheConfig defaultCacheConfig = new CacheConfig();

        public override void Awake() {
            base.Awake();
            m_GameObjectCachedItems = new Dictionary<string, GameObjectItemCache>();
            m_ScriptableObjectCachedItems = new Dictionary<string, ScriptableObjectItemCache>();
            m_SystemObjectCachedItems = new Dictionary<Type, SystemObjectItemCache>();
            m_LoadingResources = new HashSet<string>();
            m_RequestLoadingTasks = new Dictionary<int, bool>();
            m_CallBackLoadingTasks = new Dictionary<int, bool>();
            m_CanceledTasksByPool = new HashSet<int>();

            m_DestoryDelayedWaiting = new WaitForSeconds(destoryDelayWhenReachMaxAmount);

            m_TmpStringKeyList = new List<string>();
            m_TmpTypeKeyList = new List<Type>();

            poolContainer = new GameObject("PoolContainer").transform;
            poolContainer.parent = transform;

            maxSampleCount = (int)(AVSampleDuration / UpdateInterval);

            DontDestroyOnLoad(gameObject);
        }

        void OnApplicationQuit() {
            m_IsQuiting = true;
        }

        protected void OnDestroy() {
            ClearAllCaches();
        }


        float timeAccum = 0;
        const float UpdateInterval = 5f;
        void Update() {
            timeAccum += Time.deltaTime;
            if (timeAccum > UpdateInterval) {
                timeAccum -= timeAccum;
                UpdateCachesPool<string, GameObject, GameObjectItemCache>(m_GameObjectCachedItems);
                UpdateCachesPool<string, UnityEngine.Object, ScriptableObjectItemCache>(m_ScriptableObjectCachedItems);
            }
        }




        ////-----------------------------------------------------------------
        //GameObject相关
        ////-----------------------------------------------------------------
        ///<Para>设置缓存池可缓存对象数量</Para>amount为0时不缓存
        public void SetItemMaxAmount(string path, int amount, bool clearWhenChangeScene = true) {
            SetItemMaxAmountForCaches<string, GameObject, GameObjectItemCache>(path, m_GameObjectCachedItems, amount, clearWhenChangeScene);
        }

        ///<Para>设置Item被创建之后的操作代理</Para>
        public void SetItemOnCreatedDelegate(string path, OnItemCreatedDelegate<GameObject> onItemCreated) {
            SetItemOnCreatedDelegate(path, m_GameObjectCachedItems, onItemCreated);
        }

        ///<Para>设置GameObject回收方式</Para>
        public void SetItemRecyleMode(string path, bool deactivateWhenRecyle = true) {
            var itemCaches = GetOrCreateItemCache<string, GameObjectItemCache, GameObject>(path, m_GameObjectCachedItems);
            itemCaches.deactivateWhenRecyle = deactivateWhenRecyle;
        }

        ///<Para>预加载Item,预加载之后的物体将会立即回收到缓存池</Para> amountPerFrame:每帧预加载个数
        public void PreloadItems(string path, int amount, int amountPerFrame, float delay = 0) {
            var itemCaches = GetOrCreateItemCache<string, GameObjectItemCache, GameObject>(path, m_GameObjectCachedItems);
            StartCoroutine(PreloadItemsAsynTask(path, itemCaches, amount, amountPerFrame, delay));
        }

        ///<Para>异步获取Item</Para>
        public ZAsyncRequest<GameObject> GetItemAsync(string path, RunnablePriority priority = RunnablePriority.Default) {
            var itemCaches = GetOrCreateItemCache<string, GameObjectItemCache, GameObject>(path, m_GameObjectCachedItems);
            return GetItemAsyncToParentImpl(path, itemCaches, null, priority);
        }


        ///<Para>同步获取Item</Para>
        public GameObject GetItem(string path) {
            var itemCaches = GetOrCreateItemCache<string, GameObjectItemCache, GameObject>(path, m_GameObjectCachedItems);
            return GetItemToParentImpl(path, itemCaches, null);
        }


        /// <Para>同步获取Item到指定父节点下</Para>
        public GameObject GetItemToParent(string path, Transform parent) {
            var itemCaches = GetOrCreateItemCache<string, GameObjectItemCache, GameObject>(path, m_GameObjectCachedItems);
            return GetItemToParentImpl(path, itemCaches, parent);
        }

        ///<Para>回调异步获取GameObject,通过key来识别缓存，key相同的Item将会带有相同的key来回调，因此current-load不会重复缓存拷贝，需要确保相同的key对应相同的item模板</Para>
        public int GetItemAsync(string path, OnItemLoadFinished<GameObject> callBack, int key = 0, RunnablePriority priority = RunnablePriority.Default) {
            var itemCaches = GetOrCreateItemCache<string, GameObjectItemCache, GameObject>(path, m_GameObjectCachedItems);
            return GetItemAsyncToParentImpl(path, itemCaches, null, callBack, key, priority);
        }

        ///<Para>异步获取Item到指定父节点下,当没有获取到对应Item时，返回空</Para>
        public ZAsyncRequest<GameObject> GetItemAsyncToParent(string path, Transform parent, RunnablePriority priority = RunnablePriority.Default) {
            var itemCaches = GetOrCreateItemCache<string, GameObjectItemCache, GameObject>(path, m_GameObjectCachedItems);
            return GetItemAsyncToParentImpl(path, itemCaches, parent, priority);
        }

        ///<Para>回调异步获取GameObject到指定父节点下,通过key来识别缓存，key相同的Item将会带有相同的key来回调</Para>
        public int GetItemAsyncToParent(string path, Transform parent, OnItemLoadFinished<GameObject> callBack, int key = 0, RunnablePriority priority = RunnablePriority.Default) {
            var itemCaches = GetOrCreateItemCache<string, GameObjectItemCache, GameObject>(path, m_GameObjectCachedItems);
            return GetItemAsyncToParentImpl(path, itemCaches, parent, callBack, key, priority);
        }

        ///<Para>回收GameObject到对象池</Para>needReparent表示是否需要将回收的物体放到对象池，enablePool为false时将直接销毁对象
        public void RecycleItemToCaches(string path, GameObject item, bool needReparent = false, bool enablePool = true) {
            if (m_IsQuiting) return;
            if (!enablePool || !RecycleItemToCaches(path, item, m_GameObjectCachedItems, needReparent)) {
                Destroy(item);
            }
        }

        ///<Para>清理GameObject缓存池</Para>ignoreClearFlag表示是否在清除缓存池时忽略clearWhenChangeScene标记
        public void ClearCachesPool(string path, bool ignoreClearFlag = true) {
            ClearCachesPool<string, GameObject, GameObjectItemCache>(path, m_GameObjectCachedItems, ignoreClearFlag);
        }


        /// <Para>清空某个类型的缓存池</Para>
        public void EmptyCachesPool(string path) {
            EmptyCachesPool<string, GameObject, GameObjectItemCache>(path, m_GameObjectCachedItems);
        }




        ////-----------------------------------------------------------------
        //ScriptableObject相关
        ////-----------------------------------------------------------------
        ///<Para>设置缓存池可缓存对象数量</Para>amount为0时不缓存.
        public void SetScriptableObjectItemMaxAmount(string path, int amount, bool clearWhenChangeScene = true) {
            SetItemMaxAmountForCaches<string, UnityEngine.Object, ScriptableObjectItemCache>(path, m_ScriptableObjectCachedItems, amount, clearWhenChangeScene);
        }


        ///<Para>设置Item被创建之后的操作代理</Para>
        public void SetScriptableObjectItemOnCreatedDelegate(string path, OnItemCreatedDelegate<UnityEngine.Object> onItemCreated) {
            SetItemOnCreatedDelegate(path, m_ScriptableObjectCachedItems, onItemCreated);
        }

        ///<Para>预加载ScriptableObject,预加载之后的物体将会立即回收到缓存池</Para> amountPerFrame:每帧预加载个数
        public void PreloadScriptableObjectItems(string path, int amount, int amountPerFrame, float delay = 0) {
            var itemCaches = GetOrCreateItemCache<string, ScriptableObjectItemCache, UnityEngine.Object>(path, m_ScriptableObjectCachedItems);
            StartCoroutine(PreloadItemsAsynTask(path, itemCaches, amount, amountPerFrame, delay));
        }

        /// <Para>异步获取ScriptableObject</Para>
        public ZAsyncRequest<UnityEngine.Object> GetScriptableObjectItemAsync<T>(string path, RunnablePriority priority = RunnablePriority.Default) {
            var itemCaches = GetOrCreateItemCache<string, ScriptableObjectItemCache, UnityEngine.Object>(path, m_ScriptableObjectCachedItems);
            return RequestItemAsyncFromCaches(path, itemCaches, null, priority);
        }

        /// <Para>回调异步获取ScriptableObject,通过key来识别缓存，key相同的Item将会带有相同的key来回调</Para>
        public int GetScriptableObjectItemAsync<T>(string path, OnItemLoadFinished<UnityEngine.Object> callBack, int key = 0) {
            var itemCaches = GetOrCreateItemCache<string, ScriptableObjectItemCache, UnityEngine.Object>(path, m_ScriptableObjectCachedItems);
            return GetItemAsyncFromCaches(path, key, itemCaches, null, callBack);
        }

        /// <Para>回收ScriptableObject到对象池</Para>
        public void RecycleScriptableObjectItemToCaches(string path, UnityEngine.Object item) {
            if (!RecycleItemToCaches(path, item, m_ScriptableObjectCachedItems)) {
                Destroy(item);
            }
        }

        ///<Para>清理ScriptableObject缓存池</Para>
        public void ClearScriptableObjectCachesPool(string path) {
            ClearCachesPool<string, UnityEngine.Object, ScriptableObjectItemCache>(path, m_ScriptableObjectCachedItems);
        }



        ////-----------------------------------------------------------------
        //GameObject实例化来源类型相关
        ////-----------------------------------------------------------------

        ///<Para>设置缓存池可缓存对象数量</Para>amount为0时不缓存
        public void SetGameObjectItemMaxAmount(string key, int amount, bool clearWhenChangeScene = true) {
            SetItemMaxAmountForCaches<string, GameObject, GameObjectItemCache>(key, m_GameObjectCachedItems, amount, clearWhenChangeScene);
        }


        ///<Para>设置缓存池的原始对象</Para>
        public void SetGameObjectSource(string key, GameObject src) {
            var itemCaches = GetOrCreateItemCache<string, GameObjectItemCache, GameObject>(key, m_GameObjectCachedItems);
            itemCaches.SetSrcObject(src);
            itemCaches.loadedByPool = false;
        }

        ///<Para>根据唯一key创建/获取对象</Para>
        public GameObject GetGameObjectItem(string key, GameObject src) {
            var itemCaches = GetOrCreateItemCache<string, GameObjectItemCache, GameObject>(key, m_GameObjectCachedItems);
            return GetGameObjectToParentImpl(src, itemCaches, null);
        }

        ///<Para>根据唯一key创建/获取对象到指定父节点下</Para>
        public GameObject GetGameObjectItemToParent(string key, GameObject src, Transform parent) {
            var itemCaches = GetOrCreateItemCache<string, GameObjectItemCache, GameObject>(key, m_GameObjectCachedItems);
            return GetGameObjectToParentImpl(src, itemCaches, parent);
        }

        ///<Para>根据唯一key创建/获取对象</Para>
        public GameObject GetGameObjectItemFromFunc(string key, Func<GameObject> createItemFunc) {
            var itemCaches = GetOrCreateItemCache<string, GameObjectItemCache, GameObject>(key, m_GameObjectCachedItems);
            return GetGameObjectToParentImpl(createItemFunc.Invoke(), itemCaches, null);
        }

        ///<Para>根据唯一key创建/获取对象到指定父节点下</Para>
        public GameObject GetGameObjectItemToParentFromFunc(string key, Func<GameObject> createItemFunc, Transform parent) {
            var itemCaches = GetOrCreateItemCache<string, GameObjectItemCache, GameObject>(key, m_GameObjectCachedItems);
            return GetGameObjectToParentImpl(createItemFunc.Invoke(), itemCaches, parent);
        }

        ///<Para>回收GameObject到对象池</Para>needReparent表示是否需要将回收的物体放到对象池，enablePool为false时将直接销毁对象
        public void RecycleGameObjectItemToCaches(string key, GameObject item, bool needReparent = false, bool enablePool = true) {
            RecycleItemToCaches(key, item, needReparent, enablePool);
        }


        ////-----------------------------------------------------------------
        //Object相关
        ////-----------------------------------------------------------------


        ///<Para>设置特定Type缓存池可缓存对象数量</Para>
        public void SetObjectItemMaxAmount<T>(int amount, bool clearWhenChangeScene = true) {
            var itemCache = GetOrCreateItemCache<Type, SystemObjectItemCache, object>(typeof(T), m_SystemObjectCachedItems);
            itemCache.maxAmount = amount;
            itemCache.clearWhenChangeScene = clearWhenChangeScene;
        }


        ///<Para>设置特定Type被创建之后的操作代理</Para>
        public void SetObjectItemOnCreatedDelegate<T>(string path, OnItemCreatedDelegate<object> onItemCreated) {
            var itemCaches = GetOrCreateItemCache<Type, SystemObjectItemCache, object>(typeof(T), m_SystemObjectCachedItems);
            itemCaches.onItemCreated = onItemCreated;
        }

        ///<Para>获取对象
        ///如果对象池中有对象将会取对象池中的对象，否则重新创建
        ///不支持自动向上转型,例如创建MyTestClassA类型，从缓存中取对象的时候必须提供精准类型，GetObjectItem&lt;MyTestClassB&gt;()
        ///实例bTestClass 实际不是MyTestClassB类型</Para>
        public T GetObjectItem<T>() where T : class, new() {
            var itemCaches = GetOrCreateItemCache<Type, SystemObjectItemCache, object>(typeof(T), m_SystemObjectCachedItems);
            var item = itemCaches.GetItem<T>();
            return item;
        }

        private T CreateClass<T>() where T : class, new() {
            return new T();
        }


        ///<Para>获取对象
        ///如果对象池中有对象将会取对象池中的对象，否则返回空
        ///当willCreateOutSidle为true时，对象池中没有对象时会将由外部创建的实例计入数量
        ///不支持自动向上转型,例如创建MyTestClassA类型，从缓存中取对象的时候必须提供精准类型，GetIdleObjectItem&lt;MyTestClassB&gt;()
        ///实例bTestClass 实际不是MyTestClassB类型</Para>
        public T GetIdleObjectItem<T>(bool willCreateOutSidle = true) where T : class {
            var itemCaches = GetOrCreateItemCache<Type, SystemObjectItemCache, object>(typeof(T), m_SystemObjectCachedItems);
            object retItem = null;
            if (itemCaches.TryGetIdleItem(out retItem)) {
                return retItem as T;
            } else if (willCreateOutSidle) {
                itemCaches.ManualRetainItemCount();
            }
            return null;
        }

        ///<Para>回收对象到对象池</Para>
        public void RecycleObjectItemToCaches<T>(T item) where T : class {
            RecycleItemToCaches<Type, object, SystemObjectItemCache>(typeof(T), item, m_SystemObjectCachedItems);
        }

        ///<Para>回收对象到对象池</Para> 建议使用RecycleObjectItemToCaches&lt;T&gt;(T item)提高效率
        public void RecycleObjectItemToCaches(Type type, object item) {
            RecycleItemToCaches(type, item, m_SystemObjectCachedItems);
        }

        ///<Para>清空对象池</Para>
        public void ClearObjectCachesPool<T>() {
            ClearCachesPool<Type, object, SystemObjectItemCache>(typeof(T), m_SystemObjectCachedItems);
        }

        ///<Para>清空所有的对象池</Para>
        public void ClearAllCaches() {
            ClearCachesPool<string, GameObject, GameObjectItemCache>(m_GameObjectCachedItems);
            ClearCachesPool<Type, object, SystemObjectItemCache>(m_SystemObjectCachedItems);
            ClearCachesPool<string, UnityEngine.Object, ScriptableObjectItemCache>(m_ScriptableObjectCachedItems);
        }


        ///<Para>清空所有不需要的对象池(autoClearWhenChangeScene为true)</Para>
        public void ClearAllCachesUnNeed(bool unload = false) {
            ClearCachesPoolNeedClearWhenChangeScene<string, GameObject, GameObjectItemCache>(m_GameObjectCachedItems, m_TmpStringKeyList, unload);
            ClearCachesPoolNeedClearWhenChangeScene<Type, object, SystemObjectItemCache>(m_SystemObjectCachedItems, m_TmpTypeKeyList, unload);
            ClearCachesPoolNeedClearWhenChangeScene<string, UnityEngine.Object, ScriptableObjectItemCache>(m_ScriptableObjectCachedItems, m_TmpStringKeyList, unload);
        }

        ///<Para>取消所有异步请求</Para>
        public void CancelAllAysncRequest() {
            CancelAysncRequests(m_RequestLoadingTasks);
            CancelAysncRequests(m_CallBackLoadingTasks);
        }


        ///<Para>取消异步请求</Para>
        public void CancelAsyncRequest(int reqID) {
            m_CallBackLoadingTasks.Remove(reqID);
        }


        ////-----------------------------------------------------------------
        //private methods
        ////-----------------------------------------------------------------

        private ZAsyncRequest<GameObject> GetItemAsyncToParentImpl(string path, GameObjectItemCache itemCache, Transform parent, RunnablePriority priority = RunnablePriority.Default) {
            return RequestItemAsyncFromCaches(path, itemCache, parent, priority);
        }

        private GameObject GetItemToParentImpl(string path, GameObjectItemCache itemCache, Transform parent) {
            GameObject retItem = null;
            if (itemCache.srcObject == null) {
                itemCache.SetSrcObject(GResources.Load<GameObject>(path));
            }
            retItem = itemCache.GetItem(parent);
            return retItem;
        }




        private int GetItemAsyncToParentImpl(string path, GameObjectItemCache itemCache, Transform parent, OnItemLoadFinished<GameObject> callBack, int key, RunnablePriority priority = RunnablePriority.Default) {
            return GetItemAsyncFromCaches(path, key, itemCache, parent, callBack, priority);
        }

        private GameObject GetGameObjectToParentImpl(GameObject src, GameObjectItemCache itemCache, Transform parent) {
            if (itemCache.srcObject == null) {
                itemCache.SetSrcObject(src);
                itemCache.loadedByPool = false;
            }
            return itemCache.GetItem(parent);
        }



        ///TResult:ItemCache<TKey>
        private TResult GetOrCreateItemCache<TKey, TResult, TItem>(TKey key, Dictionary<TKey, TResult> caches) where TResult : ItemCache<TKey, TItem>, new() {
            TResult itemCaches = null;
            if (!caches.TryGetValue(key, out itemCaches)) {
                itemCaches = new TResult();
                itemCaches.key = key;
                caches.Add(key, itemCaches);
            }
            return itemCaches;
        }


        private IEnumerator GetItemPrefabAsyncTask<TItem>(string path, UnityObjectItemCache<TItem> itemCache, RunnablePriority priority = RunnablePriority.Default) where TItem : UnityEngine.Object {
            if (!m_LoadingResources.Contains(path)) {
                m_LoadingResources.Add(path);
                var resRequest = GResources.LoadAsync<TItem>(path, priority, true);
                itemCache.startLoad = true;

                yield return resRequest;
                //当返回的资源为空并且不是被取消或者恢复出错所导致的
                if (resRequest.asset == null && !resRequest.isCanceled) {
                    //返回如果为空的话需要输出日志方便定位问题
                    TRACE.TraceLn(String.Format("Can't load item. Path:{0}", path));
                }
                if (!itemCache.removed) {
                    itemCache.SetSrcObject(resRequest.asset);
                }
                resRequest.Recycle();
                m_LoadingResources.Remove(path);
            } else {
                while (m_LoadingResources.Contains(path)) {
                    yield return null;
                }
            }
        }

        private ZAsyncRequest<TItem> RequestItemAsyncFromCaches<TItem>(string path, UnityObjectItemCache<TItem> itemCache, Transform parent, RunnablePriority priority = RunnablePriority.Default) where TItem : UnityEngine.Object {
            var asyncRequest = GetObjectItem<ZAsyncRequest<TItem>>();
            if (itemCache.srcObject == null) {
                asyncRequest.onCanceled = (int reqID, TItem item) => {
                    m_RequestLoadingTasks.Remove(reqID);
                    m_CanceledTasksByPool.Remove(reqID);
                    if (item != null) {
                        RecycleItemToCaches(item, itemCache);
                    }
                };
                m_RequestLoadingTasks.Add(asyncRequest.ID, itemCache.clearWhenChangeScene);

                var loadTask = GetItemAsyncTask<TItem>(path, asyncRequest.ID, itemCache, asyncRequest, parent, priority);
                StartCoroutine(loadTask);
            } else {
                asyncRequest.onCanceled = (int reqID, TItem item) => {
                    if (item != null) {
                        RecycleItemToCaches(item, itemCache);
                    }
                };
                asyncRequest.asset = itemCache.GetItem(parent);
                asyncRequest.isDone = true;
            }
            return asyncRequest;
        }

        private int GetItemAsyncFromCaches<TItem>(string path, int key, UnityObjectItemCache<TItem> itemCache, Transform parent, OnItemLoadFinished<TItem> onLoadSuccessed, RunnablePriority priority = RunnablePriority.Default) where TItem : UnityEngine.Object {
            int reqID = -1;
            if (itemCache.srcObject == null) {
                reqID = GetCallBackRequestID();
                var loadTask = GetItemAsyncTask(path, key, reqID, itemCache, onLoadSuccessed, parent, priority);
                StartCoroutine(loadTask);
                m_CallBackLoadingTasks.Add(reqID, itemCache.clearWhenChangeScene);
            } else {
                TItem retItem = itemCache.GetItem(parent);
                if (onLoadSuccessed != null) {
                    onLoadSuccessed(key, reqID, path, retItem);
                }
            }
            return reqID;
        }


        private IEnumerator GetItemAsyncTask<TItem>(string path, int reqID, UnityObjectItemCache<TItem> itemCache, ZAsyncRequest<TItem> asyncRequest, Transform parent, RunnablePriority priority = RunnablePriority.Default) where TItem : UnityEngine.Object {
            yield return GetItemPrefabAsyncTask(path, itemCache, priority);
            if (m_RequestLoadingTasks.ContainsKey(reqID)) {
                if ((!itemCache.removed) && (itemCache.srcObject != null)) {
                    asyncRequest.asset = itemCache.GetItem(parent);
                }
                else {
                    asyncRequest.asset = null;
                }
                asyncRequest.isDone = true;
                m_RequestLoadingTasks.Remove(asyncRequest.ID);
            } else if (m_CanceledTasksByPool.Contains(asyncRequest.ID)) {
                asyncRequest.asset = null;
                asyncRequest.isCanceled = true;
                asyncRequest.isDone = true;
                m_CanceledTasksByPool.Remove(reqID);
            } else {
                asyncRequest.Recycle();
            }
        }




        private IEnumerator GetItemAsyncTask<TItem>(string path, int key, int reqID, UnityObjectItemCache<TItem> itemCache, OnItemLoadFinished<TItem> onLoadSuccessed, Transform parent, RunnablePriority priority = RunnablePriority.Default) where TItem : UnityEngine.Object {
            yield return GetItemPrefabAsyncTask(path, itemCache, priority);
            if (m_CallBackLoadingTasks.ContainsKey(reqID)) {
                if (onLoadSuccessed != null) {
                    if ((!itemCache.removed) && (itemCache.srcObject != null)) {
                        TItem retItem = itemCache.GetItem(parent);
                        onLoadSuccessed(key, reqID, path, retItem);
                    }else {
                        onLoadSuccessed(key, reqID, path, null);
                    }
                }
                m_CallBackLoadingTasks.Remove(reqID);
            } else if (m_CanceledTasksByPool.Contains(reqID)) {
                if (onLoadSuccessed != null) {
                    onLoadSuccessed(key, reqID, path, null);
                }
                m_CanceledTasksByPool.Remove(reqID);
            }
        }




        private IEnumerator PreloadItemsAsynTask<TItem>(string path, UnityObjectItemCache<TItem> itemCache, int amount, int amountPerFrame, float delay, RunnablePriority priority = RunnablePriority.Low) where TItem : UnityEngine.Object {
            yield return new WaitForSeconds(delay);
            yield return GetItemPrefabAsyncTask(path, itemCache, priority);

            if ((!itemCache.removed) && (itemCache.srcObject != null)) {
                List<TItem> tmpItems = new List<TItem>();
                int loadedAmountCurrentFrame = 0;
                for (int i = 0; i < amount; i++) {
                    tmpItems.Add(itemCache.GetItem());
                    if (++loadedAmountCurrentFrame > amountPerFrame) {
                        loadedAmountCurrentFrame = 0;
                        yield return null;
                    }
                }
                for (int i = 0; i < tmpItems.Count; i++) {
                    itemCache.AddItem(tmpItems[i], false);
                }
            }
        }

        //itemCache:ItemCache<TKey>
        private void SetItemMaxAmountForCaches<TKey, TItem, TCache>(TKey key, Dictionary<TKey, TCache> caches, int amount, bool clearWhenChangeScene) where TItem : new() where TCache : ItemCache<TKey, TItem>, new() {
            var itemCache = GetOrCreateItemCache<TKey, TCache, TItem>(key, caches);
            itemCache.maxAmount = amount;
            itemCache.clearWhenChangeScene = clearWhenChangeScene;
        }

        private void SetItemOnCreatedDelegate<TKey, TItem, TCache>(TKey key, Dictionary<TKey, TCache> caches, OnItemCreatedDelegate<TItem> onItemCreated) where TItem : new() where TCache : ItemCache<TKey, TItem>, new() {
            var itemCache = GetOrCreateItemCache<TKey, TCache, TItem>(key, caches);
            itemCache.onItemCreated = onItemCreated;
        }


        private void EmptyCachesPool<TKey, TItem, TCache>(TKey key, Dictionary<TKey, TCache> caches) where TCache : ItemCache<TKey, TItem> {
            TCache itemCaches = null;
            if (caches.TryGetValue(key, out itemCaches)) {
                itemCaches.ClearItems();
            }
        }

        private bool RecycleItemToCaches<TKey, TItem, TCache>(TKey key, TItem item, Dictionary<TKey, TCache> caches, bool needReparent = false) where TItem : new() where TCache : ItemCache<TKey, TItem>, new() {
            TCache itemCaches = null;
            if (caches.TryGetValue(key, out itemCaches)) {
                RecycleItemToCaches(item, itemCaches, needReparent);
                return true;
            }
            return false;
        }

        private void RecycleItemToCaches<TKey, TItem>(TItem item, ItemCache<TKey, TItem> itemCache, bool needReparent = false) {
            itemCache.AddItem(item, needReparent);
        }

        private void ClearCachesPool<TKey, TItem, TCache>(TKey key, Dictionary<TKey, TCache> caches, bool ignoreClearFlag = true) where TCache : ItemCache<TKey, TItem> {
            TCache itemCaches = null;
            if (caches.TryGetValue(key, out itemCaches)) {
                if (ignoreClearFlag || itemCaches.clearWhenChangeScene) {
                    itemCaches.Clear(true, true);
                    itemCaches.removed = true;
                    caches.Remove(key);
                }
            }
        }

        private void ClearCachesPool<TKey, TItem, TCache>(Dictionary<TKey, TCache> caches) where TCache : ItemCache<TKey, TItem> {
            foreach (var pair in caches) {
                pair.Value.removed = true;
                pair.Value.Clear(true);
            }
            caches.Clear();
        }

        private void ClearCachesPoolNeedClearWhenChangeScene<TKey, TItem, TCache>(Dictionary<TKey, TCache> caches, List<TKey> tmpKeyList, bool unload = false) where TCache : ItemCache<TKey, TItem> {
            tmpKeyList.Clear();
            foreach (var pair in caches) {
                if (pair.Value.clearWhenChangeScene) {
                    if (pair.Value.IsUnused()) {
                        pair.Value.Clear(unload);
                        if (unload) {
                            if (!pair.Value.HaveConfigBeChanged()) {
                                tmpKeyList.Add(pair.Key);
                                pair.Value.removed = true;
                            }
                        }
                    }
                }
            }
            for (int i = 0; i < tmpKeyList.Count; i++) {
                caches.Remove(tmpKeyList[i]);
            }
        }

        private void UpdateCachesPool<TKey, TItem, TCache>(Dictionary<TKey, TCache> caches) where TCache : ItemCache<TKey, TItem> {
        }



        private int GetCallBackRequestID() {
            return CallBackRequestIndex++ % MaxCallBackRequestIndex;
        }

        private string GetCallBackRequestID(string path, int key) {
            return string.Format("{0}__{1}", path, key);
        }

        // ItemCache<TKey,TValue>
        private void MaxItemAmountCheck<TKey, TItem>(ItemCache<TKey, TItem> itemCache) {
            if (itemCache.IsMaxAmountReached() && gameObject.activeInHierarchy) { //full and active
                StartCoroutine(DestoryItemExcessTask(itemCache));
            }
        }

        /// <summary>
        /// 延迟清除
        /// </summary>
        /// <returns></returns>
        // ItemCache<TKey,TValue>
        private IEnumerator DestoryItemExcessTask<TKey, TItem>(ItemCache<TKey, TItem> itemCache) {
            yield return m_DestoryDelayedWaiting;
            while (itemCache.CullItem()) {
                yield return m_DestoryDelayedWaiting;
            }
        }

        private void CancelAysncRequests(Dictionary<int, bool> requests) {
            List<int> listTmp = ListPool<int>.Get();
            foreach (var pair in requests) {
                if (pair.Value) {
                    listTmp.Add(pair.Key);
                    m_CanceledTasksByPool.Add(pair.Key);
                }
            }
            for (int i = 0; i < listTmp.Count; i++) {
                requests.Remove(listTmp[i]);
            }
            ListPool<int>.Release(listTmp);
        }

        #region debug

        private static float AVSampleDuration = 10;

        private static int maxSampleCount;
        #endregion


        public delegate void OnItemCreatedDelegate<T>(T item);

        public delegate void OnItemLoadFinished<T>(int key, int reqID, string path, T asset);

        public class CacheConfig {
            public int maxInstanceNumPerItemBeforeCull = 5;
            public int maxInstanceNumPerItem = 15;
            public float idleTimeBeforeInstanceCull = 10f;
        }

        // ItemCache<TKey/*path*/,TValue/*Object实例类型*/>
        public class ItemCache<TKey, TValue> {
            public TKey key;
            public OnItemCreatedDelegate<TValue> onItemCreated;
            public CacheConfig cacheConfig;
            public bool clearWhenChangeScene = true;
            public int maxAmount = DEFAULT_MAX_AMOUNT;
            public float lastGetInstanceTime;
            public bool removed;
            public const int DEFAULT_MAX_AMOUNT = 5;

            // 已经创建的数量/全部创建数量
            protected int countAll = 0;

            /// <summary>
            /// m_IdleInstances：已经在池中的
            /// </summary>
            private Stack<TValue> m_IdleInstances = null;

            public void AddItem(TValue item, bool needReparent) {
                if (m_IdleInstances == null) {
                    m_IdleInstances = new Stack<TValue>();
                }
                if (m_IdleInstances.Count < maxAmount) {
                    m_IdleInstances.Push(item);
                    OnItemPushed(item, needReparent);
                }
                else {
                    OnItemRemoved(item);
                }
            }


            /// <summary>
            /// 从缓存池中获取一个实例
            /// </summary>
            /// <returns>GameObject or UnityEngine.Object or class</returns>
            public virtual TValue GetItem(Transform parent = null, bool createWhenNoIdleItemExist = true) {
                TValue retItem;
                //存在于class，构造时先找到需要的类型
                if (TryGetIdleItem(out retItem)) {
                    OnItemPopped(retItem, parent);
                }
                else if (createWhenNoIdleItemExist) {
                    retItem = CreateItem(parent);
                    countAll++;
                    if (onItemCreated != null && retItem != null) {
                        onItemCreated(retItem);
                    }
                }
                lastGetInstanceTime = Time.time;
                return retItem;
            }

            public bool TryGetIdleItem(out TValue item) {
                if (m_IdleInstances != null && m_IdleInstances.Count > 0) {
                    item = m_IdleInstances.Pop();
                    if (item == null || item.Equals(null)) {
                        return TryGetIdleItem(out item);
                    }
                    else {
                        return true;
                    }
                }
                item = default(TValue);
                return false;
            }

            public void ManualRetainItemCount() {
                countAll++;
            }

            public int GetIdleItemCount() {
                return m_IdleInstances == null ? 0 : m_IdleInstances.Count;
            }

            public int GetUsedItemCount() {
                return countAll - GetIdleItemCount();
            }

            public bool IsMaxAmountReached() {
                return m_IdleInstances != null && m_IdleInstances.Count > maxAmount;
            }

            public bool IsUnused() {
                int idleCount = m_IdleInstances == null ? 0 : m_IdleInstances.Count;
                return countAll - idleCount == 0;
            }

            public void Update() {
                if (m_IdleInstances == null)
                    return;

                //#定期强制清除
                cacheConfig = cacheConfig == null ? defaultCacheConfig : cacheConfig;
                if (countAll > cacheConfig.maxInstanceNumPerItemBeforeCull && m_IdleInstances.Count > 0) {
                    if (Time.time - lastGetInstanceTime > cacheConfig.idleTimeBeforeInstanceCull) {
                        RemoveItems(countAll - cacheConfig.maxInstanceNumPerItemBeforeCull);
                    }
                }
            }

            public bool CullItem() {
                if (m_IdleInstances != null && this.IsMaxAmountReached()) {
                    var item = m_IdleInstances.Pop();
                    OnItemRemoved(item);
                    return true;
                }
                return false;
            }

            public void Clear(bool unload = false, bool unloadImmediately = false) {
                ClearItems();
                OnCleared(unload, unloadImmediately);
            }

            public void ClearItems() {
                if (m_IdleInstances != null) {
                    foreach (var item in m_IdleInstances) {
                        OnItemRemoved(item);
                    }
                    m_IdleInstances.Clear();
                    m_IdleInstances = null;
                }
            }

            public virtual bool HaveConfigBeChanged() {
                return maxAmount != DEFAULT_MAX_AMOUNT;
            }

            #region virtual methods


            protected virtual void OnItemPopped(TValue item, Transform parent) {
#if UNITY_EDITOR
                if (item == null) {
                    TRACE.TraceLn(string.Format("object of {0} is destroyed unexpected!!!", key));
                }
#endif
            }

            protected virtual void OnItemPushed(TValue item, bool needReparent = false) {
            }

            // 缓存池将item移除时，计数值countAll--
            protected virtual void OnItemRemoved(TValue item) {
                countAll--;
            }

            protected virtual void OnCleared(bool unload = false, bool unloadImmediately = false) {
            }

            protected virtual TValue CreateItem(Transform parent = null) {
                return default(TValue);
            }
            #endregion

            private void RemoveItems(int num) {
                int count = Math.Min(num, m_IdleInstances.Count);
                while (--count >= 0) {
                    var item = m_IdleInstances.Pop();
                    OnItemRemoved(item);
                }
            }

        }

        public class UnityObjectItemCache<TValue> : ItemCache<string, TValue> where TValue : UnityEngine.Object {
            public TValue srcObject { get; protected set; }
            public bool loadedByPool = true;
            public bool startLoad = false;


            protected override void OnItemRemoved(TValue item) {
                base.OnItemRemoved(item);
                Destroy(item);
            }

            protected override TValue CreateItem(Transform parent = null) {
                return Instantiate(srcObject);
            }
            protected override void OnCleared(bool unload = false, bool unloadImmediately = false) {
                base.OnCleared(unload, unloadImmediately);

                if (srcObject != null) {
                    srcObject = null;
                }
                if (unload && loadedByPool && startLoad) {
                    GResources.UnLoad(key, unloadImmediately);
                }

            }
            public virtual void SetSrcObject(TValue src) {
                srcObject = src;
            }
        }

        public class SystemObjectItemCache : ItemCache<Type, object> {
            public T GetItem<T>(bool createWhenNoIdleItemExist = true) where T : class, new() {
                object retItem;
                if (TryGetIdleItem(out retItem)) {
                    OnItemPopped(retItem, null);
                }
                else if (createWhenNoIdleItemExist) {
                    countAll++;
                    retItem = new T();
                    if (onItemCreated != null) {
                        onItemCreated(retItem);
                    }
                }
                return retItem as T;
            }
        }

        public class ScriptableObjectItemCache : UnityObjectItemCache<UnityEngine.Object> {
        }


        public class GameObjectItemCache : UnityObjectItemCache<GameObject> {
            private static readonly Vector3 GameObjectInvalidPosition = new Vector3(9999f, 9999f, 9999f);
            private Transform m_Container;
            public Transform m_PoolContainer;
            public bool deactivateWhenRecyle = true;

            protected override void OnItemPopped(GameObject item, Transform parent) {
                base.OnItemPopped(item, parent);
                // 缓存池create一个item，策划正式表没有配position，默认 position = (9999,9999,9999)
                if (!deactivateWhenRecyle) {
                    item.transform.localPosition = srcObject.transform.localPosition;
                }
                if (parent != null) {
                    item.transform.SetParent(parent, false);
                }
            }

            protected override void OnItemPushed(GameObject item, bool needReparent = false) {
                if (srcObject == null) { //原始模板加载异步侧被取消，但是Item正常返回,测试时会报结尾结果
                    GameObject.Destroy(item);
                    return;
                }

                base.OnItemPushed(item, false);
                if (deactivateWhenRecyle) {
                    item.SetActive(false);
                }
                else {
                    item.transform.localPosition = GameObjectInvalidPosition;
                }

                ///<Para>!!!需要将实例设为原始对象的子节点，这样当激活缓存对象的预设时候才能够成功</Para>
                //--> Add to Cache; And Parent the gameObject to PoolContainer
                if (needReparent) {
                    CheckOrCreateContainer();
                    if (m_Container != null) {
                        item.transform.SetParent(m_Container, false);
                    }
                }
            }


            protected override void OnCleared(bool unload = false, bool unloadImmediately = false) {
                base.OnCleared(unload, unloadImmediately);
                if (unload && m_Container != null) {
                    GameObject.Destroy(m_Container.gameObject);
                }
            }

            protected override GameObject CreateItem(Transform parent = null) {
                if (srcObject != null) {
                    Transform tmpParent = null;
                    if (parent != null)
                        tmpParent = parent;
                    else {
                        CheckOrCreateContainer();
                        tmpParent = m_Container;
                    }

                    var retItem = Instantiate(srcObject, tmpParent, false);
                    retItem.SetActive(!deactivateWhenRecyle);
                    return retItem;
                }
                return null;
            }

            public override void SetSrcObject(GameObject src) {
                base.SetSrcObject(src);
            }

            public override bool HaveConfigBeChanged() {
                return maxAmount != DEFAULT_MAX_AMOUNT || !deactivateWhenRecyle;
            }

            private void CheckOrCreateContainer() {
                if (m_Container == null && srcObject != null) {
                    var tmpContainer = new GameObject();
                    tmpContainer.name = string.Format("{0}_Con", srcObject.name);
                    tmpContainer.transform.SetParent(Instance.poolContainer, false);
                    m_Container = tmpContainer.transform;
                }
            }
        }

    }//end class GSpawnPool
}
