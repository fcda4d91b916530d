/*
 * Turns per-adorning load and unload requests into paced asynchronous spawns from the pool.
 * LoadAdorning keeps a reference-counted record for each adorning ID and queues a config by
 * priority in two queues, one for requests not yet dispatched and one for requests whose callback
 * has not arrived. The coroutine started in Start dispatches queued requests in per-frame batches,
 * putting Important ones first. OnAdorningLoaded initialises and shows the spawned object, or
 * discards it when its record was dropped in the meantime. UnLoadAdorning cancels, hides or
 * releases the object when the count reaches zero, and per-path counts drive periodic pool
 * cleanup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

namespace GLib.Render
{
    public class AdorningManager : MonoBehaviourEX<AdorningManager>
    {
        [SerializeField, HideInInspector]
        private List<AdorningLayer> m_AdorningLayers = new List<AdorningLayer>();
        List<Adorning> m_adornings = new List<Adorning>();
        /// <summary>
        /// Dispatches per frame for Normal requests; Important ones use
        /// LoadImportAdorningNumPerFrame.
        /// </summary>
        public int loadNumPerFrame = 2;

        private int m_ImportantAdorningNeedLoad;



        /// <summary>
        /// The load coroutine repeats while this is true; Stop ends it by stopping the coroutine
        /// instead.
        /// </summary>
        private bool loop = true;

        /// <summary>
        /// 当前需要加载的记录
        /// </summary>
        Dictionary<int, AdorningRecord> m_NeedLoadAdorningsRecord;
        /// <summary>
        /// 未处理的加载记录(不包括优先处理的（普通优先级）)
        /// </summary>
        KeyBasedPriorityQueue<int, AdorningConfig> m_UnDealedAdorningsRecord;

        /// <summary>
        /// 未加载的加载记录
        /// </summary>
        KeyBasedPriorityQueue<int, AdorningConfig> m_UnLoadedAdorningsRecord;


        /// <summary>
        /// 已加载物体记录
        /// </summary>
        Dictionary<string, int> m_LoadedAdorningRecord;

        /// <summary>
        /// Counts destroying unloads; once it exceeds MaxUnloadCountBeforeClearCheck (on the 51st)
        /// UnloadUnusedAdornings runs and the count resets.
        /// </summary>
        int m_UnLoadCountFromLastClear = 0;

        const int MaxUnloadCountBeforeClearCheck = 50;

        const int LoadImportAdorningNumPerFrame = 10;

        /// <summary>
        /// Once set by Stop, load callbacks discard their objects and per-path counts stop
        /// changing.
        /// </summary>
        private bool m_Stoped = false;


        /// <summary>
        /// Pooled request parameters, queued in both queues under the same adorning ID and recycled
        /// once the request finishes or is cancelled.
        /// </summary>
        public class AdorningConfig
        {
            public AdorningData adorningData;
            public Transform parent;
            public bool enablePool = false;
            public bool enableStaticBatching = false;
            public bool preload = false;
        }
        /// <summary>
        /// Per-ID state: referenceCount counts non-preload requests, and loaded is set when the
        /// callback arrives, even for a failed load that leaves adorning null.
        /// </summary>
        class AdorningRecord
        {
            public Adorning adorning;
            public string adorningPath;
            public bool enablePool;
            public int referenceCount = 0;
            public bool loaded = false;
            public bool enableStaticBatching = false;
        }

        /// <summary>
        /// Looked up by shared material when a statically batched adorning is removed; lookups are
        /// skipped while this is null.
        /// </summary>
        Dictionary<Material, BatchingData> m_BatchingDatas;
        ObjectPool<BatchingData> m_BatchingDataPool;


        public override void Awake()
        {
            base.Awake();
            m_NeedLoadAdorningsRecord = new Dictionary<int, AdorningRecord>();
            m_UnLoadedAdorningsRecord = new KeyBasedPriorityQueue<int, AdorningConfig>(2);
            m_UnDealedAdorningsRecord = new KeyBasedPriorityQueue<int, AdorningConfig>(2);
            m_LoadedAdorningRecord = new Dictionary<string, int>();
        }

        void Start()
        {
            // Starts the dispatch loop that runs for the manager's lifetime.
            StartCoroutine(LoadAdorningsTask());
        }

        protected void OnDestroy()
        {

        }

        public AdorningLayer GetAdorningLayerByID(int lID){
            // Linear search that returns the first layer with the ID, or null.
            foreach(var layer in m_AdorningLayers){
                if(layer.layerID == lID){
                    return layer;
                }
            }
            return null;
        }

        public void AddAdorningLayer(AdorningLayer adorningLayer){
            if(!m_AdorningLayers.Contains(adorningLayer)){
                // Picks the smallest ID from 1 upward that no registered layer uses and overwrites
                // the layer's own, e.g. with 1, 2 and 4 taken it gets 3; a layer already in the
                // list keeps its ID.
                int tmpID = 1;
                while(m_AdorningLayers.Exists((AdorningLayer aodrningLayer) => aodrningLayer.layerID == tmpID)){
                    tmpID ++;
                }
                adorningLayer.layerID = tmpID;
                m_AdorningLayers.Add(adorningLayer);
            }
        }

        public void RemoveAdorningLayer(AdorningLayer adorningLayer){
            m_AdorningLayers.Remove(adorningLayer);
        }

        public void ResetInEditor(){
        }

        public void SetAdorningLayers(List<AdorningLayer> adorningLayers)
        {
            // Stores the caller's list itself, so later changes to that list affect this manager.
            m_AdorningLayers = adorningLayers;
        }

        public LightingData.AdorningLightData GetAdorningLightData(int adorningID)
        {
            // Converts the adorning ID to its base ID before querying EnvironmentManager.Instance,
            // which that class's Awake assigns.
            return EnvironmentManager.Instance.GetAdorningLightData(Adorning.GetBaseIDFromAdornignID(adorningID));
        }

        #region 加载

        public List<AdorningLayer> GetAdorningLayers()
        {
            return m_AdorningLayers;
        }

        /// <summary>
        /// 加载时用于处理和之后会用到的
        /// </summary>
        /// <param name="adorning"></param>
        public void AddAdorning(Adorning adorning)
        {
            // Appended unconditionally, so duplicates are kept.
            m_adornings.Add(adorning);
        }

        /// <summary>
        /// 获取之前加载的场景元件引用，用于遮挡判断的筛选
        /// </summary>
        /// <returns></returns>
        public List<Adorning> GetAdornings()
        {
            return m_adornings;
        }

        public void ForcePreLoad(Vector3 viewPoint)
        {
            for (int i = 0; i < m_AdorningLayers.Count; i++)
            {
                m_AdorningLayers[i].ForcePreLoad(viewPoint);
            }
        }


        #endregion

        #region 引用管理
        public void LoadAdorning(AdorningData adorningData, Transform parent, LoadPriority priority, bool enablePool, bool enableStaticBatching, bool preload = false)
        {
            AdorningRecord tmpAdorningRecord;
            if (m_NeedLoadAdorningsRecord.TryGetValue(adorningData.id, out tmpAdorningRecord))
            {
                // A loaded record with no references was created by preloads only, so the first
                // real request shows the hidden object.
                if(!preload && tmpAdorningRecord.loaded && tmpAdorningRecord.referenceCount == 0 && tmpAdorningRecord.adorning != null){
                    tmpAdorningRecord.adorning.Show();
                }
            }
            else
            {
                // New record taken from the pool's object cache; only these three fields are set
                // here.
                tmpAdorningRecord = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<AdorningRecord>();
                tmpAdorningRecord.adorningPath = adorningData.adorningPath;
                tmpAdorningRecord.enablePool = enablePool;
                tmpAdorningRecord.enableStaticBatching = enableStaticBatching;

                m_NeedLoadAdorningsRecord.Add(adorningData.id, tmpAdorningRecord);

                // If a load for this ID is still in flight after its record was dropped, no second
                // config is queued, and the pending callback will find this new record.
                if (!m_UnLoadedAdorningsRecord.ContainsKey(adorningData.id))
                {
                    AdorningConfig tmpAdorningConfig = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<AdorningConfig>();
                    tmpAdorningConfig.adorningData = adorningData;
                    tmpAdorningConfig.parent = parent;
                    tmpAdorningConfig.enablePool = enablePool;
                    tmpAdorningConfig.enableStaticBatching = enableStaticBatching;
                    tmpAdorningConfig.preload = preload;

                    // The same config goes into both queues: the first is drained by dispatch, and
                    // the second holds it until the callback or a cancel.
                    m_UnDealedAdorningsRecord.EnQueue((int)priority, adorningData.id, tmpAdorningConfig);
                    m_UnLoadedAdorningsRecord.EnQueue((int)priority, adorningData.id, tmpAdorningConfig);

                    if (priority == LoadPriority.Important)
                    {
                        m_ImportantAdorningNeedLoad++;
                    }
                }
            }
            // 判断是否是最近的方框进行的预加载
            if (!preload)
            {
                // Preload requests add no reference, so only real requests count toward the
                // release at zero.
                tmpAdorningRecord.referenceCount++;
            }
        }

        /// <summary>
        /// 加载场景元件任务，按每帧数量分批加载
        /// </summary>
        /// <returns></returns>
        IEnumerator LoadAdorningsTask()
        {
            // The counter carries over between batches and priority changes, so a frame boundary
            // can come sooner than loadNum after a switch.
            int loadedCount = 0;
            do
            {
                while (m_UnDealedAdorningsRecord.Count > 0)
                {
                    int loadNum = 0;
                    // While Important requests remain undispatched, up to 10 are sent per frame.
                    if (m_UnDealedAdorningsRecord.GetCount((int)LoadPriority.Important) != 0)
                    {
                        loadNum = LoadImportAdorningNumPerFrame;
                    }
                    else
                    {
                        //重要的场景元件加载完成再加载普通优先级的
                        while (!IsImportantAdorningLoaded())
                        {
                            // Normal requests wait, polling once per frame, until every Important
                            // request has reached its callback or been cancelled.
                            yield return null;
                        }
                        loadNum = loadNumPerFrame;
                    }

                    KeyValuePair<int, AdorningConfig> tmpKVP = m_UnDealedAdorningsRecord.DeQueue();
                    int tmpAdorningID = tmpKVP.Key;
                    AdorningConfig tmpAC = tmpKVP.Value;
                    // The ID is passed through so OnAdorningLoaded can find the config and the
                    // record.
                    MonoBehaviourEX<GSpawnPool>.Instance.GetItemAsyncToParent(tmpAC.adorningData.adorningPath, tmpAC.parent, OnAdorningLoaded, tmpAC.adorningData.id);

                    // Counts dispatched requests per asset path; ReleaseAdorningLoadRecord lowers
                    // the count and UnloadUnusedAdornings frees paths whose count reaches zero.
                    if (m_LoadedAdorningRecord.ContainsKey(tmpAC.adorningData.adorningPath))
                    {
                        m_LoadedAdorningRecord[tmpAC.adorningData.adorningPath] = m_LoadedAdorningRecord[tmpAC.adorningData.adorningPath] + 1;
                    }
                    else
                    {
                        m_LoadedAdorningRecord[tmpAC.adorningData.adorningPath] = 1;
                    }
                    //每帧加载的数据
                    if (++loadedCount >= loadNum)
                    {
                        // After loadNum dispatches the coroutine yields a frame; e.g. with
                        // loadNumPerFrame 2, five Normal requests are spread over three frames.
                        loadedCount = 0;
                        yield return null;
                    }
                }
                // Idle frames poll the queue once each.
                yield return null;
            } while (loop);
        }

        /// <summary>
        /// 对象加载完毕回调
        /// </summary>
        /// <param name="reqID"></param>
        /// <param name="adorningGameObject"></param>
        public void OnAdorningLoaded(int adorningID, int reqID, string path, GameObject adorningGameObject)
        {
            AdorningRecord tmpAR;

            KeyValuePair<int, AdorningConfig> tmpKV;
            // Value is the config queued by LoadAdorning for this ID.
            m_UnLoadedAdorningsRecord.TryGetValue(adorningID, out tmpKV);
            AdorningConfig tmpAC = tmpKV.Value;

            Adorning tmpAdorning = null;
            if(adorningGameObject != null){
                tmpAdorning = adorningGameObject.GetComponent<Adorning>();
            }

            // A failed spawn, or one without an Adorning component, still marks the record loaded
            // with no object, so later show and unload calls skip it.
            if (adorningGameObject == null || tmpAdorning == null)
            {
                if (m_NeedLoadAdorningsRecord.TryGetValue(adorningID, out tmpAR))
                {
                    tmpAR.loaded = true;
                    tmpAR.adorning = null;
                }
                MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches(tmpAC);
                m_UnLoadedAdorningsRecord.Remove(adorningID);
                // Drops the path's pooled cache and lowers its dispatch count.
                MonoBehaviourEX<GSpawnPool>.Instance.ClearCachesPool(path);
                //从加载记录中去除
                ReleaseAdorningLoadRecord(path);
            }
            else
            {
                // The record can be gone when UnLoadAdorning released a request that was already
                // dispatched, and after Stop every result is discarded.
                if (m_NeedLoadAdorningsRecord.TryGetValue(adorningID, out tmpAR) && !m_Stoped)
                {
                    //对象初始化
                    tmpAdorning.InitData(tmpAC.adorningData, GetAdorningLightData(tmpAC.adorningData.id));

                    // Objects requested only as preloads stay hidden until a real LoadAdorning
                    // call shows them.
                    if (tmpAR.referenceCount != 0)
                    {
                        tmpAdorning.Show();
                    }
                    tmpAR.loaded = true;
                    tmpAR.adorning = tmpAdorning;
                }
                else //被取消掉
                {
                    // Discarded objects go back to the pool or are destroyed, following the flag
                    // the request was queued with.
                    if (tmpAC.enablePool)
                    {
                        MonoBehaviourEX<GSpawnPool>.Instance.RecycleItemToCaches(path, tmpAdorning.gameObject);
                    }
                    else
                    {
                        Destroy(tmpAdorning.gameObject);
                    }
                    //"从加载记录中去除"
                    ReleaseAdorningLoadRecord(path);
                }
                //回收配置
                MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches(tmpAC);
                // The config is recycled and removed only after all the uses above.
                m_UnLoadedAdorningsRecord.Remove(adorningID);
            }
        }

        public void UnLoadAdorning(int adorningID, bool destroy = true)
        {
            AdorningRecord tmpAR;
            if (m_NeedLoadAdorningsRecord.TryGetValue(adorningID, out tmpAR))
            {
                // Only the step down to exactly zero releases anything.
                tmpAR.referenceCount--;
                if (tmpAR.referenceCount == 0)
                {
                    KeyValuePair<int, AdorningConfig> tmpKVP;
                    // Still undispatched, so the request is simply withdrawn from both queues.
                    if (m_UnDealedAdorningsRecord.TryGetValue(adorningID, out tmpKVP))
                    {
                        MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches(tmpKVP.Value);
                        m_UnDealedAdorningsRecord.Remove(adorningID);
                        m_UnLoadedAdorningsRecord.Remove(adorningID);
                    }
                    else
                    {
                        // A request that was dispatched but has not loaded needs nothing here;
                        // removing the record below makes OnAdorningLoaded discard the object.
                        if (tmpAR.loaded)
                        {
                            if (tmpAR.adorning != null)
                            {
                                // With destroy false the object is only hidden, and the record is
                                // still removed below.
                                if(!destroy){
                                    tmpAR.adorning.Hide();
                                } else {
                                    // Statically batched meshes are removed from their batching
                                    // data before the object goes.
                                    if (tmpAR.enableStaticBatching && !tmpAR.adorning.unStatic)
                                    {
                                        RemoveAdorningFromUnCombineRecord(tmpAR.adorning);
                                    }
                                    if (tmpAR.enablePool)
                                    {
                                        MonoBehaviourEX<GSpawnPool>.Instance.RecycleItemToCaches(tmpAR.adorningPath, tmpAR.adorning.gameObject);
                                    }
                                    else
                                    {
                                        DestroyImmediate(tmpAR.adorning.gameObject);
                                    }
                                    //"从加载记录中去除"
                                    ReleaseAdorningLoadRecord(tmpAR.adorningPath);

                                    //清理释放系统占用
                                    m_UnLoadCountFromLastClear++;
                                    // Periodic cleanup: the 51st destroying unload since the last
                                    // cleanup triggers UnloadUnusedAdornings.
                                    if (m_UnLoadCountFromLastClear > MaxUnloadCountBeforeClearCheck)
                                    {
                                        UnloadUnusedAdornings();
                                        m_UnLoadCountFromLastClear = 0;
                                    }
                                }
                            }
                        }
                    }
                    // The record is dropped in every zero-count branch, so a later LoadAdorning
                    // starts afresh.
                    m_NeedLoadAdorningsRecord.Remove(adorningID);
                }
            }
        }

        void RemoveAdorningFromUnCombineRecord(Adorning adorning)
        {
            Renderer render;
            MeshFilter filter;
            BatchingData tmpBD;
            for (int i = 0; i < adorning.renders.Length; i++)
            {
                render = adorning.renders[i];
                // Renderers without a material or a MeshFilter have no batching entry to remove.
                if (render == null || render.sharedMaterial == null)
                    continue;

                filter = render.GetComponent<MeshFilter>();
                if (filter != null)
                {
                    if (m_BatchingDatas != null && m_BatchingDatas.TryGetValue(render.sharedMaterial, out tmpBD))
                    {
                        // Removal is keyed by the mesh filter and the renderer's current world
                        // position.
                        tmpBD.RemoveMesh(filter, render.transform.position);
                    }
                }
            }
        }

        /// <summary>
        /// 清理无用资源(在动态加载的情况下使用有效)
        /// </summary>
        public void UnloadUnusedAdornings()
        {
            // Keys are collected first because removing from a Dictionary during foreach throws.
            List<string> tmpNeedRemove = new List<string>();
            foreach (var tmpAdorningGroupLoadCount in m_LoadedAdorningRecord)
            {
                // Paths with no outstanding loads have their pool cache cleared and are forgotten;
                // the others only have their idle pooled copies emptied.
                if (tmpAdorningGroupLoadCount.Value <= 0)
                {
                    MonoBehaviourEX<GSpawnPool>.Instance.ClearCachesPool(tmpAdorningGroupLoadCount.Key);
                    tmpNeedRemove.Add(tmpAdorningGroupLoadCount.Key);
                }
                else
                {
                    MonoBehaviourEX<GSpawnPool>.Instance.EmptyCachesPool(tmpAdorningGroupLoadCount.Key);
                }
            }
            for (int i = 0; i < tmpNeedRemove.Count; i++)
            {
                m_LoadedAdorningRecord.Remove(tmpNeedRemove[i]);
            }
            // Garbage pressure grows by the number of paths forgotten.
            GResources.AddGarbagePressure(tmpNeedRemove.Count);
        }

        public bool IsImportantAdorningLoaded()
        {
            // True once no Important request waits in the not-yet-loaded queue.
            return m_UnLoadedAdorningsRecord.GetCount((int)LoadPriority.Important) == 0;
        }

        /// <summary>
        /// 减去单个物件的加载引用
        /// </summary>
        /// <param name="path"></param>
        void ReleaseAdorningLoadRecord(string path)
        {
            // After Stop the per-path counts are frozen.
            if (m_Stoped)
                return;

            if (m_LoadedAdorningRecord.ContainsKey(path))
            {

                // Unknown paths are ignored; a count can drop to zero, and UnloadUnusedAdornings
                // then frees that path.
                m_LoadedAdorningRecord[path] -= 1;
            }
        }

        public void Stop()
        {
            // Stopping the coroutine ends further dispatch; requests already in flight still reach
            // OnAdorningLoaded, and the flag makes it discard their objects.
            this.StopAllCoroutines();
            m_Stoped = true;
        }

        public void UnloadAllAdornings()
        {
            // Clears the pool cache of every tracked path and forgets all counts; records and
            // queues are left untouched.
            if (m_LoadedAdorningRecord != null)
            {
                foreach (var tmpAdorningGroupLoadCount in m_LoadedAdorningRecord)
                {
                    MonoBehaviourEX<GSpawnPool>.Instance.ClearCachesPool(tmpAdorningGroupLoadCount.Key);
                }
                m_LoadedAdorningRecord.Clear();
            }
        }
        #endregion
    }
}
