using GLib;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Effect;
using GLib.Common;

#if UNITY_EDITOR
using UnityEditor;
#endif

/// <summary>
/// 特效加载器
/// 1.负责特效缓存管理
/// 2.负责特效异步加载
/// </summary>
public class LightingEffectFactory : Singleton<LightingEffectFactory>
{
    private const string RecordFilePath = "ScriptableObject/Effect/LightingEffectRecords";

    private const string LightingEffectHighLevelOptimizeConfigPath = "ScriptableObject/Effect/LightingEffectHighLevelOptimizeConfig";


    //每个光效最大缓存数
    private const int EffectObjectCacheMaxNum = 10;
    //物体销毁计时
    private const int EffectObjectCacheTick = 3000;
    //每个都至少保持一个
    private const int EffectObjectCacheMinNum = 1;
    //每个光效缓存个数
    private const int EffectObjectCacheNum = 3;

    //所有物体的缓存个数+物体缓存个数 不超过
    private const int EffectObjectCacheSumMaxNum = 50;

    protected const string HIGH_LIGHT_WORD_FORMAT = "<color=yellow>{0}</color>";
    private const string DETAIL_MESSAGE_FORMAT = "ID:{0}; Path:{1}; IdleCount:{2}; UsedCount:{3}; ClearWhenChangeScene:{4};";

    //保存未使用的效果对象队列
    //效果Object的缓存池，键为特效ID，值为队列
    //队列的首部为最后使用的，队列的队尾为最久没有使用的被销毁掉
    private Dictionary<int, LinkedList<catchedGameObjectInstance>> m_UnUsedLightEffectObject = new Dictionary<int, LinkedList<catchedGameObjectInstance>>();
    private Dictionary<GameObject, Effect.EffectNode> m_LightEffectObjectEffectNode = new Dictionary<GameObject, Effect.EffectNode>();
    private int m_UnUseLightEffectObjectCount = 0;
    private GameObject EffectCacheRoot = null;
    private Dictionary<string, UnityEngine.Object> defaultInstanceMap = new Dictionary<string, UnityEngine.Object>();
    public delegate void CreateSkinInstanceCallback(GameObject entity);

    public GameObject createDefaultInstance(string instanceName, Vector3 pos)
    {
        //判断实例缓存中是否存在，否则加载
        if (defaultInstanceMap.ContainsKey(instanceName))
        {
            UnityEngine.Object obj = defaultInstanceMap[instanceName];
            if (obj != null)
            {
                GameObject instanceObj = UnityEngine.Object.Instantiate(defaultInstanceMap[instanceName]) as GameObject;
                if (instanceObj != null)
                {
                    instanceObj.transform.position = pos;
                    return instanceObj;
                }
            }
        }
        return null;
    }
    public void createSkinInstance(int skinID, Vector3 pos, CreateSkinInstanceCallback callback)
    {

    }

    private struct catchedGameObjectInstance
    {
        public UnityEngine.GameObject go;
        public int createTick;//创建的时间戳
    }

    // 资源引用计数
    private Dictionary<int, int> m_UsedEffects = new Dictionary<int, int>();

    // 使用记录ID到PrefabPath的map
    private Dictionary<int, string> mLightingEffectPathList = new Dictionary<int, string>();

    // 待清除的池子列表
    private ObjectPool<LinkedList<catchedGameObjectInstance>> m_LinkedListPool = new ObjectPool<LinkedList<catchedGameObjectInstance>>();

    // 切图时不清理的特效资源
    private HashSet<int> m_UnClearedCachesWhenChangeScene = new HashSet<int>();

    private Dictionary<int, Quaternion> m_OrginalRoation = new Dictionary<int, Quaternion>();
    private Dictionary<int, Vector3> m_OrginalScale = new Dictionary<int, Vector3>();

    /// <summary>
    /// 使用DEBUG进行打印本装配器的使用情况
    /// </summary>
    public void PrintDebugStatisticsMessage()
    {
        Debug.Log(string.Format("Total LightingEffect Cache Item:{0}; Total Cache Instances:{1}", m_UnUsedLightEffectObject.Count, m_UnUseLightEffectObjectCount));
        foreach (var kvp in m_UsedEffects)
        {
            string path;
            mLightingEffectPathList.TryGetValue(kvp.Key, out path);
            string refCountMessage = kvp.Value > 0 ? string.Format(LightingEffectFactory.HIGH_LIGHT_WORD_FORMAT, kvp.Value) : "0";
            string neverClear = m_UnClearedCachesWhenChangeScene.Contains(kvp.Key) ? string.Format(LightingEffectFactory.HIGH_LIGHT_WORD_FORMAT, "False") : "True";

            // 特效残留记录
            int cacheNum = 0;
            LinkedList<catchedGameObjectInstance> cachedObject;
            if (m_UnUsedLightEffectObject.TryGetValue(kvp.Key, out cachedObject))
            {
                cacheNum = cachedObject.Count;
            }
            Debug.Log(string.Format(DETAIL_MESSAGE_FORMAT, kvp.Key, path, 0, refCountMessage, neverClear));
        }
    }


    /// <summary>
    /// 预加载一段时间内会用到的特效进行文件加载和OBJECT内存创建
    /// </summary>
    /// <param name="effectIDs">特效列表, 进行预加载的特效的ID列表</param>
    /// <param name="clearWhenChangeScene">是否在切换场景时候进行清理</param>
    public IEnumerator PreLoadEffects(List<int> effectIDs, bool clearWhenChangeScene = true)
    {
        if (effectIDs == null)
        {
            yield break;
        }

        for (int index = 0; index < effectIDs.Count; ++index)
        {
            // 不清理
            if (!clearWhenChangeScene)
            {
                m_UnClearedCachesWhenChangeScene.Add(effectIDs[index]);
            }

            // 预生成
            yield return CreateEffectAsyn(effectIDs[index], (effect) =>
            {
                preLoadObject(effect,1);
                RecycleLightEffect(effect.nID, effect);
            }, LightingEffectRefType.Unknown, RunnablePriority.Low);
        }
    }

    public IEnumerator CreateEffectAsyn(int nID, Action<LightingEffect> callBack, LightingEffectRefType refType, RunnablePriority priority = RunnablePriority.Default)
    {
        if (m_UsedEffects.ContainsKey(nID))
        {
            m_UsedEffects[nID]++;
        }
        else
        {
            m_UsedEffects[nID] = 1;
        }

        if (nID <= 0)
        {
            yield break;
        }

        string path;
        if (mLightingEffectPathList.TryGetValue(nID, out path))
        {
            GSpawnPool.Instance.SetScriptableObjectItemMaxAmount(path, EffectObjectCacheNum, false);
            ZAsyncRequest<UnityEngine.Object> req = GSpawnPool.Instance.GetScriptableObjectItemAsync<LightingEffect>(path, priority);
            yield return req;

            if (null != req.asset)
            {
                LightingEffect newEffect = req.asset as LightingEffect;
                callBack(newEffect);
                newEffect.refType = refType;
            }
            else
            {
                GLib.TRACE.TraceLn("LightingEffect creates failed(Can't find the effect asset). Id " + nID , null);
            }

            req.Recycle();
        }
        else
        {
            GLib.TRACE.TraceLn("LightingEffect creates failed(Can't find the effect in record). Id " + nID  ,null);
        }
    }

    public void RecycleLightEffect(int effectID, LightingEffect effect)
    {
        if (m_UsedEffects.ContainsKey(effectID))
        {
            m_UsedEffects[effectID]--;
        }

        if (effect != null)
        {
            string path;
            if (mLightingEffectPathList.TryGetValue(effectID, out path))
            {
                GSpawnPool.Instance.RecycleScriptableObjectItemToCaches(path, effect);
            }
        }
    }

    /// <summary>
    /// 加载
    /// </summary>
    /// <param name="preInstanceEffect"></param>
    public void LoadLightingEffectData(bool preInstanceEffect = false)
    {
        // 清理掉以前的降级缓存
        ClearCache();

        if (LightingEffectFactory.Instance.IsEnabledOptimize())
        {
            if (null == EffectCacheRoot)
            {
                EffectCacheRoot = new GameObject();
                EffectCacheRoot.name = "LightingEffectCache";
                GameObject.DontDestroyOnLoad(EffectCacheRoot);
            }
        }

        // 加载ID资源配置表
        GlobalGame.Instance.StartCoroutineEx(LoadLightingEffectDataAsync());
    }

    /// <summary>
    /// 卸载
    /// </summary>
    public void UnLoadLightingEffectData()
    {
        mLightingEffectPathList.Clear();
    }

    /// <summary>
    /// 异步加载数据文件
    /// </summary>
    /// <returns></returns>
    IEnumerator LoadLightingEffectDataAsync()
    {
        GAssetRequest<UnityEngine.Object> req = GResources.LoadAsync<UnityEngine.Object>(RecordFilePath, RunnablePriority.Default, true);
        yield return req;

        AssetRecordsData data = req.asset as AssetRecordsData;
        req.Recycle();

        if (data != null)
        {
            for (int i = 0; i < data.assetRecords.Count; ++i)
            {
                mLightingEffectPathList.Add(data.assetRecords[i].id, data.assetRecords[i].path);
            }
        }

        GResources.MarkDontNeedLoadAgain(RecordFilePath);
    }

    //是否开启高效优化
    public bool IsEnabledOptimize()
    {
        if (GlobalGame.Instance == null || !GlobalGame.Instance.RenderLoader.GetLightingEffectOptimize())
        {
            return false;
        }
        return true;
    }


   
    /// <summary>
    /// 预加载GameObject! 并且缓存LightingEffect的所有性能数据!
    /// </summary>
    /// <param name="effect">创建成功的光效指针!</param>
    /// <returns></returns>
    private bool preLoadObject(LightingEffect effect,int cacheNum)
    {
        //没有开启特效优化
        if (!IsEnabledOptimize())
            return false;

        //如果已经被预加载! 那么就直接反回
        if (m_UnUsedLightEffectObject.ContainsKey(effect.getID()))
            return false;

        //创建预制体
        GameObject OriginalPrefab = effect.GetPrefab();
        if (null == OriginalPrefab)
        {
            return false;
        }

        //创建链表池子
        LinkedList<catchedGameObjectInstance> list = m_LinkedListPool.Get();

        Vector3 scale = Vector3.one;
        Quaternion rotation = Quaternion.identity;
        
        //根据光效的个数, 创建相应数量的缓存对象
        for (int i = 0; i < cacheNum; i++)
        {
            //创建特效实例
            GameObject go = CreateEffectObject(effect, list);

            //预加载的首先把GO隐藏掉
            go.SetActive(false);

            scale = go.transform.localScale;
            rotation = go.transform.localRotation;
        }

        m_OrginalScale.Add(effect.getID(), scale);
        m_OrginalRoation.Add(effect.getID(), rotation);

        //缓存在池子中
        m_UnUsedLightEffectObject.Add(effect.getID(), list);

        //增加池子缓存! 控制 效果缓存数目! 和上限!
        m_UnUseLightEffectObjectCount += list.Count;

        return true;
    }

    /// <summary>
    /// 清空未使用的缓存实例
    /// </summary>
    public void ClearCache()
    {
        // 清理掉单个资源的缓存数
        if (null == this.m_UnUsedLightEffectObject)
        {
            return;
        }

        foreach (var linkedList in m_UnUsedLightEffectObject.Values)
        {
            foreach (var node in linkedList)
            {         
                 UnityEngine.Object.Destroy(node.go); 
            }
            linkedList.Clear();
            m_LinkedListPool.Release(linkedList);
        }
        m_LightEffectObjectEffectNode.Clear();
        m_UnUsedLightEffectObject.Clear();
        m_OrginalRoation.Clear();
        m_OrginalScale.Clear();
        // 清理掉总缓存数        
        m_UnUseLightEffectObjectCount = 0;
    }

    /// <summary>
    /// 清理掉未被引用的缓存资源
    /// </summary>
    public void ClearUnUsedCaches()
    {
        ClearUnusedEffects(false);
    }

    /// <summary>
    /// 切换到其他场景时执行!
    /// 清理未使用的缓存实例
    /// </summary>
    public void ClearCacheWhenChangeScene()
    {
        ClearUnusedEffects(false);
    }

    /// <summary>
    /// 缓存特效GameObject对象! 以供需求在获得
    /// </summary>
    /// <param name="nID">光效ID</param>
    /// <param name="go">光效实例</param>
    /// <param name="effect">光效</param>
    /// <returns></returns>
    public bool CacheLightingEffectObject(int nID, GameObject go, LightingEffect effect)
    {
        if (!IsEnabledOptimize())
        {
            return false;
        }

        if (go == null)
        {
            TRACE.ErrorLn(String.Format("cache effect fail -- go is null! ID:{0}", nID));
            return false;
        }

        LinkedList<catchedGameObjectInstance> uniqueUnusedLightingEffectObjectCacheList = null;
        if (this.m_UnUsedLightEffectObject.TryGetValue(nID, out uniqueUnusedLightingEffectObjectCacheList))
        {
            if (EffectCacheRoot != null)
            {
                go.transform.SetParent(EffectCacheRoot.transform, false);
            }

            go.transform.position = Vector3.one * 99900;
            go.transform.localRotation = m_OrginalRoation[nID];
            go.transform.localScale = m_OrginalScale[nID];

            Effect.EffectNode node = null;
            if (!m_LightEffectObjectEffectNode.TryGetValue(go, out node))
                node = go.GetComponent<Effect.EffectNode>();
            if (node != null)
                node.StopEffect();
            else
            {
                TRACE.ErrorLn("CacheLightingEffectObject go:" + go.name + " EffectNode==null");
            }
			
            go.SetActive(false);

            catchedGameObjectInstance temp = new catchedGameObjectInstance();
            temp.go = go;
            temp.createTick = Api.GetTickCount();
            uniqueUnusedLightingEffectObjectCacheList.AddLast(temp);
            //效果对象实例个数计数更新
            ++m_UnUseLightEffectObjectCount;

            return true;
        }

        return false;
    }

    /// <summary>
    ///  得到实例
    /// </summary>
    /// <param name="effect"></param>
    /// <returns></returns>
    public GameObject GetLightingEffectObject(LightingEffect effect)
    {
        GameObject effectGO = null;

        if (!IsEnabledOptimize())
        {
            return effectGO;
        }

        if (null != effect)
        {
            int lightingEffectID = effect.getID();
            LinkedList<catchedGameObjectInstance> lightingEffectItemList = null;

            if (this.m_UnUsedLightEffectObject.TryGetValue(lightingEffectID, out lightingEffectItemList))
            {
                if (lightingEffectItemList.Count > 0)
                {
                    effectGO = lightingEffectItemList.First.Value.go;
                    lightingEffectItemList.RemoveFirst();
                    //效果对象实例个数计数更新
                    --m_UnUseLightEffectObjectCount;

                }
                else
                {
                    // 可扩容
                    effectGO = CreateEffectObject(effect, null, true);

                }
            }
            else
            {
                //首先进行预加载!
                if(preLoadObject(effect,1))
                {
                    //从池子中获取!
                    lightingEffectItemList = m_UnUsedLightEffectObject[lightingEffectID];
                    effectGO = lightingEffectItemList.First.Value.go;
                    lightingEffectItemList.RemoveFirst();
                    //效果对象实例个数计数更新
                    --m_UnUseLightEffectObjectCount;
                }

            }

        }


        if (effectGO != null)
        {
            Effect.EffectNode node;
            if (!m_LightEffectObjectEffectNode.TryGetValue(effectGO, out node) || node == null)
            {

                node = effectGO.GetComponent<Effect.EffectNode>();

                if (node != null)
                {
                    m_LightEffectObjectEffectNode.Add(effectGO, node);
                }
                else
                {
                    TRACE.ErrorLn("实例GO:" + effectGO.name + "没有EffectNode脚本");
                }
            }
        }
        else
        {
            TRACE.ErrorLn("光效创建失败：" + ((effect != null) ? effect.nID : -1).ToString());
        }

        return effectGO;
    }

    /// <summary>
    /// 当降低特效开关变化是执行该函数!
    /// 清理LightingEffect 特效实例和配置实例
    /// </summary>
    /// <param name="bEnable">是否开启特效优化</param>
    public void OnOptimizeEnabledChange(bool bEnable)
    {
        ClearCache();
    }

    public Effect.EffectNode GetLightingEffectNode(GameObject go)
    {
        if (!IsEnabledOptimize())
        {
            return null;
        }

        Effect.EffectNode node;
        if (m_LightEffectObjectEffectNode.TryGetValue(go, out node))
        {
            return node;
        }

        return node;
    }


    /// <summary>
    /// 创建光效的Prefab实例
    /// </summary>
    /// <param name="effect"> 光效数据 </param>
    /// <param name="list"> 装配队列 </param>
    /// <param name="clearWhenChangeScene"> 切图时特效是否清理 </param>
    /// <returns> 创建后Prefab的指针 </returns>
    private GameObject CreateEffectObject(LightingEffect effect, LinkedList<catchedGameObjectInstance> list = null, bool clearWhenChangeScene = true)
    {
        GameObject OriginalPrefab = effect.GetPrefab();
        if (null == OriginalPrefab)
        {
            return null;
        }
        //实例化特效Prefab
        GameObject newPrefab = GameObject.Instantiate<GameObject>(OriginalPrefab);

        if (null == EffectCacheRoot)
        {
            EffectCacheRoot = new GameObject();
            EffectCacheRoot.name = "LightingEffectCache";
            GameObject.DontDestroyOnLoad(EffectCacheRoot);
        }
        newPrefab.transform.SetParent(EffectCacheRoot.transform, false);
        newPrefab.transform.position = Vector3.one * 99900;

        Effect.EffectNode node = newPrefab.GetComponent<Effect.EffectNode>();
        if (node != null)
        {
            m_LightEffectObjectEffectNode.Add(newPrefab, node);
        }
        else
        {
            TRACE.ErrorLn("特效预制体" + OriginalPrefab.name + "未添加EffectNode脚本");
        }

        //添加到队列
        if (IsEnabledOptimize() && list != null)
        {
            catchedGameObjectInstance item = new catchedGameObjectInstance();
            item.go = newPrefab;
            item.createTick = Api.GetTickCount();

            list.AddLast(item);
        }

        return newPrefab;
    }

    //冷藏机制
    public void FitUnUsedLightEffectObject(int maxDestoryNum = 2)
    {
        if (!IsEnabledOptimize())
            return;

        //获取当前的Tick
        int currentTick = Api.GetTickCount();
        int destoryNum = 0;
        LinkedList<catchedGameObjectInstance> list;

        float rate = 1.0f;
        int maxCache = (int)(rate * EffectObjectCacheSumMaxNum);

        foreach (var temp in m_UnUsedLightEffectObject)
        {
            list = temp.Value;
            while (m_UnUseLightEffectObjectCount > maxCache || list.Count > EffectObjectCacheNum)
            {
                bool shouldDestoryed = false;

                if (list.Count > EffectObjectCacheMaxNum)
                {
                    shouldDestoryed = true;
                }
                else if (list.Count > 0)
                {
                    int delt = currentTick - list.First.Value.createTick;
                    if (delt > EffectObjectCacheTick)
                    {
                        shouldDestoryed = true;
                    }
                }

                if (shouldDestoryed)
                {
                    GameObject go = list.First.Value.go;
                    list.RemoveFirst();
                    --m_UnUseLightEffectObjectCount;

                    m_LightEffectObjectEffectNode.Remove(go);

                    UnityEngine.Object.Destroy(go);
                    ++destoryNum;

                    // 尝试从m_UsedEffects中清理
                    if (list.Count == 0 && !m_UnClearedCachesWhenChangeScene.Contains(temp.Key))
                    {
                        int count;
                        if (!m_UsedEffects.TryGetValue(temp.Key, out count) || 0 == count)
                        {
                            ReleaseLightEffectCache(temp.Key);
                            GResources.AddGarbagePressure(rate);

                            return;
                        }
                    }

                    //销毁一定个数之后需要跳出销毁, 防止TIMER过长
                    if (destoryNum > maxDestoryNum)
                    {
                        return;
                    }
                }
                else
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 清理缓存非当前场景使用的资源
    /// </summary>
    /// <param name="ignoreUsedReference"></param>
    private void ClearUnusedEffects(bool ignoreUsedReference = false)
    {
        if (null == this.m_UnUsedLightEffectObject)
        {
            return;
        }

        LinkedList<catchedGameObjectInstance> instanceList;
        LinkedListNode<catchedGameObjectInstance> item;
        int genCount;
        List<int> removed = ListPool<int>.Get();
        foreach (var kvp in m_UsedEffects)
        {
            genCount = 0;

            if (!m_UnClearedCachesWhenChangeScene.Contains(kvp.Key))
            {
                if (0 == kvp.Value || ignoreUsedReference)
                // 尝试从m_UsedEffects中清理
                {
                    removed.Add(kvp.Key);
                }
            }
            else
            {
                //切图不清理的效果保留一个缓存节点
                if (0 == kvp.Value)
                {
                    genCount = 1;
                }
            }

            // 清理单个缓存
            if (m_UnUsedLightEffectObject.TryGetValue(kvp.Key, out instanceList))
            {
                while (instanceList.Count > genCount)
                {
                    item = instanceList.First;
                    m_LightEffectObjectEffectNode.Remove(item.Value.go);
                    UnityEngine.Object.Destroy(item.Value.go);
                    instanceList.RemoveFirst();
                    --m_UnUseLightEffectObjectCount;
                }
            }
        }

        for (int i = 0; i < removed.Count; ++i)
        {
            ReleaseLightEffectCache(removed[i]);
        }

        ListPool<int>.Release(removed);
    }

    /// <summary>
    /// 释放资源 并 清理相关的缓存队列
    /// </summary>
    /// <param name="eid"></param>
    private void ReleaseLightEffectCache(int eid)
    {
        string path;
        LinkedList<catchedGameObjectInstance> instance;
        // 底层的Object缓存
        if (m_UnUsedLightEffectObject.TryGetValue(eid, out instance))
        {
            m_LinkedListPool.Release(instance);
            m_UnUsedLightEffectObject.Remove(eid);
        }
        // 本类记录引用
        m_UsedEffects.Remove(eid);

        m_OrginalRoation.Remove(eid);
        m_OrginalScale.Remove(eid);

        if (mLightingEffectPathList.TryGetValue(eid, out path))
        {
            GSpawnPool.Instance.ClearScriptableObjectCachesPool(path);
        }
    }
}
