/*
 * Central registry of client entities, indexed several ways at once. Add writes an entity into the
 * uid map, the flat list, the serial-number map, the name and config-ID list maps and, for tanks,
 * the tank map; Remove undoes each of these by uid. Lookups read from whichever index matches the
 * query. Close releases or restores every entity, clears all indexes, optionally re-adds the hero,
 * and releases the separately kept deceit entities. Init must run before Add, Remove or Close,
 * because it creates the dictionaries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GLib.Common;

namespace GLib.Client.Entity
{
    public class CEntityWorld : IEntityWorld
    {
        /// <summary>
        /// Primary index by uid; Get(uid, class), the class-mask queries and broadcasts scan or
        /// read this map.
        /// </summary>
        private Dictionary<long, IEntity> m_mapEntity;
        private Dictionary<UInt32, IEntity> m_mapPerson;
        private Dictionary<UInt32, IEntity> m_mapEntitySNO;  
        private Dictionary<long, IEntity> m_mapDeceitEntity;
        /// <summary>
        /// Entities grouped by GetName(). A null name cannot be used as a Dictionary key, so Add
        /// and Remove need a non-null name.
        /// </summary>
        private Dictionary<string, List<IEntity>> m_mapEntityName;
        private Dictionary<int, List<IEntity>> m_mapEntityConfigID;
        //地堡
        private Dictionary<long, IEntity> m_mapTankEnity;
        /// <summary>
        /// Kept alongside m_mapEntity in Add and Remove; GetAll returns this same list, not a copy.
        /// </summary>
        private List<IEntity> m_allEntity = new List<IEntity>();
        /// <summary>
        /// Reused result buffer for GetEntityByParam; each call clears it.
        /// </summary>
        private List<IEntity> m_TempArray = new List<IEntity>();

        /// <summary>
        /// UIDs queued by RemoveDeceitEntity; in this class they are only taken out of
        /// m_mapDeceitEntity during Close.
        /// </summary>
        private List<long> m_DelayDeceitMapEntity;

        public int getEntityCount()
        {
            return m_mapEntity.Count;
        }

        private CEntityWorld g_pEntityWorld = null;

        public CEntityWorld()
        {
            g_pEntityWorld = this;
        }

        public void Init()
        {
            m_mapEntity = new Dictionary<long, IEntity>();
            m_mapPerson = new Dictionary<uint, IEntity>();
            m_mapEntitySNO = new Dictionary<uint, IEntity>();
            m_mapEntityName = new Dictionary<string, List<IEntity>>();
            m_mapEntityConfigID = new Dictionary<int, List<IEntity>>();
            m_mapDeceitEntity = new Dictionary<long, IEntity>();
            m_DelayDeceitMapEntity = new List<long>();
            m_mapTankEnity = new Dictionary<long, IEntity>();
        }

        public void Close(bool bReleaseHero)
        {
            IPerson pHero = GHelp.GetHero();
            // Entities are collected first and released afterwards, so no Release or Restore call
            // runs while m_mapEntity is being enumerated, which would throw if a release removed
            // from that map.
            List<IEntity> delQueue = new List<IEntity>();
            foreach (KeyValuePair<long, IEntity> pair in this.m_mapEntity)
            {
                // When the hero is kept, only its view is removed; it is left out of delQueue and
                // re-added after the maps are cleared.
                if (pair.Value == pHero && !bReleaseHero)
                {
                    CHero pChhero = pHero as CHero;
                    pChhero.RemoveFromScene();
                    continue;
                }
                delQueue.Add(pair.Value);
            }


            for (int i = 0; i < delQueue.Count; i++)
            {
                if (delQueue[i] == null)
                    continue;
                IEntity pEntity = delQueue[i];
                // Monsters and non-hero persons are restored, which releases and recycles them;
                // the hero and all other classes are only released.
                if (pEntity.GetEntityClass().IsMonster())
                {
                    pEntity.Restore();
                    continue;
                }

                if (pEntity.GetEntityClass().IsPerson())
                {
                    IPerson pPlayer = pEntity as IPerson;
                    if (pPlayer.IsHero())
                    {
                        pEntity.Release();
                    }
                    else
                    {
                        pEntity.Restore();
                    }
                    continue;
                }

                pEntity.Release();
            }

            // Every index is cleared directly, whether or not the released entities removed
            // themselves.
            this.m_mapEntity.Clear();
            this.m_allEntity.Clear();
            this.m_mapPerson.Clear();
            this.m_mapEntitySNO.Clear();
            this.m_mapEntityName.Clear();
            this.m_mapEntityConfigID.Clear();
            m_mapTankEnity.Clear();

            if (!bReleaseHero)
            {
                // Re-adding goes through Add, so the hero is indexed again under its current uid,
                // name and config ID.
                this.Add(pHero);
            }


            // 释放掉已经没有指向的伪实体
            foreach (KeyValuePair<long, IEntity> pair in m_mapDeceitEntity)
            {
                // All deceit entities are released, including those already queued for removal,
                // and then both collections are emptied.
                if (pair.Value != null)
                {
                    pair.Value.Release();
                }
            }

            foreach (long uid in m_DelayDeceitMapEntity)
            {
                m_mapDeceitEntity.Remove(uid);
            }

            m_mapDeceitEntity.Clear();
            m_DelayDeceitMapEntity.Clear();
        }

        public bool Add(IEntity pEntity)
        {
            // Returns false for null or duplicate input; true means the entity is now in every
            // index.
            if (pEntity == null) return false;
            long uid = pEntity.GetUID();

            // Only an existing entry with the same uid and the same class counts as a duplicate.
            // An entry with the same uid but another class passes this check, and the entity then
            // replaces it in the uid-keyed maps.
            if (Get(uid, pEntity.GetEntityClass().Class()) != null)
            {
                TRACE.ErrorLn("EnrityWorld::Add 重复创建实体，实体类：" + pEntity.GetEntityClass().Class(), null);
                return false;
            }

            this.m_mapEntity[uid] = pEntity;
            this.m_allEntity.Add(pEntity);
            // The serial-number map is keyed by the serial part of the uid, so two uids sharing a
            // serial number share one slot, and the later Add wins.
            this.m_mapEntitySNO[UID_DATA.ANALYZEUID_SERIALNO(uid)] = pEntity;

            var entitylist = new List<IEntity>();
            List<IEntity> existEntitylist;
            // Appends to the existing list for the name, or starts a new one-element list; the
            // config-ID block below follows the same pattern.
            if (this.m_mapEntityName.TryGetValue(pEntity.GetName(), out existEntitylist))
            {
                this.m_mapEntityName[pEntity.GetName()].Add(pEntity);
            }
            else
            {
                entitylist.Add(pEntity);
                this.m_mapEntityName[pEntity.GetName()] = entitylist;
            }
            var entityConfiglist = new List<IEntity>();
            List<IEntity> existEntityConfiglist;
            if (this.m_mapEntityConfigID.TryGetValue(pEntity.GetConfigID(), out existEntityConfiglist))
            {
                this.m_mapEntityConfigID[pEntity.GetConfigID()].Add(pEntity);
            }
            else
            {
                entityConfiglist.Add(pEntity);
                this.m_mapEntityConfigID[pEntity.GetConfigID()] = entityConfiglist;
            } 
            if (pEntity.GetEntityType()==EMEntityType.Tank)
            {
                m_mapTankEnity[pEntity.GetUID()] = pEntity;
            }
            return true;
        }

        public void Remove(IEntity pEntity)
        {
            if (pEntity == null) return;
            long uid = pEntity.GetUID();
            // Each index is checked separately, so removing an entity that is only partly indexed
            // does not throw.
            if (m_mapEntity.ContainsKey(uid))
            {
                m_mapEntity.Remove(uid);
                m_allEntity.Remove(pEntity);
            }
            uint sno = UID_DATA.ANALYZEUID_SERIALNO(uid);
            if (m_mapEntitySNO.ContainsKey(sno))
            {
                m_mapEntitySNO.Remove(sno);
            }
            if (m_mapEntityName.ContainsKey(pEntity.GetName()))
            {
                List<IEntity> list = m_mapEntityName[pEntity.GetName()];
                // The loop runs backwards so that removals do not shift the unvisited entries;
                // every entry with this uid is removed, and the key is dropped once its list is
                // empty.
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    if (list[i].GetUID() == uid)
                    {
                        m_mapEntityName[pEntity.GetName()].Remove(list[i]);
                    }             
                }
                if (list.Count <= 0)
                {
                    m_mapEntityName.Remove(pEntity.GetName());
                }
            }
            if (m_mapEntityConfigID.ContainsKey(pEntity.GetConfigID()))
            {
                List<IEntity> list = m_mapEntityConfigID[pEntity.GetConfigID()];
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    if (list[i].GetUID() == uid)
                    {
                        m_mapEntityConfigID[pEntity.GetConfigID()].Remove(list[i]);
                    }
                }
                if (list.Count <= 0)
                {
                    m_mapEntityConfigID.Remove(pEntity.GetConfigID());
                }
            }
            if (pEntity.GetEntityType() == EMEntityType.Tank)
            {
                m_mapTankEnity.Remove(uid);
            }
        }

        public IEntity Get(long uid, uint dwGOClass)
        {
            IEntity pEntity = null;
            // A uid match whose class differs from dwGOClass yields null, just like a missing uid.
            if (m_mapEntity.TryGetValue(uid, out pEntity))
            {
                if ((pEntity.GetEntityClass().Class() != dwGOClass))
                    return null;

                return pEntity;
            }

            return null;
        }

        public bool Get(ref long[] uidEntityArray, ref int nSize, uint dwClass)
        {
            // Counts entities whose class shares any bit with dwClass. With a null array only the
            // count is returned. Otherwise, for example, nSize = 2 and three matches writes two
            // uids and returns false at the third, leaving nSize = 2.
            int nMaxSize = nSize;
            nSize = 0;
            foreach (var pair in m_mapEntity)
            {
                if ((pair.Value.GetEntityClass().Class() & dwClass) != 0)
                {
                    if (uidEntityArray != null)
                    {
                        if (nSize >= nMaxSize)
                            return false;
                        uidEntityArray[nSize] = pair.Value.GetUID();
                    }

                    nSize++;
                }
            }

            return true;
        }

        public IEntity Get(int entityFactoryConfigID)
        {
            IEntity entity = null;
            foreach (var pair in m_mapEntity)
            {
                // Linear scan that returns the first match in dictionary order, or null.
                if (pair.Value.GetEntityFactoryConfigID() == entityFactoryConfigID)
                {
                    entity = pair.Value;
                    break;
                }
            }

            return entity;
        }

        public IEntity GetBySNO(uint dwSNO)
        {
            IEntity pEntity = null;
            if (m_mapEntitySNO.TryGetValue(dwSNO, out pEntity))
            {
                return pEntity;
            }

            return null;
        }

        public List<IEntity> GetByName(string name)
        {
            List<IEntity> pEntity = null;
            if (m_mapEntityName.TryGetValue(name, out pEntity))
            {
                return pEntity;
            }

            return null;
        }
        public IEntity Get(long uid)
        {
            IEntity pEntity = null;
            // Guards against calls before Init, when the map does not exist yet.
            if (m_mapEntity == null)
            {
                return null;
            }
            else
            {
                if (m_mapEntity.TryGetValue(uid, out pEntity))
                {
                    return pEntity;
                }
            }
            

            return null;
        }

        public List<IEntity> GetAll()
        {
            return m_allEntity;
        }

        public List<IEntity> GetNearPlayerList()
        {
            // Builds a new list on each call, so callers can modify the result freely.
            List<IEntity> pList = new List<IEntity>();
            foreach (var pair in m_mapPerson)
            {
                pList.Add(pair.Value);
            }

            return pList;
        }

        public void BroadcastMessage(uint dwMsgID, CPacketRecv pMsg, uint dwClass)
        {
            foreach (var pair in m_mapEntity)
            {
                uint dwGOClass = pair.Value.GetEntityClass().Class();
                // Unlike the any-bit test in Get, every bit of the entity's class must be in
                // dwClass. For example, dwClass 0b0110 reaches class 0b0010 but not 0b1010. Each
                // call gets a fresh, empty message head.
                if ((dwClass & dwGOClass) == dwGOClass)
                {
                    pair.Value.OnMessage(dwMsgID, new SGameMsgHead(), pMsg);
                }
            }
        }

        public int GetClientPersonCount()
        {
            return m_mapPerson.Count;
        }

        public bool GetAllEntity(ref List<IEntity> ppEntityArray)
        {
            foreach (var pair in m_mapEntity)
            {
                ppEntityArray.Add(pair.Value);
            }

            return true;
        }

        public bool GetAllTankEntity(ref List<IEntity> pEntitiyArray)
        {
            foreach (var pair in m_mapTankEnity)
            {
                pEntitiyArray.Add(pair.Value);
            }

            return true;
        }

        public bool GetEntityByType(EMEntityType type, ref List<IEntity> ppEntityArray)
        {
            foreach (var pair in m_mapEntity)
            {
                if (pair.Value.GetEntityType() == type)
                {
                    ppEntityArray.Add(pair.Value);
                }
            }

            return true;
        }

        // Deceit
        public bool AddDeceitEntity(IEntity pEntity)
        {
            if (pEntity == null)
            {
                return false;
            }

            m_mapDeceitEntity[pEntity.GetUID()] = pEntity;
            return true;
        }

        public void RemoveDeceitEntity(IEntity pEntity)
        {
            if (pEntity == null) return;
            long uid = pEntity.GetUID();
            // Removal is deferred: the uid is only queued, and the entity stays retrievable
            // through GetDeceitEntity until Close.
            if (m_mapDeceitEntity.ContainsKey(uid))
            {
                m_DelayDeceitMapEntity.Add(uid);
            }
        }

        public List<IEntity> GetEntityByParam(EMEntityType t, int camp, string targetName)
        {
            // The result depends only on t; the returned list is the shared buffer, and the next
            // call clears it.
            m_TempArray.Clear();
            GetEntityByType(t, ref m_TempArray);

            return m_TempArray;
        }

        public IEntity GetDeceitEntity(long uid)
        {
            IEntity pEntity = null;
            if (m_mapDeceitEntity.TryGetValue(uid, out pEntity))
            {
                return pEntity;
            }
            return null;
        }

       public List<IEntity> GetByConfigID(int configId)
        {
            List<IEntity> pEntity = null;
            // Returns the live list held by the index, or null when no entity has this config ID.
            if (m_mapEntityConfigID.TryGetValue(configId, out pEntity))
            {
                return pEntity;
            }
            return null;
        }

   
    }
}
