/*
 * Keeps the client-side registry of game entities for the current zone and map, builds entities
 * from server data, and recycles puppets, monsters and boxes through capped object pools. Create
 * must run before the other members: it makes the entity world, registers the property message
 * handler, subscribes to the pre-scene-change event and sizes the pools, and Release undoes these
 * steps. BuildEntity dispatches on entity class to a per-class builder. That builder takes a
 * pooled instance when one exists or makes a new one, fills its properties, creates it and
 * attaches parts, then an entity-created event is fired. Lookups and adds forward to the entity
 * world. A server clock is extrapolated from a stored server time plus the ticks elapsed since it
 * was set.
 */
using game.proto;
using Game.Entity;
using GLib.Common;
using Google.Protobuf;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GLib.Client.Entity
{
    /// <summary>
    /// Owns the entity world, the hero reference and the three pools. Every lookup, add and remove
    /// forwards to m_EntityWorld, which exists only between Create and Release.
    /// </summary>
    public class CEntityClient : IEntityClient, IModule, IEventExecuteSink, IEventSink
    {
        /// <summary>
        /// Zone and map IDs start at 0 and are reset to 0 by Release, and by DestoryCurScene when
        /// it is asked to clean map info.
        /// </summary>
        private uint m_dwZoneID;
        private uint m_dwMapID;
        private CEntityWorld m_EntityWorld;
        /// <summary>
        /// The hero reference is assigned only through SetHero. BuildHero removes and releases the
        /// current hero before building a new one, and Release releases it.
        /// </summary>
        private CHero m_pHero;
        public CEntityPropMessageHandler m_EntityPropMessageHandler;
        /// <summary>
        /// Server time in seconds as last passed to SetZoneServerTime. It is paired with
        /// m_nFirstTicketValue, the tick count read at that same moment, so later reads can add the
        /// elapsed ticks.
        /// </summary>
        private int m_nCurZoneServerTime;
        private int m_nFirstTicketValue;
        /// <summary>
        /// Static, so the value written by SetHeroPBDBID is shared by every instance of the class.
        /// </summary>
        private static uint m_nPDBID;
        /// <summary>
        /// The pools start at the constructor default capacity of 10 and are resized to the
        /// EmLogicEntityPoolMaxSize values in Create.
        /// </summary>
        private ObjectPool<CPuppet> m_PuppetPools;
        private ObjectPool<CMonster> m_MonsterPools;
        private ObjectPool<CBox> m_BoxPools;

        public string ModuleName { get; set; }

        public EMModuleLoadState ModuleLoadState { get; set; }

        public float Progress { get; set; }

        private CEntityClient g_pEntityClient = null;

        /// <summary>
        /// Only the pools are built here. The entity world and the message handler are made later,
        /// in Create.
        /// </summary>
        public CEntityClient()
        {
            // 获取当前所在ZoneServerID,MapID
            m_dwZoneID = 0u;
            m_dwMapID = 0u;

            m_pHero = null;
            m_PuppetPools = new ObjectPool<CPuppet>();
            m_MonsterPools = new ObjectPool<CMonster>();
            m_BoxPools = new ObjectPool<CBox>();
        }

        #region 测试
        public void SendTest()
        {
            // Calls the packet-based overload with class 1, no packet, length 0 and nIsHero set to
            // 1, so it goes down the hero path.
            BuildEntity(1, null, 0, 1);
        }
        #endregion

        #region IEntityClient接口实现

        /// <summary>
        /// The world and handler are created before the event engine and net manager are checked. A
        /// false return therefore leaves them created but not registered or subscribed, and pool
        /// capacities are set only when every step succeeds.
        /// </summary>
        public bool Create()
        {
            m_EntityWorld = new CEntityWorld();
            m_EntityWorld.Init();

            m_EntityPropMessageHandler = new CEntityPropMessageHandler();

            m_nCurZoneServerTime = 0;
            m_nFirstTicketValue = 0;

            IEventEngine pEventEngine = GlobalGame.Instance.EventEngine;

            if (pEventEngine == null)
            {
                return false;
            }

            INetManager pNetManager = GlobalGame.Instance.NetManager;
            if (pNetManager == null)
            {
                return false;
            }

            // The property handler is registered under the module ID obtained by casting
            // EPP_Benign to MSG_MODULEID.
            pNetManager.RegisterMessageHandler((MSG_MODULEID)MtSERVER_PRIORITY.EPP_Benign, m_EntityPropMessageHandler);

            // 监听全局事件
            pEventEngine.Subscibe(this, (ushort)EVENT_SYTEM.EVENT_SYSTEM_PRE_CHANGE_SCENE, (byte)MtObjType.OBJ_GAME, 0, "EntityClient::Create");

            // Each pool is capped at 50, from EmLogicEntityPoolMaxSize. If a pool already holds
            // more than its new cap, the oldest objects are dropped first.
            m_PuppetPools.SetCapacity((int)EmLogicEntityPoolMaxSize.Puppet);
            m_MonsterPools.SetCapacity((int)EmLogicEntityPoolMaxSize.Monster);
            m_BoxPools.SetCapacity((int)EmLogicEntityPoolMaxSize.Box);

            return true;
        }

        /// <summary>
        /// Unsubscribes before closing the world, so the scene-change handler, which also closes
        /// the world, is no longer attached during teardown. The world is closed with true, unlike
        /// DestoryCurScene's false, and then dropped; zone and map are reset and the hero is
        /// released. Pooled objects are only removed from the lists, with no Release call on them.
        /// </summary>
        public void Release()
        {
            IEventEngine pEventEngine = GlobalGame.Instance.EventEngine;
            if (pEventEngine != null)
            {
                pEventEngine.UnSubscibe(this, (ushort)EVENT_SYTEM.EVENT_SYSTEM_PRE_CHANGE_SCENE, (byte)MtObjType.OBJ_GAME);
            }

            m_PuppetPools.Clear();
            m_MonsterPools.Clear();
            m_BoxPools.Clear();

            m_EntityWorld.Close(true);
            m_EntityWorld = null;

            // 获取当前所在ZoneServerID,MapID
            m_dwZoneID = 0u;
            m_dwMapID = 0u;
            if (m_pHero != null)
            {
                m_pHero.Release();
                m_pHero = null;
            }
        }

        public void Update()
        {
        }

        public void FixedUpdate()
        {
        }

        public void LateUpdate()
        {
        }

        /// <summary>
        /// 设置ZoneServerID
        /// </summary>
        public void SetZoneID(uint dwZoneID)
        {
            m_dwZoneID = dwZoneID;
        }

        /// <summary>
        /// 获取ZoneServerID
        /// </summary>
        public uint GetZoneID()
        {
            return m_dwZoneID;
        }

        /// <summary>
        /// 设置MapID
        /// </summary>
        public void SetMapID(uint dwMapID)
        {
            m_dwMapID = dwMapID;
        }

        /// <summary>
        /// 获取MapID
        /// </summary>
        public uint GetMapID()
        {
            return m_dwMapID;
        }

        /// <summary>
        /// 获取主控玩家
        /// </summary>
        public IPerson GetHero()
        {
            return m_pHero;
        }

        /// <summary>
        /// 获取指定UID的实体
        /// </summary>
        public IEntity Get(long uid, uint dwClass)
        {
            return m_EntityWorld.Get(uid, dwClass);
        }

        /// <summary>
        /// 获取指定UID的实体
        /// </summary>
        public bool Get(ref long[] uidEntityArray, ref int nSize, uint dwClass)
        {
            return m_EntityWorld.Get(ref uidEntityArray, ref nSize, dwClass);
        }

        /// <summary>
        /// 获取指定UID的实体
        /// </summary>
        public IEntity Get(uint dwPDBID)
        {
            // Widens the PDBID to a long and looks it up as a uid through the single-argument
            // world lookup, with no class filter.
            return m_EntityWorld.Get((long)(dwPDBID));
        }

        /// <summary>
        /// 设置主控玩家
        /// </summary>
        public void SetHero(CHero pHero)
        {
            // Only stores the reference. Unlike BuildHero, it neither removes nor releases any
            // previous hero.
            m_pHero = pHero;
        }

        /// <summary>
        /// 添加实体
        /// </summary>
        public bool Add(IEntity pEntity)
        {
            return m_EntityWorld.Add(pEntity);
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        public void Remove(IEntity pEntity)
        {
            m_EntityWorld.Remove(pEntity);
        }

        public IEntity Get(long uid)
        {
            return m_EntityWorld.Get(uid);
        }

        public IEntity GetBySNO(uint dwSNO)
        {
            return m_EntityWorld.GetBySNO(dwSNO);
        }

        public List<IEntity> GetByName(string name)
        {
            return m_EntityWorld.GetByName(name);
        }

        /// <summary>
        /// 广播信息
        /// </summary>
        public void BroadcastMessage(uint dwMsgID, CPacketRecv pMsg, uint dwClass)
        {
            m_EntityWorld.BroadcastMessage(dwMsgID, pMsg, dwClass);
        }

        /// <summary>
        /// 设置英雄PDBID
        /// </summary>
        public void SetHeroPBDBID(uint dwPBDBID)
        {
            // Writes the static m_nPDBID, so the value is visible to all instances.
            m_nPDBID = dwPBDBID;
        }

        /// <summary>
        /// 通过指定数据构造实体
        /// </summary>
        public IEntity BuildEntity(uint dwEntityClass, IMessage pszContext)
        {
            IEntity pEntity = null;

            // The message is read as an EntityInfo, and its guid drives the duplicate check below.
            Entity_CreateEntity.Types.EntityInfo einfo = pszContext as Entity_CreateEntity.Types.EntityInfo;
            // The guid is converted with Api.GuidCInt and looked up among entities of the same
            // class. A match makes the method return null before anything is built, and no event
            // is fired.
            if (GHelp.GetEntityClient().Get((long)Api.GuidCInt(einfo.Guid), dwEntityClass) != null)
            {
                return null;
            }

            // The person class builds a puppet; the hero comes only from the packet overload.
            // Monster and robot share BuildMonster, box and collect box share BuildBox, and any
            // other class returns null with no event. Every builder here receives a length of 0.
            switch (dwEntityClass)
            {
                case (uint)EMtEntity_Class.tEntity_Class_Person:
                    pEntity = BuildPuppet(pszContext, (int)0);
                    break;
                case (uint)EMtEntity_Class.tEntity_Class_Monster:
                case (uint)EMtEntity_Class.Entity_Class_Robot:
                    pEntity = BuildMonster(pszContext, (int)0);
                    break;
                case (uint)EMtEntity_Class.tEntity_Class_Tank:
                    pEntity = BuildTank(pszContext, (int)0);
                    break;
                case (uint)EMtEntity_Class.tEntity_Class_Box:
                case (uint)EMtEntity_Class.Entity_Class_CollectBox:
                    pEntity = BuildBox(pszContext, (int)0);
                    break;
                case (uint)EMtEntity_Class.tEntity_Class_Mast:
                    pEntity = BuildMast(pszContext, (int)0);
                    break;
                default:
                    return null;
            }

            if (pEntity == null)
            {
                return null;
            }

            // Fired only after a successful build. The source ID is the serial number unpacked
            // from the uid, and the payload holds the full uid.
            SEventEntityCreateEntity_C data1;
            data1.uidEntity = pEntity.GetUID();
            byte eventSrcType = pEntity.GetEventSourceType();
            long uid = pEntity.GetUID();
            GHelp.GetEventEngine().FireExecute((ushort)EVENT_ENTITY.ENTITY_CREATE_ENTITY, eventSrcType, UID_DATA.ANALYZEUID_SERIALNO(uid), (object)data1);

            return pEntity;
        }

        /// <summary>
        /// 通过默认数据构造实体
        /// </summary>
        public IEntity BuildEntity(uint dwEntityClass, CPacketRecv pszContext, int nLen, int nIsHero)
        {
            // Accepts classes 0 through 63. For example, 64 logs an error and returns null.
            if (dwEntityClass < 0 || dwEntityClass >= 64u)
            {
                TRACE.ErrorLn("通过默认数据构造实体失败！EntityClass = " + dwEntityClass, null);
                return null;
            }
            IEntity pEntity = null;
            // Only the person class with nIsHero equal to 1 builds anything. A person with any
            // other nIsHero leaves pEntity null and returns null below, and every other class
            // returns null straight away.
            switch (dwEntityClass)
            {
                case (uint)EMtEntity_Class.tEntity_Class_Person:
                    if (nIsHero == 1)
                    {
                        pEntity = BuildHero(pszContext, nLen);
                    }
                    break;
                default:
                    return null;
            }

            if (pEntity == null)
            {
                return null;
            }

            // The same entity-created event as the message overload, again fired only on success.
            SEventEntityCreateEntity_C data1;
            data1.uidEntity = pEntity.GetUID();
            byte eventSrcType = pEntity.GetEventSourceType();
            long uid = pEntity.GetUID();
            GHelp.GetEventEngine().FireExecute((ushort)EVENT_ENTITY.ENTITY_CREATE_ENTITY, eventSrcType, UID_DATA.ANALYZEUID_SERIALNO(uid), (object)data1);

            return pEntity;
        }

        /// <summary>
        /// Keeps at most one hero: an existing m_pHero is removed from the world and released
        /// before the new one is made. The steps are Init, filling properties from the packet,
        /// Create with the uid those properties set, and attaching a fresh common part. Any failing
        /// step releases what was built and returns null. m_pHero stays null after this method,
        /// because only SetHero assigns it.
        /// </summary>
        private IEntity BuildHero(CPacketRecv pszContext, int nLen)
        {
            if (m_pHero != null)
            {
                Remove(m_pHero);
                m_pHero.Release();
                m_pHero = null;
            }

            CHero pHero = new CHero();
            pHero.Init();

            if (!pHero.BatchUpdateProp(pszContext, nLen))
            {
                TRACE.ErrorLn("通过默认数据构造Hero实体失败！-- 填入属性", null);
                pHero.Release();
                pHero = null;

                return null;
            }

            // Create is given the uid read back after BatchUpdateProp, so the properties must be
            // filled first.
            if (!pHero.Create(pHero.GetUID()))
            {
                TRACE.ErrorLn("通过默认数据构造Hero实体失败！-- 创建", null);
                pHero.Release();
                pHero = null;

                return null;
            }


            CCreatureCommonPart pCommonPart = new CCreatureCommonPart();
            if (!pCommonPart.Create(pHero, null))
            {
                TRACE.ErrorLn("通过默认数据构造Hero实体失败！-- 创建公用部件", null);
                pCommonPart.Release();
                pCommonPart = null;
                pHero.Release();
                pHero = null;

                return null;
            }
            pHero.AddEntityPart(pCommonPart);
            return pHero;
        }

        private IEntity BuildPuppet(IMessage pszContext, int nLen)
        {
            // Takes a puppet from the pool when one is available and hands it to the
            // three-argument overload. Otherwise it builds a new puppet with Init, property fill,
            // Create and a newly made common part.
            CPuppet pPuppet = (CPuppet)GetEntityFromRecyclePool(EMtEntity_Class.tEntity_Class_Person);
            if (pPuppet == null)
            {
                pPuppet = new CPuppet();
            }
            else
            {
                return BuildPuppet(pszContext, nLen, pPuppet);
            }
            pPuppet.Init();

            if (!pPuppet.BatchUpdateProp(pszContext, nLen))
            {
                TRACE.ErrorLn("通过默认数据构造Puppet实体失败！-- 填入属性", null);
                if (pPuppet != null)
                {
                    pPuppet.Release();
                    pPuppet = null;
                }
                return null;
            }

            if (!pPuppet.Create(pPuppet.GetUID()))
            {
                TRACE.ErrorLn("通过默认数据构造Puppet实体失败！-- 创建" + pPuppet.GetName(), null);
                pPuppet.Release();
                pPuppet = null;
                return null;
            }

            // A new puppet has no parts yet, so the common part is made and added here. The
            // recycled path instead re-creates the part the puppet already holds.
            CCreatureCommonPart pCommonPart = new CCreatureCommonPart();
            if (!pCommonPart.Create(pPuppet, null))
            {
                TRACE.ErrorLn("通过默认数据构造Hero实体失败！-- 创建公用部件", null);
                pCommonPart.Release();
                pCommonPart = null;
                pPuppet.Release();
                pPuppet = null;
                return null;
            }
            pPuppet.AddEntityPart(pCommonPart);

            return pPuppet;
        }

        /// <summary>
        /// Rebuilds a pooled puppet by running Init and the property fill again on the reused
        /// object. Its existing common part is then looked up and created again for this puppet
        /// rather than replaced. On failure the puppet is released, and this method does not return
        /// it to the pool.
        /// </summary>
        private IEntity BuildPuppet(IMessage pszContext, int nLen, CPuppet pPuppet)
        {
            if (pPuppet == null)
            {
                TRACE.ErrorLn("EntityClient::BuildPuppet pPuppet == null", null);
                return null;
            }
            pPuppet.Init();

            if (!pPuppet.BatchUpdateProp(pszContext, nLen))
            {
                TRACE.ErrorLn("通过默认数据构造Puppet实体失败！-- 填入属性", null);
                if (pPuppet != null)
                {
                    pPuppet.Release();
                }
                pPuppet = null;
                return null;
            }

            if (!pPuppet.Create(pPuppet.GetUID()))
            {
                TRACE.ErrorLn("通过默认数据构造Puppet实体失败！-- 创建" + pPuppet.GetName(), null);
                pPuppet.Release();
                pPuppet = null;
                return null;
            }

            IEntityPart pEntityPart = pPuppet.GetEntityPart(EntityPartType.EPT_COMMON);

            if (!pEntityPart.Create(pPuppet, null))
            {
                TRACE.ErrorLn("通过默认数据构造Hero实体失败！-- 创建公用部件", null);
                pEntityPart.Release();
                pEntityPart = null;
                pPuppet.Release();
                pPuppet = null;

                return null;
            }

            return pPuppet;
        }

        private IEntity BuildMonster(IMessage pszContext, int nLen)
        {
            // Follows the same pooled-or-new pattern as BuildPuppet, but Create takes no uid. A
            // new monster gets a common part and then a buff part, and a buff part failure
            // releases the monster without logging.
            CMonster pMonster = (CMonster)GetEntityFromRecyclePool(EMtEntity_Class.tEntity_Class_Monster);
            if (pMonster == null)
            {
                pMonster = new CMonster();
            }
            else
            {
                return BuildMonster(pszContext, nLen, pMonster);
            }
            pMonster.Init();

            if (!pMonster.BatchUpdateProp(pszContext, nLen))
            {
                TRACE.ErrorLn("通过默认数据构造Monster实体失败！-- 填入属性", null);
                pMonster.Release();
                pMonster = null;

                return null;
            }

            if (!pMonster.Create())
            {
                TRACE.ErrorLn("通过默认数据构造Monster实体失败！-- 创建", null);
                pMonster.Release();
                pMonster = null;

                return null;
            }

            CCreatureCommonPart pCommonPart = new CCreatureCommonPart();
            if (!pCommonPart.Create(pMonster, null))
            {
                TRACE.ErrorLn("通过默认数据构造Hero实体失败！-- 创建公用部件", null);
                pCommonPart.Release();
                pCommonPart = null;
                pMonster.Release();
                pMonster = null;
                return null;
            }
            pMonster.AddEntityPart(pCommonPart);

            CBuffPart pBuffPart = new CBuffPart();
            if (!pBuffPart.Create(pMonster, null))
            {
                pBuffPart.Release();
                pBuffPart = null;
                pMonster.Release();
                pMonster = null;

                return null;
            }
            
            pMonster.AddEntityPart(pBuffPart);
            return pMonster;
        }

        /// <summary>
        /// Reuses a pooled monster by re-running Init and the property fill, then re-creating the
        /// common and buff parts it already holds. A missing part counts as a failure and releases
        /// the monster. It ends with ShowEntityName, which the new-monster path does not call.
        /// </summary>
        private IEntity BuildMonster(IMessage pszContext, int nLen, CMonster pMonster)
        {
            if (pMonster == null)
            {
                TRACE.ErrorLn("EntityClient::BuildMonster pMonster == null", null);
                return null;
            }
            pMonster.Init();

            if (!pMonster.BatchUpdateProp(pszContext, nLen))
            {
                TRACE.ErrorLn("通过默认数据构造Monster实体失败！-- 填入属性", null);
                pMonster.Release();
                pMonster = null;

                return null;
            }

            if (!pMonster.Create())
            {
                TRACE.ErrorLn("通过默认数据构造Monster实体失败！-- 创建", null);
                pMonster.Release();
                pMonster = null;

                return null;
            }

            IEntityPart pCommonPart = pMonster.GetEntityPart(EntityPartType.EPT_COMMON);
            if (pCommonPart == null || !pCommonPart.Create(pMonster, null))
            {
                TRACE.ErrorLn("通过默认数据构造Hero实体失败！-- 创建公用部件", null);
                if (pCommonPart != null)
                {
                    pCommonPart.Release();
                }
                pCommonPart = null;
                pMonster.Release();
                pMonster = null;

                return null;
            }

            IEntityPart pBuffPart = pMonster.GetEntityPart(EntityPartType.EPT_BUFF);
            if (pBuffPart == null || !pBuffPart.Create(pMonster, null))
            {
                if (pBuffPart != null)
                {
                    pBuffPart.Release();
                }
                pBuffPart = null;
                pMonster.Release();
                pMonster = null;

                return null;
            }
            pMonster.AddEntityPart(pBuffPart);
            pMonster.ShowEntityName();
            return pMonster;
        }

        private IEntity BuildBox(IMessage pszContext, int nLen)
        {
            // Boxes get no parts: the steps are Init, property fill and Create. A pooled box goes
            // through the overload that repeats those steps on the reused object.
            CBox pBox = (CBox)GetEntityFromRecyclePool(EMtEntity_Class.tEntity_Class_Box);
            if (pBox == null)
            {
                pBox = new CBox();
            }
            else
            {
                return BuildBox(pszContext, nLen, pBox);
            }
            pBox.Init();

            if (!pBox.BatchUpdateProp(pszContext, nLen))
            {
                TRACE.ErrorLn("通过默认数据构造Box实体失败！-- 填入属性", null);
                pBox.Release();
                pBox = null;

                return null;
            }

            if (!pBox.Create())
            {
                TRACE.ErrorLn("通过默认数据构造Box实体失败！-- 创建", null);
                pBox.Release();
                pBox = null;

                return null;
            }

            return pBox;
        }

        /// <summary>
        /// Runs the same Init, property fill and Create sequence on a box taken from the pool. A
        /// failure releases it and returns null.
        /// </summary>
        private IEntity BuildBox(IMessage pszContext, int nLen, CBox pBox)
        {
            if (pBox == null)
            {
                TRACE.ErrorLn("EntityClient::BuildBox pMonster == null", null);
                return null;
            }
            pBox.Init();

            if (!pBox.BatchUpdateProp(pszContext, nLen))
            {
                TRACE.ErrorLn("通过默认数据构造Box实体失败！-- 填入属性", null);
                pBox.Release();
                pBox = null;

                return null;
            }

            if (!pBox.Create())
            {
                TRACE.ErrorLn("通过默认数据构造Box实体失败！-- 创建", null);
                pBox.Release();
                pBox = null;

                return null;
            }

            return pBox;
        }

        private IEntity BuildMast(IMessage pszContext, int nLen)
        {
            // Masts are never pooled, so every build allocates a new object.
            CMast pMast = new CMast();
            pMast.Init();

            if (!pMast.BatchUpdateProp(pszContext, nLen))
            {
                TRACE.ErrorLn("通过默认数据构造Mast实体失败！-- 填入属性", null);
                pMast.Release();
                pMast = null;

                return null;
            }

            if (!pMast.Create())
            {
                TRACE.ErrorLn("通过默认数据构造Mast实体失败！-- 创建", null);
                pMast.Release();
                pMast = null;

                return null;
            }

            return pMast;
        }

        private IEntity BuildTank(IMessage pszContext, int nLen)
        {
            // Tanks are never pooled either. Once the property fill gives the new tank its uid,
            // any entity already registered under that uid is released as an ITank before the new
            // tank's Create runs. CheckRobotMaster runs only after a successful Create.
            CTank pTank = new CTank();
            pTank.Init();

            if (!pTank.BatchUpdateProp(pszContext, nLen))
            {
                TRACE.ErrorLn("通过默认数据构造Tank实体失败！-- 填入属性", null);
                pTank.Release();
                pTank = null;

                return null;
            }

            IEntity pOldTank = Get(pTank.GetUID());
            if (pOldTank != null)
            {
                (pOldTank as ITank).Release();
            }

            if (!pTank.Create())
            {
                TRACE.ErrorLn("通过默认数据构造Tank实体失败！-- 创建", null);
                pTank.Release();
                pTank = null;

                return null;
            }

            pTank.CheckRobotMaster();
            return pTank;
        }
        #endregion

        #region IEntityClient事件接口

        /// <summary>
        /// 接受全局事件消息
        /// </summary>
        public void OnExecute(UInt16 wEventID, Byte bSrcType, UInt32 dwSrcID, object pszContext)
        {
            // Only the pre-scene-change event is handled. It tears down the current scene and
            // clears the zone and map IDs.
            switch (wEventID)
            {
                case (UInt16)EVENT_SYTEM.EVENT_SYSTEM_PRE_CHANGE_SCENE:
                    DestoryCurScene(true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 销毁当前场景
        /// </summary>
        public void DestoryCurScene(bool bCleanMapInfo = true )
        {
            // 销毁所有实体
            m_EntityWorld.Close(false);

            // With false, the zone and map IDs survive the teardown. The world is closed with
            // false, unlike Release's true, and m_EntityWorld keeps its reference so later lookups
            // still reach it.
            if (bCleanMapInfo )
            {
                m_dwZoneID = 0;
                m_dwMapID = 0;
            }
            
        }

        #endregion

        #region 内部方法

        /// <summary>
        /// 获取服务器时间和本地时间的偏移差
        /// </summary>
        public Int32 GetServerTimeDiff()
        {
            // Returns the estimated server time minus local zone time, both in seconds. Example:
            // server time 1000 set at tick 5000, current tick 8500 and local time 1001. Elapsed is
            // (8500 − 5000) / 1000 = 3, so the estimate is 1003 and the result is 2; a positive
            // value means the server is ahead.
            Int32 localTime = Api.GetCurZoneTimeSec();
            Int32 serverTime = m_nCurZoneServerTime + (Api.GetTickCount() - m_nFirstTicketValue) / 1000;

            serverTime -= localTime;
            return serverTime;
        }

        /// <summary>
        /// 获取服务器时间
        /// </summary>
        public Int32 GetZoneServerTime()
        {
            // Extrapolates from the last SetZoneServerTime call, dividing elapsed ticks by 1000
            // with truncation, so 1999 ticks add 1. Before any call both fields are 0 from Create,
            // so the result is the current tick count divided by 1000.
            Int32 serverTime = m_nCurZoneServerTime + (Api.GetTickCount() - m_nFirstTicketValue) / 1000;
            return serverTime;
        }

        /// <summary>
        /// 设置ZoneServer当前时间
        /// </summary>
        public void SetZoneServerTime(Int32 nZoneServerTime)
        {
            // Recording the tick count here sets the anchor for later extrapolation. Each call
            // replaces both the time and the anchor.
            m_nCurZoneServerTime = nZoneServerTime;
            m_nFirstTicketValue = Api.GetTickCount();
        }

        /// <summary>
        /// 获取EntityWorld
        /// </summary>
        public IEntityWorld GetEntityWorld()
        {
            return m_EntityWorld;
        }

        /// <summary>
        /// 设置调试开关值(场景中的实体的ID，是否需要打印等等)
        /// </summary>
        /// <param name="isOpen">是否打开调试</param>
        public void SetOption(bool isOpen)
        {
        }

        /// <summary>
        /// 将实体的事件接受送到实体层的处理入口
        /// </summary>
        /// <param name="entityID">: 实体序号</param>
        /// <param name="eventID">: 事件ID</param>
        /// <param name="nParam">: 事件整数参数</param>
        /// <param name="strParam">: 事件字符串参数</param>
        /// <param name="ptrParam">: 事件参数</param>
        /// <returns>: true处理，false没处理</returns>
        public bool onEntityEvent(uint entityID, uint eventID, int nParam, string strParam, System.Object ptrParam)
        {
            // Resolves the entity by serial number, not uid. Returns false only when no entity has
            // that serial number; otherwise it forwards the command and returns true, whatever the
            // entity does with it.
            IEntity r = GetBySNO(entityID);
            if (r == null) return false;

            r.sendCommand(eventID, nParam, strParam, ptrParam);
            return true;
        }

        /// <summary>
        /// 设置怪物(uidMonster)是否被英雄观察或抓住  视用法有些不当，考虑如下使用情况：断线重连后消息重定向，会立刻收到世界坐标更新包，这个包中的怪物需要设置为被观察状态
        /// </summary>
        /// <param name="uidMonster">怪物Id</param>
        public void ObserveMonsterHold(long uidMonster, bool bIsObserve)
        {

        }

        public void OnMessage(SGameMsgHead head, CPacketRecv package)
        {

        }

        /// <summary>
        /// 回收实体
        /// </summary>
        /// <param name="entity">实体</param>
        public void RecycleEntity(IEntity entity)
        {
            // Only persons that are not the hero go to the puppet pool, and only monsters go to
            // the monster pool. Heroes and all other classes are ignored, and a full pool silently
            // drops the push.
            if (entity == null) return;
            if (entity.GetEntityClass().IsPerson())
            {
                IPerson person = entity as IPerson;
                if (!person.IsHero())
                {
                    m_PuppetPools.Push((CPuppet)entity);
                }
            }
            else if (entity.GetEntityClass().IsMonster())
            {
                m_MonsterPools.Push((CMonster)entity);
            }
        }

        public IEntity GetEntityFromRecyclePool(EMtEntity_Class entityClass)
        {
            // Person, monster and box classes map to their pools, and every other class gets null.
            // The builders always pass these base classes, so robots draw from the monster pool
            // and collect boxes from the box pool. An empty pool also yields null.
            if (entityClass == EMtEntity_Class.tEntity_Class_Person)
            {
                return m_PuppetPools.Pop();
            }
            else if (entityClass == EMtEntity_Class.tEntity_Class_Monster)
            {
                return m_MonsterPools.Pop();
            }
            else if (entityClass == EMtEntity_Class.tEntity_Class_Box)
            {
                return m_BoxPools.Pop();
            }

            return null;
        }

        public void ReconnectedClearAll()
        {
            // Repeatedly destroys the entry at idx while the list holds more than idx items. After
            // an entry of the person-game-object type is handled, idx becomes 1. From then on
            // index 0 is left in place and later passes work on index 1.
            List<IEntity> entityList = m_EntityWorld.GetAll();

            int idx = 0;

            while (entityList.Count > idx)
            {
                IEntity pEntity = entityList[idx];
                DestroyEntity(pEntity);
                if (pEntity.GetEntityType() == EMEntityType.enum_entity_persongameobject)
                {
                    idx = 1;
                }
            }
        }

        /// <summary>
        /// 销毁实体
        /// </summary>
        /// <param name="entity">实体</param>
        public void DestroyEntity(IEntity entity)
        {
            // Monsters and non-hero persons are restored, while the hero and every other class are
            // released. Nulling the local at the end does not change the caller's reference.
            IEntity entitypbj = entity;
            if (entitypbj == null)
            {
                return;
            }

            if (entitypbj.GetEntityClass().IsMonster())
            {
                entitypbj.Restore();
            }
            else if (entitypbj.GetEntityClass().IsPerson())
            {
                IPerson person = entitypbj as IPerson;
                if (person.IsHero() == true)
                {
                    entitypbj.Release();
                }
                else
                {
                    entitypbj.Restore();
                }
            }
            else
            {
                entitypbj.Release();
            }

            entitypbj = null;
        }
        #endregion

        /// <summary>
        /// 对象池
        /// </summary>
        public class ObjectPool<T>
        {
            /// <summary>
            /// Capacity defaults to 10. The list is used as a stack, with pushes and pops at its
            /// end.
            /// </summary>
            public ObjectPool(int nCapacity = 10)
            {
                m_objectList = new List<T>();
                m_nCapacity = nCapacity;
            }

            /// <summary>
            /// Shrinking below the current count removes from the front, which holds the oldest
            /// pushed objects. For example, a count of 8 set to capacity 5 removes 3 items at index
            /// 0. Growing only raises the cap.
            /// </summary>
            public void SetCapacity(int nCapacity)
            {
                if (nCapacity < m_objectList.Count)
                {
                    int nCount = m_objectList.Count - nCapacity;
                    for (int i = 0;i < nCount;i ++)
                    {
                        m_objectList.RemoveAt(0);
                    }
                }

                m_nCapacity = nCapacity;
            }

            public int GetCount()
            {
                return m_objectList.Count;
            }

            public int GetCapacity()
            {
                return m_nCapacity;
            }

            /// <summary>
            /// Null is ignored, and an object pushed into a full pool is not stored and raises no
            /// error.
            /// </summary>
            public void Push(T obj)
            {
                if (obj == null)
                    return;

                if (m_objectList.Count < m_nCapacity)
                    m_objectList.Add(obj);
            }

            /// <summary>
            /// Last in, first out: returns the most recently pushed object, or default (null for
            /// class types) when the pool is empty.
            /// </summary>
            public T Pop()
            {
                int nCount = m_objectList.Count;
                if (nCount == 0)
                    return default(T);

                T obj = m_objectList[nCount - 1];
                m_objectList.RemoveAt(nCount - 1);
                return obj;
            }

            public void Clear()
            {
                m_objectList.Clear();
            }

            private List<T> m_objectList = null;

            private int m_nCapacity = 0;                        // 对象池的最大容量
        }

        /// <summary>
        /// Capacities passed to SetCapacity in Create; all three are 50.
        /// </summary>
        public enum EmLogicEntityPoolMaxSize
        {
            Puppet  = 50,
            Monster = 50,
            Box     = 50,
        }
    }
}
