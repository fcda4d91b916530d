/*
 * Keeps the client-side state of a monster-type entity, which may also be an NPC, wall or pitfall
 * depending on the type in its creation message. BatchUpdateProp loads identity, spawn position,
 * type, config IDs and numeric properties; Create then looks up the monster scheme, builds and
 * places the view, registers with the entity client and adds HP and name display flags from the
 * config of its type. The entity holds numbered parts in slots 1 to 9 and skill parts keyed by
 * skill ID, and sendCommand offers commands to the numbered parts in slot order. Release tears
 * down parts and view; Restore does the same teardown and then returns the object to the entity
 * client for reuse.
 */
using Game.Entity;
using game.common;
using game.schemes;
using GLib.Common;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GLib.Client.Entity
{
    public class CMonster : IMonster
    {
        private long m_uid;
        private string m_guid;
        private int[] m_nNumProp;
        private string m_szTitle;
        private CEntityClass m_EntityClass;
        /// <summary>
        /// A part is stored at the index equal to its part ID; only IDs 1 to 9 are accepted, so
        /// slot 0 stays empty.
        /// </summary>
        private IEntityPart[] m_pEntityPart;
        /// <summary>
        /// Skill parts keyed by skill ID, which defaults to 1 in the skill-part methods.
        /// </summary>
        private Dictionary<long, IEntityPart> m_pSkillPart;
        private uint m_nEntityViewID;
        private bool m_bDieFlag;
        private int m_nSkinID;
        private long m_uidLeader;
        private bool m_bIsDeceitFlag;
        private bool m_bEnableVisit;
        private int m_lLevel;
        private EMEntityType m_entitiyType;
        private string m_szName;
        private string m_nameColor;
        private Vector3 m_Position;
        private Vector3 m_Forward;
        /// <summary>
        /// Created in the constructor, bound to this entity in Init and reset by Restore.
        /// </summary>
        protected C3DMoveManager m_3DMoveManager;
        /// <summary>
        /// Looked up in Create by config ID and required for every entity type; its name color is
        /// copied before the view is built.
        /// </summary>
        private game.schemes.Monster.Types.Item m_monsterInfo;
        private game.schemes.NPC.Types.Item m_npcInfo;
        /// <summary>
        /// The wall and pitfall entries are filled in Create only for those entity types and stay
        /// null otherwise.
        /// </summary>
        private game.schemes.Wall.Types.Item m_wallInfo;
        private game.schemes.Pitfall.Types.Item m_pitfallInfo;

        private int m_configID = 0;
        private int m_entityFactoryConfigID = 0;


        /// <summary>
        /// Allocates the class object, arrays, skill map and move manager up front, so Init only
        /// has to bind the move manager.
        /// </summary>
        public CMonster()
        {
            m_uid = 0;
            m_guid = "";
            m_nEntityViewID = 0;
            m_bDieFlag = false;
            m_szTitle = "";
            m_szName = string.Empty;
            m_EntityClass = new CEntityClass();
            // Property IDs index this array directly. GetNumProp and SetStrProp range-check the
            // ID, but SetNumProp does not, so an ID of 100 or more throws there.
            m_nNumProp = new int[100];
            m_pEntityPart = new IEntityPart[10];
            m_pSkillPart = new Dictionary<long, IEntityPart>();
            m_3DMoveManager = new C3DMoveManager();

            for (int i = 0; i < m_nNumProp.Length; ++i)
            {
                m_nNumProp[i] = 0;
            }

            for (int i = 0; i < m_pEntityPart.Length; ++i)
            {
                m_pEntityPart[i] = null;
            }
        }
        /// <summary>
        /// Binds the move manager to this entity; call it before the entity is used.
        /// </summary>
        public void Init()
        {
            m_3DMoveManager.Create(this);
        }

        public I3DMoveManager Get3DMoveManager() { return m_3DMoveManager; }
        /// <summary>
        /// Parts are released and their slots cleared, skill parts are released and the map
        /// emptied, and only then is the entity unregistered and its view destroyed. The destroy
        /// command is sent even when the view ID is already 0. Name, move manager and deceit flag
        /// are left as they are.
        /// </summary>
        public  void Release()
        {
            for (int i = 0; i < 10; ++i)
            {
                if (m_pEntityPart[i] != null)
                {
                    m_pEntityPart[i].Release();
                    m_pEntityPart[i] = null;
                }
            }

            foreach (KeyValuePair<long, IEntityPart> pair in m_pSkillPart)
            {
                pair.Value.Release();
            }

            m_pSkillPart.Clear();

            (GHelp.GetEntityClient() as CEntityClient).Remove(this);
            DisposeMultiBlock(false);
            {
                EntryView_Destroy cEntryView_Destroy = GHelp.GetObjectItem<EntryView_Destroy>();
                cEntryView_Destroy.ENTITY_ID = m_nEntityViewID;
                cEntryView_Destroy.ENTITY_UID = m_uid;
                GHelp.sendControllerCommand((int)eModelCommand.eCMD_MODEL_DESTROY, 0, "", cEntryView_Destroy);
            }
            m_nEntityViewID = 0;
            m_szTitle = "";
            
            for (int i = 0; i < m_nNumProp.Length; ++i)
            {
                m_nNumProp[i] = 0;
            }
        }

        public byte GetEventSourceType()
        {
            return (byte)EventSourceType.ESRC_MONSTER;
        }

        /// <summary>
        /// Unlike Release, parts are restored rather than released and stay in their slots, and the
        /// skill map is not cleared, so a recycled object keeps them. Name, deceit flag, move
        /// manager and properties are reset before the object goes back to the entity client, which
        /// is done last.
        /// </summary>
        public void Restore()
        {
            for (int i = 0; i < 10; i++)
            {
                if (m_pEntityPart[i] != null)
                {
                    m_pEntityPart[i].Restore();
                }
            }

            foreach (KeyValuePair<long, IEntityPart> pair in m_pSkillPart)
            {
                pair.Value.Restore();
            }

            (GHelp.GetEntityClient() as CEntityClient).Remove(this);
            DisposeMultiBlock(false);
            {
                EntryView_Destroy cEntryView_Destroy = GHelp.GetObjectItem<EntryView_Destroy>();
                cEntryView_Destroy.ENTITY_ID = m_nEntityViewID;
                cEntryView_Destroy.ENTITY_UID = m_uid;
                GHelp.sendControllerCommand((int)eModelCommand.eCMD_MODEL_DESTROY, 0, "", cEntryView_Destroy);
            }
            m_nEntityViewID = 0;
            m_bIsDeceitFlag = false;
            m_szName = string.Empty;
            m_3DMoveManager.Restore();
            for (int i = 0; i < m_nNumProp.Length; ++i)
            {
                m_nNumProp[i] = 0;
            }
            m_szTitle = "";
            GlobalGame.Instance.EntityClient.RecycleEntity(this);
        }

        /// <summary>
        /// Create fails for any entity whose config ID has no monster scheme entry, whatever its
        /// type, and also when building the view or registering fails. Run it after Init and
        /// BatchUpdateProp.
        /// </summary>
        public bool Create()
        {
            int idSchemes = m_configID;

            m_monsterInfo = GlobalGame.Instance.SchemeCenter.GetMonsterInfo().GetMonsterInfoByID(idSchemes);

            if (m_monsterInfo == null)
            {
                TRACE.ErrorLn("CMonster: Create m_pSchemeInfo == null ,MonsterID=" + idSchemes);
                return false;
            }

            // Copied before CreateView because GetBasicViewInfo passes it to the view.
            m_nameColor = m_monsterInfo.NameColor;
            m_EntityClass.SetClass((uint)MastClass.NPC);
            if (!CreateView())
                return false;
            if (!(GHelp.GetEntityClient() as CEntityClient).Add(this))
                return false;
            ChangeMoveStyle();
            IEntityFactory cEntityFactory = GHelp.GetEntityFactory();
            if (cEntityFactory != null)
            {
                // NPCs get no display flags; walls and pitfalls take ShowHP and ShowName from
                // their own config items, and every other type from the monster scheme, where a
                // value of 1 turns the flag on.
                if (m_entitiyType == EMEntityType.typeNpc)
                {

                }
                else if (m_entitiyType == EMEntityType.typeWall)
                {
                    // m_wallInfo and m_pitfallInfo are taken from the config item for this
                    // entity type and config ID.
                    m_wallInfo = GetConfigInfo() as game.schemes.Wall.Types.Item;
                    // The null checks cover a config item that is not of the expected type, since
                    // the as-cast then yields null.
                    if (m_wallInfo != null && m_wallInfo.ShowHP == 1) cEntityFactory.addFlag(m_nEntityViewID, (uint)EntityShowFlag.SHOW_OTHER_HP);
                    if (m_wallInfo != null && m_wallInfo.ShowName == 1) cEntityFactory.addFlag(m_nEntityViewID, (uint)EntityShowFlag.SHOW_NAME);
                }
                else if (m_entitiyType == EMEntityType.typePitfall)
                {
                    m_pitfallInfo = GetConfigInfo() as game.schemes.Pitfall.Types.Item;
                    if (m_pitfallInfo != null && m_pitfallInfo.ShowHP == 1) cEntityFactory.addFlag(m_nEntityViewID, (uint)EntityShowFlag.SHOW_OTHER_HP);
                    if (m_pitfallInfo != null && m_pitfallInfo.ShowName == 1) cEntityFactory.addFlag(m_nEntityViewID, (uint)EntityShowFlag.SHOW_NAME);
                }
                else
                {
                    if (m_monsterInfo.ShowHP == 1) cEntityFactory.addFlag(m_nEntityViewID, (uint)EntityShowFlag.SHOW_OTHER_HP);
                    if (m_monsterInfo.ShowName == 1) cEntityFactory.addFlag(m_nEntityViewID, (uint)EntityShowFlag.SHOW_NAME);
                }
            }

            return true;
        }
        public bool IsFlying()
        {
            return false;
        }
        /// <summary>
        /// Takes the given UID and resets the class to NPC; a UID of 0 is rejected and the current
        /// UID is kept.
        /// </summary>
        public bool Deceit(long uid)
        {
            if (uid == 0)
            {
                return false;
            }

            m_uid = uid;
            m_EntityClass.SetClass((uint)MastClass.NPC);
            return true;
        }
        /// <summary>
        /// Returns the stored name, or an empty string when none was set.
        /// </summary>
        public string GetName() {
            if (m_szName != string.Empty)
            {
                return m_szName;
            }

            return "";
        }
        private bool IsOnStrick()
        {
            return true;
        }
        public void ShowEntityName()
        {
            if (m_nEntityViewID == 0) return;

            string str = GetName();
            if (string.IsNullOrEmpty(str))  return;
        }
        public void ChangeMoveStyle()
        {
            float posSpeed = GetNumProp((uint)eEntityProp.EEntityMoveSpeed) / 10000.0f;
        }
        public long GetLeader()
        {
            return m_uidLeader;
        }

        public IEntityClass GetEntityClass()
        { 
                return m_EntityClass; 
        }
        public EMEntityType GetEntityType() { return m_entitiyType; }
        public long GetUID() { return m_uid; }
        public string GetStrGUID() { return m_guid; }
        public Vector3 GetPosition()
        {
            IEntityFactory cEntityFactory = GHelp.GetEntityFactory();
            if (cEntityFactory == null) return Vector3.zero;
            Vector3 pos = cEntityFactory.GetPosition(GetEntityViewID());
            return pos;
        }

        public void SetPosition(Vector3 vPos)
        {
        }
        public EntityJumpDef GetJumpState()
        {
            IEntityFactory cEntityFactory = GHelp.GetEntityFactory();
            if (cEntityFactory == null) return EntityJumpDef.None;
            EntityJumpDef state = cEntityFactory.GetJumpState(m_nEntityViewID);
            return state;
        }
        public bool SetJumpState(EntityJumpDef state)
        {
            IEntityFactory cEntityFactory = GHelp.GetEntityFactory();
            if (cEntityFactory == null) return false;
            cEntityFactory.SetJumpState(m_nEntityViewID, state);
            return true;
        }

        public Vector3 GetForward()
        {
            IEntityFactory cEntityFactory = GHelp.GetEntityFactory();
            if (cEntityFactory == null) return Vector3.zero;
            Vector3 forward = cEntityFactory.GetForward(GetEntityViewID());
            return forward;
        }

        public void SetForward(Vector3 vForward) { m_Forward = vForward; }
        /// <summary>
        /// A stored move-speed property of 35000 gives 35000 / 10000 = 3.5.
        /// </summary>
        public float GetMoveSpeed() { return (float)GetNumProp((uint)eEntityProp.EEntityMoveSpeed) / 10000.0f; }
        public bool SetNumProp(uint dwPropID, int nValue)
        {
            m_nNumProp[dwPropID] = nValue;

            return true;
        }
        /// <summary>
        /// The ID is unsigned, so only the upper bound can fail; an out-of-range ID returns 0,
        /// which is indistinguishable from a stored 0.
        /// </summary>
        public int GetNumProp(uint dwPropID)
        {
            if (dwPropID < 0 || dwPropID >= 100)
            {
                return 0;
            }

            return m_nNumProp[dwPropID];
        }
        /// <summary>
        /// The string is converted to an int for its property type by ConvertEntityPropInt,
        /// starting from 0; IDs of 100 or more are refused with false.
        /// </summary>
        public bool SetStrProp(uint dwPropID, string pszValue)
        {
            if (dwPropID >= 100)
            {
                return false;
            }
            int nPropValue = 0;
            GHelp.ConvertEntityPropInt((eEntityProp)dwPropID, pszValue, ref nPropValue);
            m_nNumProp[dwPropID] = nPropValue;
            return true;
        }

        public int GetEntityFactoryConfigID() { return m_entityFactoryConfigID; }
        /// <summary>
        /// Same loading as the master entity: the message must be an EntityInfo or the as-cast
        /// yields null and the next access throws, the UID is derived from the Guid string, and
        /// properties with IDs of 100 or more are dropped.
        /// </summary>
        public bool BatchUpdateProp(Google.Protobuf.IMessage pszProp, int nLen)
        {
            int len = nLen;

            Entity_CreateEntity.Types.EntityInfo info = pszProp as Entity_CreateEntity.Types.EntityInfo;
            m_uid = Api.GuidCInt(info.Guid);
            m_Position = new Vector3(info.Position.X, info.Position.Y, info.Position.Z);
            m_szName = info.Name;
            m_entitiyType = (EMEntityType)info.EntityType;
            m_configID = info.ConfigId;
            m_guid = info.Guid;
            m_entityFactoryConfigID = info.EntityFactoryConfigID;
            foreach (ProItem item in info.Props)
            {
                SetStrProp((uint)item.PropType, item.PropValue);
            }
            return true;
        }


        public bool OnMessage(UInt32 dwMsgID, SGameMsgHead pGameMsgHead, CPacketRecv pszMsg)
        {
            return true;
        }
        public bool Subscibe(UInt32 dwMsgID, IMessageVoteSink pVoteSink, string pszDesc)
        {
            return true;
        }
        public bool UnSubscibe(UInt32 dwMsgID, IMessageVoteSink pVoteSink)
        {
            return true;
        }
        public bool Subscibe(UInt32 dwMsgID, IMessageExecuteSink pExecuteSink, string pszDesc)
        {
            return true;
        }
        public bool UnSubscibe(UInt32 dwMsgID, IMessageExecuteSink pExecuteSink)
        {
            return true;
        }

        /// <summary>
        /// Accepts only part IDs 1 to 9 and refuses a slot that is already taken, so replacing a
        /// part means calling RemoveEntityPart first.
        /// </summary>
        public bool AddEntityPart(IEntityPart pEntityPart)
        {
            if (pEntityPart == null)
            {
                return false;
            }

            UInt32 dwPart = pEntityPart.GetPartID();
            if (dwPart <= 0 || dwPart >= 10)
            {
                return false;
            }

            if (m_pEntityPart[dwPart] != null)
            {
                return false;
            }

            m_pEntityPart[dwPart] = pEntityPart;
            return true;
        }

        /// <summary>
        /// Empties the slot without calling Release on the part, which stays with the caller; it
        /// returns true even when the slot was already empty.
        /// </summary>
        public bool RemoveEntityPart(UInt32 dwPartID)
        {
            if (dwPartID <= 0 || dwPartID >= 10)
            {
                return false;
            }

            m_pEntityPart[dwPartID] = null;

            return true;
        }

        public IEntityPart GetEntityPart(UInt32 dwPartID)
        {
            if (dwPartID <= 0 || dwPartID >= 10)
            {
                return null;
            }
            return m_pEntityPart[dwPartID];
        }


        /// <summary>
        /// Returns null when no part is stored for the skill ID.
        /// </summary>
        public IEntityPart GetSkillPart(long skillID=1)
        {
            IEntityPart entityPart = null;
            m_pSkillPart.TryGetValue(skillID, out entityPart);
            return entityPart;
        }

        /// <summary>
        /// Returns the entity's own dictionary, so changes made by the caller change this entity's
        /// skill parts.
        /// </summary>
        public Dictionary<long, IEntityPart> GetAllSkillParts()
        {
            
            return m_pSkillPart;
            
        }

        public IEntityPart GetOrCreateSkillPart(long skillID=1)
        {
            IEntityPart entityPart = null;
            return entityPart;
        }

        /// <summary>
        /// Overwrites any part already stored for the skill ID without releasing it.
        /// </summary>
        public bool AddSkillPart(IEntityPart pEntityPart, long skillID = 1)
        {
            m_pSkillPart[skillID] = pEntityPart;
            return true;
        }

        /// <summary>
        /// False when there is no view or no entity factory; otherwise the factory answers for this
        /// view ID.
        /// </summary>
        public bool IsMoving()
        {
            if (m_nEntityViewID == 0)
                return false;

            IEntityFactory cEntityFactory = GHelp.GetEntityFactory();
            if (cEntityFactory == null)
                return false;

            return cEntityFactory.isMoving(m_nEntityViewID);
        }
        public UInt32 GetEntityViewID() { return m_nEntityViewID; }
        public void LockVisitEnable(bool lock_visit) { m_bEnableVisit = lock_visit; }

        public game.schemes.Monster.Types.Item GetMonsterInfo() { return m_monsterInfo; }
        public game.schemes.Wall.Types.Item GetWallInfo() { return m_wallInfo; }
        public game.schemes.Pitfall.Types.Item GetPitfallInfo() { return m_pitfallInfo; }
        public game.schemes.NPC.Types.Item GetNpcInfo() { return m_npcInfo; }

        public bool IsNumPropChanged(uint dwPropID) { return false; }

        public bool ClsNumPropChanged() { return false; }

        public void SetDieFlag()
        {
            m_bDieFlag = true;
        }

        public void DisposeMultiBlock(bool bSetBlock)
        {
        }

        public void OnTimer(TimerInfo ti)
        {
            DisposeMultiBlock(true);
        }

        /// <summary>
        /// Same steps as the master entity's view creation: build the item, send the create
        /// command, read back the view ID, sync the rigidbody to the spawn position, set the body
        /// part to the skin and return the pooled item.
        /// </summary>
        public bool CreateView()
        {
            EntityViewItem viewItem = GHelp.GetObjectItemEx<EntityViewItem>();
            if (!GetBasicViewInfo(ref viewItem))
            {
                TRACE.ErrorLn("Monster::CreateView getBasicViewInfo failed!");
                return false;
            }
            
            GHelp.sendControllerCommand((int)eModelCommand.eCMD_MODEL_CREATEVIEW, 0, "", viewItem);
            m_nEntityViewID = viewItem.EntityViewID;
            if (0 == m_nEntityViewID)
            {
                TRACE.ErrorLn("Monster::CreateView invalid viewID=" + m_uid);
                return false;
            }
            {
                cmd_creature_rigidbody_sync cmd = GHelp.GetObjectItem<cmd_creature_rigidbody_sync>();
                cmd.bNotGround = false;
                cmd.nEntityID = GetEntityViewID();
                cmd.fPosition_x = m_Position.x;
                cmd.fPosition_y = m_Position.y;
                cmd.fPosition_z = m_Position.z;
                GHelp.sendEntityCommand(GetEntityViewID(), (int)eModelCommand.eCMD_MODEL_RIGIDBODY_SYNC, 0, "", cmd);
            }

            GHelp.ChangeEntitiyPart(GetEntityViewID(), EntityParts.EntityPart_Body, viewItem.nSkinID);
            GHelp.RecycleObjectItemEx<EntityViewItem>(viewItem);
            return true;
        }
        /// <summary>
        /// Unlike the master entity, the view gets the entity's own type. The name color comes from
        /// the monster scheme copied in Create, so it is empty if this runs before Create. A
        /// missing model item makes the Id access throw.
        /// </summary>
        public bool GetBasicViewInfo(ref EntityViewItem item)
        {
            game.schemes.Model.Types.Item modelItem = GHelp.GetModelItem(m_entitiyType, m_configID);
            item.EntityViewID = 0;
            item.UID = m_uid;
            m_nSkinID = item.nSkinID = modelItem.Id;
            item.EntityType = (byte)m_entitiyType;
            item.ConfigID = m_configID;
            item.byIsHero = 0;
            item.szName = m_szName;
            item.nameColor = m_nameColor;
            item.Angle =  GetNumProp((uint)eEntityProp.EEntityAngle);
            item.fMoveSpeed = GetMoveSpeed();
            
            item.EntityFactoryConifgID =m_entityFactoryConfigID;
            return true;
        }

        public Google.Protobuf.IMessage GetConfigInfo()
        {
            return GHelp.GetConfigItem(m_entitiyType, m_configID);
        }

        public int GetModelID()
        {
            return m_nSkinID;
        }

        public int GetConfigID()
        {
            return m_configID;
        }
        /// <summary>
        /// Camp is stored as an ordinary numeric property.
        /// </summary>
        public int GetCamp()
        {
            return GetNumProp((uint)eEntityProp.EEntityCamp);
        }
        /// <summary>
        /// Parts are tried from slot 0 upward and the first whose onCommand returns true stops the
        /// loop; with parts in slots 2 and 5 that both handle a command, only slot 2 receives it.
        /// Skill parts are not offered the command.
        /// </summary>
        public void sendCommand(uint cmdid, int nParam, string strParam, object ptrParam)
        {
            for (int i = 0; i < 10; ++i)
            {
                if (m_pEntityPart[i] != null)
                {
                    if (m_pEntityPart[i].onCommand(cmdid, nParam, strParam, ptrParam))
                    {
                        break;
                    }
                }
            }

            return;
        }
    };

}
