/*
 * Implements a tank entity directly rather than through CPerson, with its own part array,
 * skill-part dictionary, numeric property table and message slot. Init allocates all of these and
 * must come before BatchUpdateProp, Create or any property read. BatchUpdateProp copies identity,
 * position, config and robot-master ID from an entity-creation message. Create then marks the
 * class as monster, builds the view, registers with the entity client and calls ChangeMoveStyle.
 * Release takes one of two paths: a deceit entity is only detached from the world, while any other
 * tank has its parts, registration and view torn down.
 */
using System;
using System.Collections.Generic;
using GLib.Common;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.Events;
using static GLib.Common.CommandID;
using game.common;

namespace GLib.Client.Entity
{
    public class CTank : ITank
    {
        long m_uid = 0;
        string m_guid = "";
        /// <summary>
        /// Holds the same guid string as m_guid; it is passed to the view as strTargetID and to the
        /// body-part change.
        /// </summary>
        string m_tragetID;
        /// <summary>
        /// Numeric form of the master's guid; 0 means the tank has no robot master, and
        /// CheckRobotMaster then does nothing.
        /// </summary>
        uint m_robotMasterId;
        uint m_nEntityViewID = 0;
        bool m_bDieFlag = false;

        int m_entitiyID = 0;
        int m_entityFactoryConfigID = 0;
        
        /// <summary>
        /// Indexed by property ID and filled only through SetStrProp.
        /// </summary>
        int[] m_nNumProp;
        string m_szTitle;
        Vector3 m_vForward = Vector3.zero;

        CEntityClass m_EntityClass;

        CMessageSlot m_MessageSlot;
        IEntityPart[] m_pEntityPart;
        Dictionary<long, IEntityPart> m_pSkillPart;
        int m_nSkinID = 0;

        /// <summary>
        /// Set by Deceit; while true, Release only removes the tank from the world's deceit
        /// entities.
        /// </summary>
        bool m_bIsDeceitFlag = false;
        int m_lLevel = 0;
        EMEntityType m_entitiyType;
        /// <summary>
        /// Spawn position set by BatchUpdateProp or SetPosition and sent once by CreateView;
        /// GetPosition asks the entity factory instead.
        /// </summary>
        Vector3 m_Position;
        Vector3 m_Forward;
        protected C3DMoveManager m_3DMoveManager;

        /// <summary>
        /// Sets only scalar fields. The collections, class object and message slot stay null until
        /// Init, so most methods throw NullReferenceException if they run before it.
        /// </summary>
        public CTank()
        {
            this.m_uid = 0;
            this.m_guid = "";
            this.m_nEntityViewID = 0;
            this.m_bDieFlag = false;
            this.m_szTitle = "";
            this.m_bIsDeceitFlag = false;
            this.m_lLevel = 0;
            this.m_Position = Vector3.zero;
            this.m_Forward = Vector3.zero;

        }

        /// <summary>
        /// Creates and fills every container; all property values start at 0 and all part slots
        /// start empty.
        /// </summary>
        public void Init()
        {
            m_EntityClass = new CEntityClass();
            m_MessageSlot = new CMessageSlot(200);
            m_nNumProp = new int[(int)EntityProp.PROPERTY_ALL_COUNT];
            for (int i = 0; i < m_nNumProp.Length; ++i)
            {
                m_nNumProp[i] = 0;
            }

            m_pEntityPart = new IEntityPart[(int)EntityConstDefine.PART_TOTAL_NUMBER];
            for (int i = 0; i < m_pEntityPart.Length; ++i)
            {
                m_pEntityPart[i] = null;
            }
            m_pSkillPart = new Dictionary<long, IEntityPart>();

            m_MessageSlot.Init(40);

            m_3DMoveManager = new C3DMoveManager();
            // The move manager is created after the containers and bound to this tank.
            m_3DMoveManager.Create(this);
        }

        public I3DMoveManager Get3DMoveManager()
        {
            return m_3DMoveManager;
        }

        /// <summary>
        /// Deceit path: the tank is removed from the world's deceit entities, the flag is cleared
        /// and the slot closed. It returns early, so parts, registration and view are left
        /// untouched.
        /// </summary>
        public void Release()
        {
            if (m_bIsDeceitFlag)
            {
                CEntityWorld world = (CEntityWorld)GHelp.GetEntityClient().GetEntityWorld();
                world.RemoveDeceitEntity(this);
                m_bIsDeceitFlag = false;
                m_MessageSlot.Close();
                return;
            }

            // Full path: each part is released and its slot nulled, then each skill part is
            // released and the dictionary emptied, before the tank leaves the entity client.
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

            // The destroy command is sent without checking the view ID, unlike CPerson, which
            // first checks for a non-zero ID.
            EntryView_Destroy objItem = GHelp.GetObjectItem<EntryView_Destroy>();
            objItem.ENTITY_ID = GetEntityViewID();
            objItem.ENTITY_UID = m_uid;
            GHelp.sendControllerCommand((int) IEntityView.ENTITYVIEW_EVENT.CONTROLLER_ENTITY_DESTROY, 0, "", objItem);
            m_MessageSlot.Close();
        }

        public void Restore()
        {
            TRACE.ErrorLn("CTank::Restore 未实现");
        }

        /// <summary>
        /// BatchUpdateProp should run first, because GetBasicViewInfo takes uid, target ID,
        /// robot-master ID and properties from the fields it sets.
        /// </summary>
        public bool Create()
        {
            m_EntityClass.SetClass((uint)EntityClass.ECLASS_MONSTER);

            if (!CreateView())
            {
                return false;
            }

            if (!((CEntityClient)GHelp.GetEntityClient()).Add(this))
            {
                return false;
            }

            ChangeMoveStyle();

            return true;
        }

        public bool IsFlying()
        {
            return false;
        }

        /// <summary>
        /// A uid of 0 is rejected. No view is created and the tank is not registered; only the uid,
        /// class and deceit flag change, which sends a later Release down its short path.
        /// </summary>
        public bool Deceit(long uid)
        {
            if (uid == 0)
                return false;

            m_uid = uid;

            m_EntityClass.SetClass((uint)EntityClass.ECLASS_MONSTER);
            m_bIsDeceitFlag = true;
            return true;
        }

        public string GetName()
        {
            return "";
        }

        public void ShowEntityName()
        {

        }

        public void ChangeMoveStyle()
        {
        }

        public IEntityClass GetEntityClass()
        {
            return m_EntityClass;
        }

        public EMEntityType GetEntityType()
        {
            return m_entitiyType;
        }

        public long GetUID()
        {
            return m_uid;
        }

        public string GetStrGUID()
        {
            return m_guid;
        }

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
            m_Position = vPos;
        }

        public EntityJumpDef GetJumpState()
        {
            IEntityFactory pEntityFactory = GHelp.GetEntityFactory();
            if (null == pEntityFactory)
                return EntityJumpDef.None;

            EntityJumpDef eJump = pEntityFactory.GetJumpState(m_nEntityViewID);
            return eJump;
        }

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

        /// <summary>
        /// Same scaling as CPerson: a stored value of 20000 gives 2.0f.
        /// </summary>
        public float GetMoveSpeed()
        {
            return GetNumProp((uint) EntityPropId.PROP_MOVE_SPEED) / 10000.0f;
        }

        public bool SetNumProp(uint dwPropID, int nValue)
        {
            return true;
        }

        /// <summary>
        /// Callers must pass an ID below PROPERTY_ALL_COUNT; the array index is not range-checked
        /// here, so a larger ID throws IndexOutOfRangeException.
        /// </summary>
        public int GetNumProp(uint dwPropID)
        {
            return m_nNumProp[dwPropID];
        }

        /// <summary>
        /// IDs at or above PROPERTY_ALL_COUNT return false. nValue starts at 0, so 0 is stored
        /// unless the conversion writes another value through the ref argument.
        /// </summary>
        public bool SetStrProp(uint dwPropID, string pszValue)
        {
            if (dwPropID >= (uint)EntityProp.PROPERTY_ALL_COUNT)
            {
                return false;
            }
            int nValue = 0;
            GHelp.ConvertEntityPropInt((eEntityProp)dwPropID, pszValue, ref nValue);
            m_nNumProp[dwPropID] = nValue;
            return true;
        }

        public int GetEntityFactoryConfigID()
        {
            return m_entityFactoryConfigID;
        }

        /// <summary>
        /// The message is cast with as, so it must be an EntityInfo. One guid feeds three fields:
        /// the numeric uid via Api.GuidCInt, the string guid and the target ID.
        /// </summary>
        public bool BatchUpdateProp(Google.Protobuf.IMessage pszProp, int nLen)
        {
            var len = nLen;

            var data = pszProp as Game.Entity.Entity_CreateEntity.Types.EntityInfo;
            m_uid = Api.GuidCInt(data.Guid);
            m_guid = data.Guid;
            m_tragetID = data.Guid;
            m_Position = new Vector3(data.Position.X,data.Position.Y,data.Position.Z);
            m_entitiyType = (EMEntityType)data.EntityType;
            m_entitiyID = data.ConfigId;
            m_entityFactoryConfigID = data.EntityFactoryConfigID;
            
            // A null or empty master guid becomes 0, meaning no master.
            if (!string.IsNullOrEmpty(data.RobotMasterId))
            {
                m_robotMasterId = Api.GuidCInt(data.RobotMasterId);
            }
            else
            {
                m_robotMasterId = 0;
            }

            // Properties are applied in message order; a repeated property ID leaves the last
            // value in the table.
            foreach (var prop in data.Props)
            {
                SetStrProp((uint) prop.PropType,prop.PropValue);
            }
            return true;

        }

        /// <summary>
        /// Looks up the owner by the numeric master ID and asks the owner's tank part, part 8, to
        /// take this tank in. A missing owner, or one that is not an ICreature, is logged with the
        /// ID. The cast to IPersonTankPart throws if part 8 is some other part type.
        /// </summary>
        public void CheckRobotMaster()
        {
            if (m_robotMasterId != 0)
            {
                // Player 要先创建
                ICreature pOwner = GHelp.GetEntityByUID(m_robotMasterId) as ICreature; //pOwner 机甲的主人
                if (pOwner != null)
                {
                    IPersonTankPart pPart = (IPersonTankPart)pOwner.GetEntityPart(8);
                    if (pPart !=null)
                    {
                        // 先绑定机甲 后创建机甲 机甲可见等显示后处理
                        pPart.EnterTank(pOwner, this);// 设置tank的位置
                    }
                }
                else
                {
                    TRACE.ErrorLn("RobotMaster error:" + m_robotMasterId);
                }
            }
        }

        public Google.Protobuf.IMessage GetConfigInfo()
        {
            return GHelp.GetConfigItem(m_entitiyType, 0);
        }

        /// <summary>
        /// All dispatch goes through the slot opened in Init; only sinks added through the Subscibe
        /// overloads below receive the message.
        /// </summary>
        public bool OnMessage(uint dwMsgID, SGameMsgHead pGameMsgHead, CPacketRecv pszMsg)
        {
            return m_MessageSlot.Fire(dwMsgID, pGameMsgHead, pszMsg);
        }

        public bool Subscibe(uint dwMsgID, IMessageVoteSink pVoteSink, string pszDesc)
        {
            return m_MessageSlot.Subscibe(dwMsgID, pVoteSink, pszDesc);
        }

        public bool UnSubscibe(uint dwMsgID, IMessageVoteSink pVoteSink)
        {
            return m_MessageSlot.UnSubscibe(dwMsgID, pVoteSink);
        }

        public bool Subscibe(uint dwMsgID, IMessageExecuteSink pExecuteSink, string pszDesc)
        {
            return m_MessageSlot.Subscibe(dwMsgID, pExecuteSink, pszDesc);
        }

        public bool UnSubscibe(uint dwMsgID, IMessageExecuteSink pExecuteSink)
        {
            return m_MessageSlot.UnSubscibe(dwMsgID, pExecuteSink);
        }

        /// <summary>
        /// Accepts part IDs from 1 to PART_TOTAL_NUMBER - 1 and refuses to replace an occupied
        /// slot.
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
        /// Clears the slot without releasing the part; returns true even when the slot was empty.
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
        /// Returns null when nothing is stored under the key; the default key is 1.
        /// </summary>
        public IEntityPart GetSkillPart(long uid = 1)
        {
            IEntityPart part = null;
            m_pSkillPart.TryGetValue(uid, out part);
            return part;

        }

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
        /// Overwrites any existing entry for skillID without releasing it.
        /// </summary>
        public bool AddSkillPart(IEntityPart pEntityPart, long skillID = 1)
        {
            m_pSkillPart[skillID] = pEntityPart;
            return true;
        }

        /// <summary>
        /// A zero view ID means no view exists, so the factory is not asked.
        /// </summary>
        public bool IsMoving()
        {
            if (m_nEntityViewID == 0)
            {
                return false;
            }

            IEntityFactory pEntityFactory = GHelp.GetEntityFactory();
            if (null == pEntityFactory)
                return false;

            return pEntityFactory.isMoving(m_nEntityViewID);
        }

        public uint GetEntityViewID()
        {
            return m_nEntityViewID;
        }

        public byte GetEventSourceType()
        {
            return (byte)EntityEventSource.EVENT_SOURCE_TANK;
        }

        public bool IsNumPropChanged(uint dwPropID)
        {
            return false;
        }

        public bool ClsNumPropChanged()
        {
            return false;
        }

        public void SetDieFlag()
        {
            m_bDieFlag = true;
        }

        public void LockVisitEnable(bool lock_visit)
        {
        }

        /// <summary>
        /// Follows the same steps as CPerson.CreateView, but also stores the item's skin ID in
        /// m_nSkinID, passes strTargetID to the body-part change and logs the uid on success. If
        /// the view ID stays 0, false is returned before any position is sent.
        /// </summary>
        public bool CreateView()
        {
            EntityViewItem objItem = GHelp.GetObjectItemEx<EntityViewItem>();
            if (!GetBasicViewInfo(ref objItem))
            {
                TRACE.ErrorLn("createView getBasicViewInfo failed!");
                return false;
            }
            GHelp.sendControllerCommand((int)IEntityView.ENTITYVIEW_EVENT.CONTROLLER_ENTITY_CREATE, 0, "", objItem);

            m_nEntityViewID = objItem.EntityViewID;
            if (m_nEntityViewID == 0)
            {
                TRACE.ErrorLn("Tank::CreateView invalid viewID=" + m_uid);
                return false;
            }

            //处理机甲是机甲主人召唤出来场景初始化展示方式
            Vector3 vcPos = m_Position;
            // This branch changes nothing, so every tank, including one with a master, is placed
            // at m_Position.
            if (objItem.nRobotMasterID != 0)
            {
                // 目前还没有设置出来特效 收到消息服务器已经计算好坐标的 机甲是居地放置的
            }

            cmd_creature_rigidbody_sync cmdPos = GHelp.GetObjectItem<cmd_creature_rigidbody_sync>();
            cmdPos.bNotGround = false;
            cmdPos.nEntityID = GetEntityViewID();
            cmdPos.fPosition_x = vcPos.x;
            cmdPos.fPosition_y = vcPos.y;
            cmdPos.fPosition_z = vcPos.z;
            GHelp.sendEntityCommand(GetEntityViewID(), (int) CommandID.COMMAND_GF_ENTITY_SET_POSTION, 0, "", cmdPos);
            
            {
                m_nSkinID = objItem.nSkinID;
                GHelp.ChangeEntitiyPart(GetEntityViewID(), EntityParts.EntityPart_Body, objItem.nSkinID, objItem.strTargetID, null);
            }

            TRACE.TraceLn("createView Tank id=" + m_uid);
            GHelp.RecycleObjectItemEx(objItem);

            return true;
        }

        public int GetCamp()
        {
            return GetNumProp((uint)EntityPropId.PROP_CAMP);
        }

        /// <summary>
        /// Fills every field CreateView needs without calling into CPerson. The skin is fixed at
        /// 1002 and written both to the item and to m_nSkinID, so GetModelID returns 1002 even
        /// before CreateView runs.
        /// </summary>
        public bool GetBasicViewInfo(ref EntityViewItem item)
        {
            item.EntityViewID = 0;
            item.UID = m_uid;
            item.byIsHero = 0;
            item.szName = "";
            item.strTargetID = m_tragetID;
            item.EntityType = 2;
            item.nRobotMasterID = m_robotMasterId;
            item.bCreateImmediate = true;
            // The angle comes from the property table, so it is 0 unless BatchUpdateProp supplied
            // a yaw property.
            item.Angle = GetNumProp((uint) EntityPropId.PROP_YAW_ANGLE);

            m_nSkinID = item.nSkinID = 1002;
            item.fMoveSpeed = GetMoveSpeed();
            
            item.EntityFactoryConifgID = m_entityFactoryConfigID;
            
            return true;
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
        /// Parts are offered the command in ascending slot order, and the first part whose
        /// onCommand returns true stops the loop.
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
