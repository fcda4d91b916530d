/*
 * Holds the client-side state of a standing-person entity and ties it to a view that is built and
 * destroyed through controller commands. A caller constructs it and calls Init, which opens the
 * message slot and binds the move manager. Create then sets the class, builds the view and
 * registers the object with the entity client, and returns false if either of the last two steps
 * fails. Parts sit in a fixed array indexed by part ID and skill parts in a dictionary keyed by
 * skill ID, and both receive Restore or Release on teardown. The property accessors are virtual
 * and return defaults here; CPuppet overrides them with a real property table.
 */
using System.Collections.Generic;
using GLib.Common;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.Events;
using game.common;

namespace GLib.Client.Entity
{
    public class CPerson : IPerson
    {
        /// <summary>
        /// Numeric identity copied into the view item and into destroy commands; reset to 0 by
        /// Restore.
        /// </summary>
        protected long m_uid;
        protected string m_guid;
        protected string m_szName;
        protected CEntityClass m_EntityClass;
        /// <summary>
        /// Handle of the created view; 0 means no view exists, which makes IsMoving return false
        /// and makes Restore and Release skip the destroy command.
        /// </summary>
        protected uint m_nEntityViewID;
        /// <summary>
        /// Indexed directly by part ID; AddEntityPart never fills slot 0 because it rejects ID 0.
        /// </summary>
        protected IEntityPart[] m_pEntityPart;
        public CMessageSlot m_MessageSlot;
        /// <summary>
        /// Keyed by skill ID; AddSkillPart overwrites an existing entry with the same key.
        /// </summary>
        Dictionary<long, IEntityPart> m_pSkillPart;
        int m_entityFactoryConfigID = 0;

        protected int m_nSkinID = 0;
        private bool m_bIsDeathState = false;

        /// <summary>
        /// Spawn position sent once by CreateView; GetPosition does not read it and asks the entity
        /// factory for the live position instead.
        /// </summary>
        protected Vector3 m_Position;
        /// <summary>
        /// GetForward does not read this field; it queries the entity factory by view ID.
        /// </summary>
        protected Vector3 m_Forward;
        protected C3DMoveManager m_3DMoveManager;

        /// <summary>
        /// CanMove returns true only when this flag is set.
        /// </summary>
        protected bool m_bIsHero = false;
        protected bool m_bIsDeceitFlag = false;
        protected EMEntityType m_entitiyType;

        /// <summary>
        /// Allocates the part array, skill dictionary, class object, move manager and message slot,
        /// so Restore and Release can run on any constructed object; the slot is opened only later,
        /// in Init.
        /// </summary>
        public CPerson()
        {
            m_uid = 0;
            m_guid = "";
            m_szName = string.Empty;
            m_nEntityViewID = 0;
            m_bIsDeathState = false;
            m_bIsHero = false;
            m_bIsDeceitFlag = false;

            m_pEntityPart = new IEntityPart[(int)EntityConstDefine.PART_TOTAL_NUMBER];
            for (int i = 0; i < m_pEntityPart.Length; ++i)
            {
                m_pEntityPart[i] = null;
            }
            m_pSkillPart = new Dictionary<long, IEntityPart>();
            m_EntityClass = new CEntityClass();

            m_3DMoveManager = new C3DMoveManager();
            m_MessageSlot = new CMessageSlot(200);
		}

        ~CPerson()
        {
        }

        /// <summary>
        /// Must run before Create so the message slot is open for subscriptions and the move
        /// manager is bound to this entity.
        /// </summary>
        public virtual void Init()
        {
            m_MessageSlot.Init((int)MESSAGESLOT_ID.SLOT_CREATURE);

            m_3DMoveManager.Create(this);
        }

        /// <summary>
        /// Returns the object to its constructed state but keeps its parts: each part and skill
        /// part gets Restore and stays in its container, while Release instead drops them. Order
        /// matters: the slot is closed and parts are restored before the object leaves the entity
        /// client, and the destroy command is sent while m_uid still holds the identity it carries.
        /// </summary>
        public virtual void Restore()
        {
            m_MessageSlot.Close();
            for (int i = 0; i < (int)EntityConstDefine.PART_TOTAL_NUMBER; ++i)
            {
                if (m_pEntityPart[i] != null)
                {
                    m_pEntityPart[i].Restore();
                }
            }

            foreach (var skillpart in m_pSkillPart)
            {
                skillpart.Value.Restore();
            }

            ((CEntityClient)GHelp.GetEntityClient()).Remove(this);
            
            // A view ID of 0 means CreateView never succeeded, so there is no view to destroy.
            if (m_nEntityViewID != 0)
            {
                EntryView_Destroy objItem = GHelp.GetObjectItem<EntryView_Destroy>();
                objItem.ENTITY_ID = GetEntityViewID();
                objItem.ENTITY_UID = m_uid;
                GHelp.sendControllerCommand((int)IEntityView.ENTITYVIEW_EVENT.CONTROLLER_ENTITY_DESTROY, 0, "", objItem);
                // Clearing the handle keeps a later Restore or Release from sending a second
                // destroy for the same view.
                m_nEntityViewID = 0;
            }

            if (m_3DMoveManager != null)
            {
                m_3DMoveManager.Restore();
            }

            // Identity and state flags go back to their constructor values; the skin ID and entity
            // type are left unchanged.
            m_uid = 0;
            m_guid = "";
            m_szName = string.Empty;
            m_nEntityViewID = 0;
            m_bIsDeathState = false;
            m_bIsDeceitFlag = false;
            m_bIsHero = false;
        }

        /// <summary>
        /// Unlike Restore, this releases every part, nulls its slot and empties the skill
        /// dictionary, but leaves uid, name and flags as they are. The move manager receives
        /// Restore here as well.
        /// </summary>
        public virtual void Release()
        {
            m_MessageSlot.Close();
            for (int i = 0; i < (int)EntityConstDefine.PART_TOTAL_NUMBER; ++i)
            {
                if (m_pEntityPart[i] != null)
                {
                    m_pEntityPart[i].Release();
                    m_pEntityPart[i] = null;
                }
            }

            foreach (var skillpart in m_pSkillPart)
            {
                skillpart.Value.Release();
            }
            m_pSkillPart.Clear();

            ((CEntityClient) GHelp.GetEntityClient()).Remove(this);

            if (m_nEntityViewID != 0)
            {
                EntryView_Destroy objItem = GHelp.GetObjectItem<EntryView_Destroy>();
                objItem.ENTITY_ID = GetEntityViewID();
                objItem.ENTITY_UID = m_uid;
                GHelp.sendControllerCommand((int)IEntityView.ENTITYVIEW_EVENT.CONTROLLER_ENTITY_DESTROY, 0, "", objItem);
                m_nEntityViewID = 0;
            }

            if (m_3DMoveManager != null)
            {
                m_3DMoveManager.Restore();
            }

        }

        /// <summary>
        /// m_uid is set first because GetBasicViewInfo copies it into the view item during
        /// CreateView. Registration with the entity client happens only after the view exists, so a
        /// failed view never registers the object.
        /// </summary>
        public virtual bool Create(long uid)
        {           
            m_uid = uid;

            m_EntityClass.SetClass((uint)EntityClass.ECLASS_STAND_PERSON);
            if (!CreateView())
            {
                return false;
            }

            if (!((CEntityClient) GHelp.GetEntityClient()).Add(this))
            {
                return false;
            }

            return true;
        }

        public void SetDeathState(bool bDeath)
        {
            m_bIsDeathState = bDeath;
        }


        public I3DMoveManager Get3DMoveManager()
        {
            return m_3DMoveManager;
        }

        public EMEntityType GetEntityType()
        {
            return m_entitiyType;
        }

        public IEntityClass GetEntityClass()
        {
            return m_EntityClass;
        }

        public byte GetEventSourceType()
        {
            return (byte)EntityEventSource.EVENT_SOURCE_STAND_PERSON;
        }

        public long GetUID()
        {
            return m_uid;
        }

        public string GetStrGUID()
        {
            return m_guid;
        }

        public int GetCamp()
        {
            return GetNumProp((uint)EntityPropId.PROP_CAMP);
        }

        /// <summary>
        /// Reads the position from the entity factory by view ID rather than from m_Position; with
        /// no factory the result is Vector3.zero.
        /// </summary>
        public Vector3 GetPosition()
        {
            IEntityFactory pEntityFactory = GHelp.GetEntityFactory();
            if (null == pEntityFactory)
                return Vector3.zero;

            Vector3 vcPos = pEntityFactory.GetPosition(m_nEntityViewID);

            return vcPos;
        }
        public void SetPosition(Vector3 vPos)
        {
          
        }

        public EntityJumpDef GetJumpState()
        {
            IEntityFactory pEntityFactory = GHelp.GetEntityFactory();
            if (null == pEntityFactory)
                return EntityJumpDef.None;

            EntityJumpDef eJump = pEntityFactory.GetJumpState(m_nEntityViewID);
            return eJump;
        }

        /// <summary>
        /// Returns false only when no entity factory is available; otherwise the new state is
        /// passed on and true is returned.
        /// </summary>
        public bool SetJumpState(EntityJumpDef state)
        {
            IEntityFactory pEntityFactory = GHelp.GetEntityFactory();
            if (null == pEntityFactory)
                return false;

            pEntityFactory.SetJumpState(m_nEntityViewID, state);

            return true;
        }

        public Vector3 GetForward()
        {
            IEntityFactory pEntityFactory = GHelp.GetEntityFactory();
            if (null == pEntityFactory)
                return Vector3.zero;

            Vector3 vcForward = pEntityFactory.GetForward(m_nEntityViewID);
            return vcForward;
        }

        public void SetForward(Vector3 vForward)
        {
            m_Forward = vForward;
        }

        public string GetName()
        {
            return m_szName;
        }

        public bool IsDeath()
        {
            return m_bIsDeathState;
        }

        public uint GetEntityViewID()
        {
            return m_nEntityViewID;
        }
        
        /// <summary>
        /// A zero view ID short-circuits to false before the factory is asked.
        /// </summary>
        public bool IsMoving()
        {
            if (m_nEntityViewID == 0)
            {
                return false;
            }

            IEntityFactory pEntityFactory =  GHelp.GetEntityFactory();
            if (null == pEntityFactory)
                return false;

            return pEntityFactory.isMoving(m_nEntityViewID);
        }

        /// <summary>
        /// Fills a pooled view item through the virtual GetBasicViewInfo, sends the create command,
        /// then reads EntityViewID back from the same item. On success it sends the spawn position
        /// from m_Position, applies the body skin from the item and returns the item to its pool.
        /// </summary>
        public bool CreateView()
        {
            EntityViewItem objItem = GHelp.GetObjectItemEx<EntityViewItem>();
            if (!GetBasicViewInfo(ref objItem))
            {
                TRACE.ErrorLn("Person::createView getBasicViewInfo failed!");
                return false;
            }
            GHelp.sendControllerCommand((int)IEntityView.ENTITYVIEW_EVENT.CONTROLLER_ENTITY_CREATE, 0, "", objItem);

            // GetBasicViewInfo set EntityViewID to 0, so a value still 0 here means the create
            // command assigned no view.
            m_nEntityViewID = objItem.EntityViewID;
            if (m_nEntityViewID == 0)
            {
                TRACE.ErrorLn("Person::CreateView invalid viewID=" + m_uid);
                return false;
            }

            cmd_creature_rigidbody_sync cmdPos = GHelp.GetObjectItem<cmd_creature_rigidbody_sync>();
            cmdPos.bNotGround = false;
            cmdPos.nEntityID = GetEntityViewID();
            cmdPos.fPosition_x = m_Position.x;
            cmdPos.fPosition_y = m_Position.y;
            cmdPos.fPosition_z = m_Position.z;
            // The view only receives m_Position here; later position reads go through the entity
            // factory.
            GHelp.sendEntityCommand(GetEntityViewID(), (int) CommandID.COMMAND_GF_ENTITY_SET_POSTION, 0, "", cmdPos);

            // The base GetBasicViewInfo does not set nSkinID; subclasses such as CPuppet supply
            // it.
            GHelp.ChangeEntitiyPart(GetEntityViewID(), EntityParts.EntityPart_Body, objItem.nSkinID, "", null);
            GHelp.RecycleObjectItemEx(objItem);

            return true;
        }

        /// <summary>
        /// Virtual hook called by CreateView; overrides may call this base version and then change
        /// fields, as CPuppet does.
        /// </summary>
        public virtual bool GetBasicViewInfo(ref EntityViewItem item)
        {
            item.EntityType = (byte)EntityClass.ECLASS_STAND_PERSON;
            item.EntityViewID = 0;
            item.UID = m_uid;
            item.byIsHero = 0;
            item.szName = m_szName;
            item.fMoveSpeed = GetMoveSpeed();
            
            return true;
        }

        public bool CanMove()
        {
            if (!m_bIsHero)
                return false;

            return true;
        }

        public bool IsHero()
        {
            return m_bIsHero;
        }

        /// <summary>
        /// Accepts part IDs from 1 to PART_TOTAL_NUMBER - 1. An occupied slot is not replaced, so
        /// RemoveEntityPart must run first.
        /// </summary>
        public bool AddEntityPart(IEntityPart pEntityPart)
        {
            if (pEntityPart == null)
            {
                return false;
            }

            uint dwPartID = pEntityPart.GetPartID();
            if (dwPartID <= 0 || dwPartID >= (uint)EntityConstDefine.PART_TOTAL_NUMBER)
            {
                return false;
            }

            if (m_pEntityPart[dwPartID] != null)
            {
                return false;
            }

            m_pEntityPart[dwPartID] = pEntityPart;
            return true;
        }
        /// <summary>
        /// Only clears the slot and does not call Release on the part; returns true even when the
        /// slot was already empty.
        /// </summary>
        public bool RemoveEntityPart(uint dwPartID)
        {
            if (dwPartID <= 0 || dwPartID >= (uint)EntityConstDefine.PART_TOTAL_NUMBER)
            {
                return false;
            }

            m_pEntityPart[dwPartID] = null;

            return true;
        }
        public IEntityPart GetEntityPart(uint dwPartID)
        {
            if (dwPartID <= 0 || dwPartID >= (uint)EntityConstDefine.PART_TOTAL_NUMBER)
            {
                return null;
            }
            return m_pEntityPart[dwPartID];
        }
        /// <summary>
        /// Returns null when no part is stored under the key; the default key is 1.
        /// </summary>
        public IEntityPart GetSkillPart(long skillID = 1)
        {
            IEntityPart part = null;
            m_pSkillPart.TryGetValue(skillID, out part);
            return part;
        }

        /// <summary>
        /// Returns the live dictionary, so changes made by the caller affect this entity and its
        /// teardown.
        /// </summary>
        public Dictionary<long, IEntityPart> GetAllSkillParts()
        {
            return m_pSkillPart;
        }

        public IEntityPart GetOrCreateSkillPart(long skillID = 1)
        {
            IEntityPart part = null;
            return part;
        }

        /// <summary>
        /// Replaces any part already stored under skillID without releasing it.
        /// </summary>
        public bool AddSkillPart(IEntityPart pEntityPart, long skillID = 1)
        {
            m_pSkillPart[skillID] = pEntityPart;
            return true;
        }

        public int GetEntityFactoryConfigID()
        {
            return 0;
        }

        /// <summary>
        /// Speed is stored as an integer scaled by 10000: a property value of 35000 gives 3.5f.
        /// With the base GetNumProp, which returns 0, the result is 0.
        /// </summary>
        public float GetMoveSpeed()
        {
            return GetNumProp((uint) EntityPropId.PROP_MOVE_SPEED) / 10000.0f;
        }

        public virtual bool SetNumProp(uint dwPropID, int nValue) 
        {
            return false;
        }

        /// <summary>
        /// Overridden by CPuppet to read its property table; GetCamp and GetMoveSpeed both go
        /// through this method.
        /// </summary>
        public virtual int GetNumProp(uint dwPropID) 
        {
            return 0;
        }

        public virtual bool SetStrProp(uint dwPropID, string pszValue)
        {
            return true;
        }

        public virtual bool BatchUpdateProp(CPacketRecv pszProp, int nLen) 
        { 
           return false;
        }

        public virtual bool BatchUpdateProp(IMessage pszProp, int nLen)
        {
            return false;
        }

        public IMessage GetConfigInfo()
        {
            return GHelp.GetConfigItem(m_entitiyType, 0);
        }

        public int GetModelID()
        {
            return m_nSkinID;
        }

        public int GetConfigID()
        {
            return 0;
        }


        /// <summary>
        /// Dispatch goes entirely through the slot, so only sinks subscribed through the Subscibe
        /// overloads below receive the message.
        /// </summary>
        public virtual bool OnMessage(uint dwMsgID, SGameMsgHead pGameMsgHead, CPacketRecv pszMsg)
        {
            return m_MessageSlot.Fire(dwMsgID, pGameMsgHead, pszMsg);
        }

        public bool Subscibe(uint dwMsgID,IMessageVoteSink pVoteSink,string pszDesc)
        {
            return m_MessageSlot.Subscibe(dwMsgID, pVoteSink, pszDesc);
        }

        public bool UnSubscibe(uint dwMsgID,IMessageVoteSink pVoteSink)
        {
            return m_MessageSlot.UnSubscibe(dwMsgID, pVoteSink);
        }

        public bool Subscibe(uint dwMsgID,IMessageExecuteSink pExecuteSink,string pszDesc)
        {
            return m_MessageSlot.Subscibe(dwMsgID, pExecuteSink, pszDesc);
        }

        public bool UnSubscibe(uint dwMsgID,IMessageExecuteSink pExecuteSink)
        {
            return m_MessageSlot.UnSubscibe(dwMsgID, pExecuteSink);
        }


        /// <summary>
        /// Parts are offered the command in ascending slot order; the first one whose onCommand
        /// returns true ends the loop. If no part claims it, nothing is reported to the caller.
        /// </summary>
        public void sendCommand(uint cmdid, int nParam, string strParam, object ptrParam)
        {
            for (int i = 0; i < (int)EntityConstDefine.PART_TOTAL_NUMBER; ++i)
            {
                if (m_pEntityPart[i] != null)
                {
                    if (m_pEntityPart[i].onCommand(cmdid, nParam, strParam, ptrParam))
                    {
                        return;
                    }
                }
            }
        }

    }
}
