/*
 * Keeps every entity view in a table keyed by a generated uint ID and decides, on a coroutine tick
 * of 0.03 s, which views get their head display info and which get their model loaded, shown or
 * hidden. CreateEntity registers a pooled view and files its ID into either a default list or an
 * immediate list. On each tick, UpdateEnumerator re-sorts the default list into load and unload
 * queues for each optimization type, using hero flags, entity type, distance layers and count
 * caps, then drains those queues in batches. Scene events from the event engine gate that work and
 * reset the scene-core bookkeeping, which counts loaded skins per config ID until every required
 * count is met. Create must run before anything else, and Release undoes its subscriptions and
 * destroys all views.
 */
using System.Collections.Generic;
using UnityEngine;

using System;

namespace GLib.Render
{
    using System.Collections;
    using GLib.Common;

    public class EntityFactory : MonoBehaviourEX<EntityFactory>, IEntityFactory, IEventExecuteSink
    {
        //实体父物体
        public Transform m_tEntityGroup;

        //可加载队列
        public enum LOADLIST_TYPE
        {
            LoadList_First = 0,
            LoadList_Second = 1
        }
        public enum ENTITYLIST_TYPE
        {
            EntityList_Default = 0,
            EntityList_Immediately = 1,
            EntityList_Max = 2
        }
        /// <summary>
        /// Number of distance layers beyond MaxLoadDistance; with 3 units per layer, layer 4
        /// collects everything 12 or more units past the load radius.
        /// </summary>
        const int MAX_ARRPRELOADLIST = 5;
        /// <summary>
        /// The counter is checked after it is incremented, so the drain loop yields after 41
        /// iterations, not 40.
        /// </summary>
        public const int MAX_LOADCOUNT_PER_FRAME = 40;
        /// <summary>
        /// One queue per LOADLIST_TYPE; the drain loop handles every type's First queue before any
        /// Second queue.
        /// </summary>
        const int MAX_ARRLOADLIST = 2;

        //玩家周围预备加载list分层加载的层级关系距离
        private const int PreloadList_PerLayer_Distance = 3;
        //实体表
        private Dictionary<uint, EntityView> m_entityTable = new Dictionary<uint, EntityView>();
        //id生成器
        private uint mCurEntityID = 0;
        //场景加载完成flag
        private bool m_bIsSceneLoaded = false;
        //需要分类插入的实体list，如静态建筑，显示头顶信息的实体
        private List<uint>[] m_arrEntityList = null;
        //当前地图 id
        private uint m_nCurMapID = 0;
        //缓存npc服务类型和任务状态
        private Dictionary<int, int> m_sceneCoreDatas;
        /// <summary>
        /// Required count per config ID, parsed from the scene-info string; m_sceneCoreDatas holds
        /// how many of each have finished loading a skin.
        /// </summary>
        private Dictionary<int, int> m_sceneCoreInfos;
        /// <summary>
        /// True when no scene core is pending; a nonempty scene-info string clears it, and
        /// CheckCoreReset sets it again once every count is met.
        /// </summary>
        private bool m_SceneCoreResetFinish = false;

        /// <summary>
        /// Tuning for one OPTIMIZATION_TYPE plus the queues that UpdateEnumerator fills and drains
        /// on every tick.
        /// </summary>
        private class ConfigInfo
        {
            public float MaxLoadDistance = 10;
            public float MinUnloadDistance = 10;
            public uint MaxLoadCount_Second = 20;
            public uint MaxLoadCount_First = 20;
            /// <summary>
            /// Entities admitted to a load queue in the current tick, compared against both caps
            /// and reset to 0 after draining. Enqueue2LoadList does not raise it, so heroes, pets,
            /// NPCs and forced creations never use up the cap.
            /// </summary>
            public uint nCurCount = 0;

            /// <summary>
            /// One queue per distance layer, created on first use by UpdateEnumerator; nearer
            /// layers are drained first, so they claim the cap before farther ones.
            /// </summary>
            public Queue<uint>[] arrPreLoadlist = null;
            public Queue<uint> UnLoadlist = new Queue<uint>();
            public Queue<uint>[] arrLoadlist = null;

            public bool bShowOwnCountryFlag = true;
            public bool bShowOtherCountryFlag = true;
        }
        /// <summary>
        /// Indexed by OPTIMIZATION_TYPE and filled in Create; the loop index j in UpdateEnumerator
        /// doubles as the type passed to Load and UnLoad.
        /// </summary>
        private ConfigInfo[] m_arrConfigInfo = new ConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_Max];
        /// <summary>
        /// /是否可移动
        /// </summary>
        public bool CanMove { get; set; }

        private float timesectionEx = 6.0f;
        /// <summary>
        /// Seconds one load queue may keep the drain loop busy; Time.time only advances across
        /// yields, so this can only end a loop that has already yielded.
        /// </summary>
        private float timesectionItemEx = 10.0f;
        /// <summary>
        /// A single WaitForSeconds instance, reused for every yield in UpdateEnumerator.
        /// </summary>
        private WaitForSeconds timeIntervalEx = new WaitForSeconds(0.03f);
        #region 接口函数

        //创建实体管理器
        public bool Create()
        {
            // Must run before the tick or any other member, because it allocates the lists and
            // config entries that UpdateEnumerator, DestroyAllEntity and DestroyEntry index
            // directly.
            m_sceneCoreDatas = new Dictionary<int, int>();
            m_sceneCoreInfos = new Dictionary<int, int>();
            m_tEntityGroup = transform.Find("EntityGroup");
            m_arrEntityList = new List<uint>[(int)ENTITYLIST_TYPE.EntityList_Max];
            m_arrEntityList[(int)ENTITYLIST_TYPE.EntityList_Default] = new List<uint>();
            m_arrEntityList[(int)ENTITYLIST_TYPE.EntityList_Immediately] = new List<uint>();

            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_DisplayInfo] = new ConfigInfo();
            // Display info uses a radius of 40, a First cap of 2000 and a Second cap of 200. Since
            // the Second cap is below the First, the middle branch in UpdateEnumerator cannot be
            // taken for this type, so the 2001st entity admitted in a tick goes to the unload
            // queue.
            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_DisplayInfo].MinUnloadDistance = 40;
            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_DisplayInfo].MaxLoadDistance = 40;
            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_DisplayInfo].MaxLoadCount_First = 2000;
            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_DisplayInfo].MaxLoadCount_Second = 200;
            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_DisplayInfo].nCurCount = 0;
            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_DisplayInfo].arrPreLoadlist = new Queue<uint>[(int)MAX_ARRPRELOADLIST];
            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_DisplayInfo].bShowOwnCountryFlag = true;
            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_DisplayInfo].bShowOtherCountryFlag = true;
            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_DisplayInfo].arrLoadlist = new Queue<uint>[MAX_ARRLOADLIST];
            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_DisplayInfo].arrLoadlist[(int)LOADLIST_TYPE.LoadList_First] = new Queue<uint>();
            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_DisplayInfo].arrLoadlist[(int)LOADLIST_TYPE.LoadList_Second] = new Queue<uint>();

            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_Modle] = new ConfigInfo();
            // The model type uses a radius of 1 and 400 for both caps, so nearly every entity
            // reaches its load queue through the preload layers, and admissions past 400 in a tick
            // are queued for hiding.
            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_Modle].MinUnloadDistance = 15;
            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_Modle].MaxLoadDistance = 1;
            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_Modle].MaxLoadCount_First = 400;
            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_Modle].MaxLoadCount_Second = m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_Modle].MaxLoadCount_First;
            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_Modle].nCurCount = 0;
            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_Modle].arrPreLoadlist = new Queue<uint>[MAX_ARRPRELOADLIST];
            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_Modle].arrLoadlist = new Queue<uint>[MAX_ARRLOADLIST];
            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_Modle].arrLoadlist[(int)LOADLIST_TYPE.LoadList_First] = new Queue<uint>();
            m_arrConfigInfo[(int)OPTIMIZATION_TYPE.Optimization_Modle].arrLoadlist[(int)LOADLIST_TYPE.LoadList_Second] = new Queue<uint>();

            IEventEngine eventEngine = GHelp.GetEventEngine();
            if (eventEngine != null)
            {
                // Each subscription is mirrored in Release by an UnSubscibe with the same event,
                // source type and ID; OnExecute handles all five events.
                eventEngine.Subscibe(this, (ushort)(GLib.Common.EVENT_TYPE.ET_CLOSE_SENCELOADING), (byte)(GLib.Common.EVENT_SRC_TYPE.EST_SCENEINSTANCE), 0, "EntityFactory::Create");
                eventEngine.Subscibe(this, (ushort)(GLib.Common.EVENT_TYPE.ET_NOTIFY_SENCE_LOADED), (byte)(GLib.Common.EVENT_SRC_TYPE.EST_SCENEINSTANCE), 0, "EntityFactory::Create");
                eventEngine.Subscibe(this, (ushort)(GLib.Common.EVENT_TYPE.ET_REQUEST_REENTER_SCENE_ARREIVED), (byte)(GLib.Common.EVENT_SRC_TYPE.EST_SCENEINSTANCE), 0, "EntityFactory::Create");
                eventEngine.Subscibe(this, (ushort)GLib.Common.EVENT_TYPE.ET_NET_SCENE_INFO,
                                (byte)GLib.Common.EVENT_SRC_TYPE.EST_SCENEINSTANCE, 0,
                                "EntityFactory::Create");
                eventEngine.Subscibe(this, (ushort)(GLib.Common.EVENT_TYPE.ET_PERSON_CHANGE_MAP_END),
                                    (byte)(GLib.Common.EVENT_SRC_TYPE.EST_NET), 0, "重置场景通知");

            }

            // The tick runs an endless loop and does no sorting until ET_NOTIFY_SENCE_LOADED sets
            // m_bIsSceneLoaded.
            StartCoroutine(UpdateEnumerator());

            MonoBehaviourEX<GSpawnPool>.Instance.SetObjectItemMaxAmount<EntityView>(30);
            return true;
        }
        //每帧更新内部实工厂体
        public void Update()
        {
            Singleton<LightingEffectFactory>.Instance.FitUnUsedLightEffectObject(2);
            // Views are updated while the table is being enumerated, so a view's Update must not
            // create or destroy entities through this factory, or the enumerator throws
            // InvalidOperationException.
            foreach (var value in m_entityTable)
            {
                value.Value.Update();
            }
        }
        //释放实体工厂
        public void Release()
        {
            // Undoes the five subscriptions from Create, then disposes every view and returns it
            // to the pool.
            IEventEngine eventEngine = GHelp.GetEventEngine();
            if (eventEngine != null)
            {
                eventEngine.UnSubscibe(this,
                                        (ushort)(GLib.Common.EVENT_TYPE.ET_CLOSE_SENCELOADING),
                                        (byte)(GLib.Common.EVENT_SRC_TYPE.EST_SCENEINSTANCE), 0);
                eventEngine.UnSubscibe(this,
                                        (ushort)(GLib.Common.EVENT_TYPE.ET_NOTIFY_SENCE_LOADED),
                                        (byte)(GLib.Common.EVENT_SRC_TYPE.EST_SCENEINSTANCE), 0);
                eventEngine.UnSubscibe(this,
                                        (ushort)(GLib.Common.EVENT_TYPE.ET_REQUEST_REENTER_SCENE_ARREIVED),
                                        (byte)(GLib.Common.EVENT_SRC_TYPE.EST_SCENEINSTANCE), 0);
                eventEngine.UnSubscibe(this,
                                    (ushort)GLib.Common.EVENT_TYPE.ET_NET_SCENE_INFO,
                                    (byte)GLib.Common.EVENT_SRC_TYPE.EST_SCENEINSTANCE, 0);
                eventEngine.UnSubscibe(this,
                                    (ushort)(GLib.Common.EVENT_TYPE.ET_PERSON_CHANGE_MAP_END),
                                    (byte)(GLib.Common.EVENT_SRC_TYPE.EST_NET), 0);
            }

            DestroyAllEntity();

        }

        /// <summary>
        /// 给lua判定角色是否可以跳跃
        /// </summary>
        /// <returns></returns>
        public bool IsJoyStickCtrol()
        {
            return false;
        }

        /// <summary>
        /// 创建实体根据视图信息
        /// </summary>
        public uint CreateEntity(EntityViewItem item)
        {
            // An ID of 0 is never generated, so callers treat a 0 return as failure: either the
            // generated ID is already registered or the pooled view's Create rejected the item.
            uint entityView = GetEntityID();
            if (m_entityTable.ContainsKey(entityView))
            {
                TRACE.WarningLn("CEntityFactory CreateEntity: Entity_ID  Always Exist ,Entity_ID=" + entityView.ToString());
                return 0;
            }
            // item.EntityViewID is set here, and the list insertions below use it.
            item.EntityViewID = entityView;
            EntityView tmpEntityView = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<EntityView>();
            if (!tmpEntityView.Create(item, entityView))
            {
                TRACE.ErrorLn(" CreateEntity: entityView.Create failed, Entity_ID = " + entityView.ToString());
                return 0;
            }
            m_entityTable.Add(entityView, tmpEntityView);

            // Immediate items skip the distance sort and get only a model load, at the top of the
            // next drain loop. Monsters, NPCs and pets go to the front of the default list so each
            // tick evaluates them first; everything else is appended.
            if (item.bCreateImmediate)
            {
                m_arrEntityList[(int)ENTITYLIST_TYPE.EntityList_Immediately].Add(item.EntityViewID);
            }
            else if (item.EntityType == (byte)EMEntityType.typeMonster ||
                    item.EntityType == (byte)EMEntityType.typeNpc ||
                    item.EntityType == (byte)EMEntityType.PET)
            {
                m_arrEntityList[(int)ENTITYLIST_TYPE.EntityList_Default].Insert(0, item.EntityViewID);
            }
            else
            {
                m_arrEntityList[(int)ENTITYLIST_TYPE.EntityList_Default].Add(item.EntityViewID);
            }

            return entityView;
        }

        /// <summary>
        /// IDs run from 1 to uint.MaxValue - 1; when the increment reaches uint.MaxValue it wraps
        /// to 1, leaving 0 free to mean failure.
        /// </summary>
        private uint GetEntityID()
        {
            mCurEntityID++;
            if (mCurEntityID >= uint.MaxValue)
                mCurEntityID = 1;
            return (mCurEntityID);
        }
        //同步实体位置
        public void entry_syncEntry(uint id, cmd_creature_rigidbody_sync data)
        {
            // An unknown ID is ignored; otherwise the sync data replaces whatever the view held.
            EntityView pEntryView = getEntityViewByID(id);
            if (pEntryView == null) return;
            pEntryView.data = data;
        }
        //摧毁所有实体
        public bool DestroyAllEntity()
        {
            // Disposes each view and returns it to the pool at once, with none of the death delay
            // that DestroyEntry applies, then empties the table and both ID lists. IDs still
            // sitting in config queues are skipped later because their table lookups fail.
            Dictionary<uint, EntityView>.Enumerator enumerator = m_entityTable.GetEnumerator();
            while (enumerator.MoveNext())
            {
                enumerator.Current.Value.Dispose();
                MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches<EntityView>(enumerator.Current.Value);
            }
            m_entityTable.Clear();
            for (int i = 0; i < (int)ENTITYLIST_TYPE.EntityList_Max; ++i)
            {
                m_arrEntityList[i].Clear();
            }
            return true;
        }
        //根据id摧毁实体
        public bool DestroyEntry(uint id)
        {
            // Returns false for an unknown ID. The table and list entries go at once, so the tick
            // stops seeing the entity immediately, while disposal waits in DelayDestroyEntity; the
            // display-info removal and the delayed disposal happen only when GlobalGame.Instance
            // exists.
            EntityView ev = null;
            if (!m_entityTable.TryGetValue(id, out ev))
            {
                return false;
            }
            // 从实体表中移除了
            m_entityTable.Remove(id);
            for (int i = 0; i < (int)ENTITYLIST_TYPE.EntityList_Max; ++i)
            {
                m_arrEntityList[i].Remove(id);
            }

            if (GlobalGame.Instance != null)
            {
                // 从它们头上的元素列表中去掉它们和profile文字
                MonoBehaviourEX<DisplayInfoManager>.Instance.RemoveDisplayInfo(id);
                StartCoroutine(DelayDestroyEntity(id, ev));

            }
            return true;
        }
        //获取实体数量
        public int GetEntityCount()
        {
            return m_entityTable.Count;
        }
        /// <summary>
        /// Waits only for a dead entity that has a CreatureStateMachine and is not goods, until
        /// ev.m_DeadCurTime reaches 0.1 s, e.g. about 6 frames at 60 fps. The counter is not reset
        /// here, so time already accumulated counts toward the wait. With no GameObject or no state
        /// machine, the view is disposed and pooled in the same call, before the first yield.
        /// </summary>
        IEnumerator DelayDestroyEntity(uint id, EntityView ev)
        {

            GameObject obj = ev.gameObject;
            CreatureStateMachine cm = null;
            if (obj != null)
                cm = obj.GetComponent<CreatureStateMachine>();
            if (cm != null)
            {
                float destroyTime = 0;
                if (ev.Type == EMEntityType.typeGoods)
                {
                    // 物件不需要延迟
                }
                else if (cm.GetState() != EntityState.Dead)
                {
                }
                else if (ev.Type == EMEntityType.typeMonster || ev.Type == EMEntityType.typeHero || ev.Type == EMEntityType.GUARD)
                    // 怪物和主角需要延迟以让消失动画播放完
                    destroyTime = 0.1f;
                else
                    destroyTime = 0.1f;
                while (ev.m_DeadCurTime < destroyTime)
                {
                    ev.m_DeadCurTime += Time.deltaTime;
                    yield return null;
                }

            }
            ev.Dispose();
            TRACE.WarningLn("delay释放实体对象, id=" + id);
            MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches<EntityView>(ev);
        }
        //获取位置
        public Vector3 GetPosition(uint nViewID)
        {
            // Returns Vector3.zero for an unknown ID, which callers cannot tell apart from an
            // entity at the origin.
            EntityView pEntryView = getEntityViewByID(nViewID);
            if (pEntryView != null)
            {
                return pEntryView.Position;
            }
            return Vector3.zero;
        }
        //获取状态
        public EntityJumpDef GetJumpState(uint nViewID)
        {
            EntityView pEntryView = getEntityViewByID(nViewID);
            if (pEntryView != null)
            { return pEntryView.movePart.m_isJumpPos; }
            return EntityJumpDef.None;
        }
        //设置跳跃状态
        public bool SetJumpState(uint nViewID, EntityJumpDef state)
        {
            EntityView pEntryView = getEntityViewByID(nViewID);
            if (pEntryView != null)
            {
                pEntryView.movePart.m_isJumpPos = state;
                return true;
            }
            return false;
        }
        //获取方向 没有启用方向
        public Vector3 GetForward(uint nViewID)
        {
            // Before the view has a GameObject the stored m_dir is returned; after that, the live
            // transform's forward.
            EntityView pEntryView = getEntityViewByID(nViewID);
            if (pEntryView == null)
                return Vector3.zero;
            if (pEntryView.gameObject == null) return pEntryView.m_dir;
            return pEntryView.gameObject.transform.forward;
        }
        //获取路径列表
        public List<Vector3> GetPathList(uint nViewID)
        {

            // Returns null for an unknown ID or for a view without a GameObject; otherwise the
            // object is expected to carry a CreatureController.
            GameObject pEntryView = getEntityGameObjectByID(nViewID);
            if (pEntryView != null)
            {
                CreatureController pCreatrue = pEntryView.GetComponent<CreatureController>();
                return pCreatrue.GetPathInfoList();
            }

            return null;
        }

        /// <summary>
        /// 根据entityid获取game对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public GameObject getEntityGameObjectByID(uint id)
        {
            EntityView ev = getEntityViewByID(id);

            if (ev == null) return null;

            return ev.gameObject;
        }
        //根据id 返回视图
        public EntityView getEntityViewByID(uint id)
        {
            EntityView ev = null;
            if (m_entityTable.TryGetValue(id, out ev))
                return ev;
            return null;
        }
        //刷新所有实体的可看性
        public void RefreshAllEntityVisible()
        {
            // Null values in the table are skipped.
            foreach (var i in m_entityTable.Values)
            {
                if (i == null) continue;
                i.ForceUpdateVisable();
            }
        }

        public bool EntityCreateIsFinish(uint entityView)
        {
            // An entity counts as created once its view has a GameObject.
            EntityView ev = getEntityViewByID(entityView);

            if (ev != null)
            {
                if (ev.gameObject != null)
                {
                    return true;
                }
            }
            return false;
        }

        public bool HeroAndTankCreateIsFinish()
        {
            // True only when both the hero's view and the view of the tank ID held by the hero's
            // controller have GameObjects; with no hero it is false.
            GLib.Common.IPerson pHero = GLib.Common.GHelp.GetHero();
            if (pHero != null)
            {
                if (EntityCreateIsFinish(pHero.GetEntityViewID()))
                {
                    EntityView evHero = getEntityViewByID(pHero.GetEntityViewID());
                    if (EntityCreateIsFinish(evHero.creature.controller.m_TankEntityID))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Closing the loading screen or re-entering a scene stops the tick, zeroes the map ID,
        /// clears core requirements and marks the core reset finished. A scene-loaded notification
        /// records the map ID when a context is given and restarts the tick.
        /// </summary>
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case (ushort)(GLib.Common.EVENT_TYPE.ET_CLOSE_SENCELOADING):
                case (ushort)(GLib.Common.EVENT_TYPE.ET_REQUEST_REENTER_SCENE_ARREIVED):
                    {
                        m_sceneCoreInfos.Clear();
                        m_SceneCoreResetFinish = true;
                        m_nCurMapID = 0;
                        m_bIsSceneLoaded = false;
                    }
                    break;
                case (ushort)(GLib.Common.EVENT_TYPE.ET_NOTIFY_SENCE_LOADED):
                    if (pContext != null)
                    {
                        SEventSceneLoadFinish eventContext = (SEventSceneLoadFinish)pContext;
                        m_nCurMapID = eventContext.nMapId;

                    }
                    m_bIsSceneLoaded = true;
                    break;
                // Map-change end resets the loaded-skin counts; the scene-info event carries the
                // comma-separated core string.
                case (ushort)GLib.Common.EVENT_TYPE.ET_PERSON_CHANGE_MAP_END:
                    ResetLoadCoreModel();
                    break;
                case (ushort)GLib.Common.EVENT_TYPE.ET_NET_SCENE_INFO:
                    SetSceneCoreInfo((string)pContext);
                    break;
            }

        }
        /// <summary>
        /// Each tick waits 0.03 s and does nothing unless the scene is loaded. It then sorts every
        /// default-list entity into load, preload or unload queues per optimization type, moves the
        /// preload layers into load queues, and drains the queues in batches. The default list is
        /// never emptied here, so every live entity is re-sorted on every tick.
        /// </summary>
        IEnumerator UpdateEnumerator()
        {
            while (true)
            {
                yield return timeIntervalEx;
                if (!m_bIsSceneLoaded)
                {
                    continue;
                }

                //根据manager列表创建各种优化列表
                for (int i = 0; i < m_arrEntityList[(int)ENTITYLIST_TYPE.EntityList_Default].Count; i++)
                {
                    uint entityid = m_arrEntityList[(int)ENTITYLIST_TYPE.EntityList_Default][i];
                    EntityView ev = null;
                    if (!m_entityTable.TryGetValue(entityid, out ev))
                    {
                        continue;
                    }
                    if (ev == null) continue;
                    // Heroes, forced creations and first-load types go into every type's First
                    // queue, with no distance check and without counting toward nCurCount.
                    if (ev.createinfo.byIsHero == 1)
                    {
                        //直接塞进最高优先级的loadlist，是需要立刻加载的
                        Enqueue2LoadList(entityid, LOADLIST_TYPE.LoadList_First);
                        continue;
                    }

                    if (ev.createinfo.bForceCreate)
                    {
                        //当服务端要求本地强制创建时，直接塞进最高优先级的loadlist
                        Enqueue2LoadList(entityid, LOADLIST_TYPE.LoadList_First);
                        continue;
                    }

                    //玩家实体/npc直接塞进最高优先级的loadlist，是需要立刻加载的
                    if (IsFirstLoadEntityType(ev.createinfo.EntityType))
                    {
                        Enqueue2LoadList(entityid, LOADLIST_TYPE.LoadList_First);
                        continue;
                    }

                    //计算相对于玩家的位置，并加入到对应的loadlist中

                    Vector3 mainPos = ReturnMainPos();
                    // Squared distances avoid a square root for entities inside the radius; the
                    // root is taken only to compute the layer index.
                    float sqrDistance = Vector3.SqrMagnitude(mainPos - ev.Position);

                    for (int j = 0; j < m_arrConfigInfo.Length; j++)
                    {
                        ConfigInfo temp = m_arrConfigInfo[j];
                        float sqrMaxLoadDistance = temp.MaxLoadDistance * temp.MaxLoadDistance;
                        if (sqrDistance <= sqrMaxLoadDistance)
                        {
                            // Inside the radius an entity goes to the First queue until nCurCount
                            // reaches MaxLoadCount_First, then to the Second queue until it
                            // reaches MaxLoadCount_Second, and otherwise to the unload queue.
                            if (temp.nCurCount < temp.MaxLoadCount_First)
                            {
                                ++temp.nCurCount;
                                temp.arrLoadlist[(int)LOADLIST_TYPE.LoadList_First].Enqueue(entityid);
                            }
                            else if (temp.nCurCount >= temp.MaxLoadCount_First && temp.nCurCount < temp.MaxLoadCount_Second)
                            {
                                ++temp.nCurCount;
                                temp.arrLoadlist[(int)LOADLIST_TYPE.LoadList_Second].Enqueue(entityid);
                            }
                            else
                            {
                                temp.UnLoadlist.Enqueue(entityid);
                            }
                        }
                        else
                        {
                            float distance = Mathf.Sqrt(sqrDistance);
                            float offset2MaxLoadDistance = distance - temp.MaxLoadDistance;
                            // Layer = floor((distance - MaxLoadDistance) / 3), clamped to 0..4.
                            // For the model type (radius 1), an entity 8 units away gives floor(7
                            // / 3) = 2, and one 40 units away gives 13, clamped to 4. For display
                            // info (radius 40), 45 units gives layer 1.
                            int idx = Mathf.FloorToInt(offset2MaxLoadDistance / PreloadList_PerLayer_Distance);
                            idx = Mathf.Clamp(idx, 0, MAX_ARRPRELOADLIST - 1);
                            if (temp.arrPreLoadlist[idx] == null)
                            {
                                temp.arrPreLoadlist[idx] = new Queue<uint>();
                            }
                            temp.arrPreLoadlist[idx].Enqueue(entityid);
                        }
                    }
                }
                // 预备加载列表移步加载入加载list中
                for (int i = 0; i < m_arrConfigInfo.Length; i++)
                {
                    ConfigInfo temp = m_arrConfigInfo[i];
                    // Layers drain nearest first under the same cap rules, so distance sets
                    // priority only; an entity is sent to the unload queue once nCurCount has
                    // reached the caps, not for being far away.
                    for (int j = 0; j < MAX_ARRPRELOADLIST; j++)
                    {
                        if (temp.arrPreLoadlist[j] == null)
                            temp.arrPreLoadlist[j] = new Queue<uint>();
                        while (temp.arrPreLoadlist[j].Count > 0)
                        {
                            uint entityid = temp.arrPreLoadlist[j].Dequeue();
                            EntityView ev = null;
                            // IDs destroyed since they were queued are dropped here.
                            if (!m_entityTable.TryGetValue(entityid, out ev))
                            {
                                continue;
                            }
                            if (temp.nCurCount < temp.MaxLoadCount_First)
                            {
                                ++temp.nCurCount;
                                temp.arrLoadlist[(int)LOADLIST_TYPE.LoadList_First].Enqueue(entityid);
                            }
                            else if (temp.nCurCount >= temp.MaxLoadCount_First && temp.nCurCount < temp.MaxLoadCount_Second)
                            {
                                ++temp.nCurCount;
                                temp.arrLoadlist[(int)LOADLIST_TYPE.LoadList_Second].Enqueue(entityid);
                            }
                            else
                            {
                                temp.UnLoadlist.Enqueue(entityid);
                            }
                        }
                    }
                }
                //开始加载模型
                int loadCount = 0;
                // The outer loop is the load-queue level and the inner loop the optimization type,
                // giving the order display info First, model First, display info Second, model
                // Second.
                for (int i = 0; i < MAX_ARRLOADLIST; i++)
                {
                    for (int j = 0; j < m_arrConfigInfo.Length; j++)
                    {
                        // The timeout is measured per queue from here. The loop keeps going while
                        // either queue of this type has entries or the immediate list is not
                        // empty.
                        float tstartItem = Time.time;
                        ConfigInfo temp = m_arrConfigInfo[j];
                        //超时或者两个队列都为空则开始下一轮的item优化
                        while (!(temp.arrLoadlist[i].Count <= 0 && temp.UnLoadlist.Count <= 0) ||
                            m_arrEntityList[(int)ENTITYLIST_TYPE.EntityList_Immediately].Count > 0)
                        {
                            if ((Time.time - tstartItem) > timesectionItemEx)
                            {
                                break;
                            }

                            // Immediate entities are drained at the top of every iteration, even
                            // in the middle of a batch, and only their model is loaded.
                            if (m_bIsSceneLoaded)
                                if (m_arrEntityList != null &&
                                    m_arrEntityList.Length != 0)
                                {
                                    //根据manager立刻出现列表创建各种优化列表
                                    for (int m = 0; m < m_arrEntityList[(int)ENTITYLIST_TYPE.EntityList_Immediately].Count; m++)
                                    {
                                        uint entityid = m_arrEntityList[(int)ENTITYLIST_TYPE.EntityList_Immediately][m];
                                        EntityView ev = null;
                                        if (!m_entityTable.TryGetValue(entityid, out ev))
                                        {
                                            continue;
                                        }
                                        Load(ev, (int)OPTIMIZATION_TYPE.Optimization_Modle);
                                    }
                                    m_arrEntityList[(int)ENTITYLIST_TYPE.EntityList_Immediately].Clear();
                                }
                            // Each iteration handles at most one unload and one load for this
                            // type, so both queues shrink together.
                            if (temp.UnLoadlist.Count > 0)
                            {
                                uint entityid = temp.UnLoadlist.Dequeue();
                                EntityView ev = null;
                                if (m_entityTable.TryGetValue(entityid, out ev))
                                {
                                    UnLoad(ev, j);
                                }
                            }
                            if (temp.arrLoadlist[i].Count > 0)
                            {
                                uint entityid = temp.arrLoadlist[i].Dequeue();
                                EntityView ev = null;
                                if (!m_entityTable.TryGetValue(entityid, out ev))
                                {
                                    // A stale ID skips the counter increment below and so uses no
                                    // batch budget.
                                    continue;
                                }
                                Load(ev, j);
                            }
                            loadCount++;
                            // After more than 40 iterations the coroutine waits 0.03 s and then
                            // continues with the same queue.
                            if (loadCount > MAX_LOADCOUNT_PER_FRAME)
                            {
                                loadCount = 0;
                                yield return timeIntervalEx;
                            }
                        }
                        // Anything left after a timeout is discarded. Unload queues are emptied
                        // after the First level, so the Second level sees no unloads, and
                        // nCurCount restarts at 0 for the next tick.
                        temp.arrLoadlist[i].Clear();
                        temp.UnLoadlist.Clear();
                        temp.nCurCount = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Both types are shown before they are loaded; any other value falls through the switch
        /// and does nothing.
        /// </summary>
        void Load(EntityView ev, int type)
        {
            switch ((OPTIMIZATION_TYPE)type)
            {
                case OPTIMIZATION_TYPE.Optimization_DisplayInfo:
                    ev.ShowDisplayInfo();
                    ev.LoadDisplayInfo();
                    break;
                case OPTIMIZATION_TYPE.Optimization_Modle:
                    ev.ShowModel();
                    ev.LoadModel();
                    break;
            }
        }

        /// <summary>
        /// This only hides; nothing is released, so a later Load shows the view again.
        /// </summary>
        void UnLoad(EntityView ev, int type)
        {
            switch ((OPTIMIZATION_TYPE)type)
            {
                case OPTIMIZATION_TYPE.Optimization_DisplayInfo:
                    ev.HideDisplayInfo();
                    break;
                case OPTIMIZATION_TYPE.Optimization_Modle:
                    ev.HideModel();
                    break;
            }
        }
        bool IsFirstLoadEntityType(byte type)
        {
            return IsFirstLoadEntityType((EMEntityType)type);
        }
        /// <summary>
        /// Monsters are not listed here, so they go through the distance sort even though
        /// CreateEntity puts them at the front of the default list.
        /// </summary>
        bool IsFirstLoadEntityType(EMEntityType type)
        {
            return type == EMEntityType.typeHero
                || type == EMEntityType.PET
            || type == EMEntityType.typeNpc;
        }
        /// <summary>
        /// Puts the ID into the given queue of every optimization type, so the entity gets both
        /// display info and a model.
        /// </summary>
        void Enqueue2LoadList(uint entityid, LOADLIST_TYPE type)
        {
            for (int i = 0; i < m_arrConfigInfo.Length; i++)
            {
                ConfigInfo temp = m_arrConfigInfo[i];
                temp.arrLoadlist[(int)type].Enqueue(entityid);
            }

        }

        #region 辅助接口
        /// <summary>
        /// Returns 0 for an unknown ID.
        /// </summary>
        public uint getFlag(uint nViewID)
        {
            EntityView pEntryView = getEntityViewByID(nViewID);
            if (pEntryView != null)
            {
                return pEntryView.Flags;
            }
            return 0;
        }

        /// <summary>
        /// A bitwise OR sets the bits: flags 0101 with 0010 added give 0111, and removeFlag with
        /// 0100 then gives 0011 through AND-NOT. Unknown IDs are ignored.
        /// </summary>
        public void addFlag(uint nViewID, uint flag)
        {
            EntityView pEntryView = getEntityViewByID(nViewID);
            if (pEntryView != null)
            {
                pEntryView.Flags |= flag;
            }
        }

        public void removeFlag(uint nViewID, uint flag)
        {
            EntityView pEntryView = getEntityViewByID(nViewID);
            if (pEntryView != null)
            {
                pEntryView.Flags &= (~flag);
            }
        }

        /// <summary>
        /// An entity counts as moving while its MovePart has a nonempty path list.
        /// </summary>
        public bool isMoving(uint nViewID)
        {
            EntityView pEntryView = getEntityViewByID(nViewID);
            if (pEntryView != null)
            {
                MovePart pMovePart = null;
                pMovePart = pEntryView.movePart;
                if (pMovePart != null)
                {
                    if (pMovePart.m_PathList != null && pMovePart.m_PathList.Count > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;

        }
        #endregion
        #endregion

        /// <summary>
        /// The origin for tick distances is the hero's position. When the hero's controller has a
        /// parent and its state is Tank, it is instead the tank entity's position, looked up
        /// through CreatureFactory by m_TankCreatureID. With no hero it is Vector3.zero, so
        /// distances are measured from the world origin.
        /// </summary>
        Vector3 ReturnMainPos()
        {
            Vector3 mainEntityPos = Vector3.zero;
            if (Singleton<DataProvider>.Instance.HeroCreature != null)
            {
                mainEntityPos = Singleton<DataProvider>.Instance.HeroCreature.transform.position;
                CreatureController mc = Singleton<DataProvider>.Instance.HeroCreature.controller;
                if (mc.m_Parent != null)
                {
                    if (Singleton<DataProvider>.Instance.HeroCreature.stateMachine.GetState() == EntityState.Tank)
                    {
                        Creature extCreature = MonoBehaviourEX<CreatureFactory>.Instance.GetCreature(mc.m_TankCreatureID);
                        if (extCreature != null && extCreature.Entity != null)
                        {
                            mainEntityPos = extCreature.Entity.Position;
                        }
                        else
                        {
                            TRACE.ErrorLn("ReturnMainPos extCreature == null || extCreature.Entity == null");
                        }
                    }
                }
            }
            return mainEntityPos;
        }

        #region 外部服务器通知参数信息相关
        /// <summary>
        /// Expects integer pairs in the form configID,requiredCount,... such as "101,2,205,1",
        /// which gives {101: 2, 205: 1}. An odd number of values, a non-integer or a repeated
        /// config ID throws from indexing, int.Parse or Add. A null or empty string clears the
        /// requirements and leaves the finish flag unchanged.
        /// </summary>
        void SetSceneCoreInfo(string coreInfo)
        {
            m_sceneCoreInfos.Clear();
            if (!string.IsNullOrEmpty(coreInfo))
            {
                m_SceneCoreResetFinish = false;
                TRACE.TraceLn(string.Format("scene core res:{0}", coreInfo));
                string[] vals = coreInfo.Split(',');
                for (int i = 0; i < vals.Length; i += 2)
                {
                    m_sceneCoreInfos.Add(int.Parse(vals[i]), int.Parse(vals[i + 1]));
                }
            }
        }
        /// <summary>
        /// Clears the loaded counts; the reset counts as finished at once only when no requirements
        /// were received.
        /// </summary>
        public void ResetLoadCoreModel()
        {
            m_sceneCoreDatas.Clear();
            m_SceneCoreResetFinish = m_sceneCoreInfos.Count <= 0;
            TRACE.TraceLn(string.Format("scene core count:{0}", m_sceneCoreInfos.Count));
        }

        public bool GetCoreResetState()
        {
            return m_SceneCoreResetFinish;
        }

        /// <summary>
        /// Counts one finished skin load for an entity whose config ID is positive and listed in
        /// the requirements, then re-checks completion. With the example requirements, two
        /// creatures with config 101 and one with 205 make the state finished.
        /// </summary>
        public void AddLoadModelSkinFinish(Creature c)
        {
            if (m_sceneCoreInfos.Count > 0)
            {
                //场景核心资源存在&实体是下发过来的
                if (c.Entity.createinfo.EntityFactoryConifgID > 0)
                {
                    if (m_sceneCoreInfos.ContainsKey(c.Entity.createinfo.EntityFactoryConifgID))
                    {
                        int temp = 0;
                        if (!m_sceneCoreDatas.TryGetValue(c.Entity.createinfo.EntityFactoryConifgID, out temp))
                        {
                            m_sceneCoreDatas.Add(c.Entity.createinfo.EntityFactoryConifgID, 1);
                        }
                        else
                        {
                            temp += 1;
                            m_sceneCoreDatas[c.Entity.createinfo.EntityFactoryConifgID] = temp;
                        }
                        CheckCoreReset();
                    }
                }
            }
        }

        /// <summary>
        /// The reset is finished only when every required config ID has at least its required
        /// count; the first missing or short entry stops the scan and leaves it false.
        /// </summary>
        void CheckCoreReset()
        {
            bool ret = true;
            foreach (var it in m_sceneCoreInfos)
            {
                int tv = 0;
                if (!m_sceneCoreDatas.TryGetValue(it.Key, out tv) || tv < it.Value)
                {
                    ret = false;
                    break;
                }
            }
            m_SceneCoreResetFinish = ret;
        }
        #endregion

        public void RemoveModel()
        {

        }
        /// <summary>
        /// /捕鱼创建角色播放动作判断
        /// </summary>
        /// <param name="EnitiyId"></param>
        /// <returns></returns>
        public bool EnitiyCreatureIsPlayFinish(uint EnitiyId)
        {
            // Expects a registered ID whose view has a creature with a state machine; an unknown
            // ID throws NullReferenceException.
            return getEntityViewByID(EnitiyId).creature.stateMachine.IsPlayFinish();
        }

        /// <summary>
        /// Returns the live table rather than a copy, so callers see later changes, and changing it
        /// while this class enumerates it throws.
        /// </summary>
        public Dictionary<uint, EntityView> GetEntityTable()
        {
            return m_entityTable;
        }
        #region 内部数据成员
        //需要特别优化的几个列表，按优先级为加载顺序
        public enum OPTIMIZATION_TYPE
        {
            /// <summary>
            /// These values are indices into m_arrConfigInfo, and their order is the order in which
            /// the drain loop handles types at each level; Optimization_Max sizes the array.
            /// </summary>
            Optimization_DisplayInfo = 0,
            Optimization_Modle,
            Optimization_Max
        }
        #endregion
    }
}
