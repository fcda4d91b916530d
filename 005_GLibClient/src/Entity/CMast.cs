/*
 * Keeps the client-side state of a master-class entity and drives its view through the controller
 * and entity factory. BatchUpdateProp fills identity, spawn position, type, config IDs and
 * properties from an EntityInfo message. Create then sets the entity class, builds a view from
 * those fields, registers with the entity client and flags the view for self display. Position,
 * facing and jump state are read from the entity factory by view ID, not from fields here. Call
 * Init first, then BatchUpdateProp, then Create; Release unregisters the entity and destroys its
 * view.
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
    /// <summary>
    /// Implements IMast; the view ID links this object to its visual and factory state, and it
    /// stays 0 until CreateView succeeds.
    /// </summary>
    public class CMast : IMast
    {
        private long m_uid;
        private string m_guid;
        private string m_szName;
        private string m_nameColor;
        private int[] m_nNumProp;
        /// <summary>
        /// Allocated only in Init, so Create called before Init fails on a null reference when it
        /// sets the class.
        /// </summary>
        private CEntityClass m_EntityClass;
        /// <summary>
        /// Zero means no view exists; CreateView sets it and Release resets it, and Release sends
        /// no destroy command while it is 0.
        /// </summary>
        private uint m_nEntityViewID;
        /// <summary>
        /// Filled by GetBasicViewInfo from the model item's Id and returned by GetModelID.
        /// </summary>
        private int m_nSkinID;
        /// <summary>
        /// Spawn position from BatchUpdateProp; it only seeds the rigidbody sync in CreateView,
        /// while GetPosition asks the factory for the live position.
        /// </summary>
        private Vector3 m_Position;
        private EMEntityType m_entitiyType;
        private int m_entityFactoryConfigID = 0;
        private int m_configID = 0;
        public CMast()
        {
            m_uid = 0;
            m_guid = "";
            m_szName = "";
            m_nEntityViewID = 0;
        }
        /// <summary>
        /// Must run before SetStrProp and Create, because both the entity class and the property
        /// array are created here.
        /// </summary>
        public void Init()
        {
            m_EntityClass = new CEntityClass();
            // Property IDs index this array directly, so an ID must be below 100; SetStrProp
            // ignores a larger one.
            m_nNumProp = new int[100];
            for (int i = 0; i < m_nNumProp.Length; ++i)
            {
                m_nNumProp[i] = 0;
            }
        }
        /// <summary>
        /// Unregisters from the entity client first, then destroys the view only if one was
        /// created; zeroing the view ID makes a second call send no destroy command.
        /// </summary>
        public void Release()
        {
            (GHelp.GetEntityClient() as CEntityClient).Remove(this);
            if (m_nEntityViewID != 0)
            {
                EntryView_Destroy cEntryView_Destroy = GHelp.GetObjectItem<EntryView_Destroy>();
                cEntryView_Destroy.ENTITY_ID = GetEntityViewID();
                cEntryView_Destroy.ENTITY_UID = m_uid;
                GHelp.sendControllerCommand((int)eModelCommand.eCMD_MODEL_DESTROY, 0, "", cEntryView_Destroy);
                m_nEntityViewID = 0;
            }
        }
        public void Restore()
        {
            TRACE.ErrorLn("CMast::Restore 未实现");
        }
        /// <summary>
        /// The view is built from fields set by BatchUpdateProp, so that call must come first; on a
        /// failed view the entity is not added to the entity client.
        /// </summary>
        public bool Create()
        {
            m_EntityClass.SetClass((uint)MastClass.MASTER);
            if (!CreateView())
                return false;
            if (!(GHelp.GetEntityClient() as CEntityClient).Add(this))
                return false;
            IEntityFactory cEntityFactory = GHelp.GetEntityFactory();
            if (cEntityFactory != null)
            {
                cEntityFactory.addFlag(m_nEntityViewID, (uint)EntityShowFlag.SHOW_HERO_SELF);
            }
            return true;
        }
        public IEntityClass GetEntityClass() { return m_EntityClass; }
        public EMEntityType GetEntityType() { return m_entitiyType; }
        public long GetUID() { return m_uid; }
        public string GetStrGUID() { return m_guid; }
        /// <summary>
        /// Returns Vector3.zero when no entity factory exists; otherwise it asks the factory, keyed
        /// by view ID.
        /// </summary>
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

        public void SetForward(Vector3 vForward)
        {
        }
        /// <summary>
        /// Speed is kept as an integer property scaled by 10000 and divided back into a float here.
        /// </summary>
        public float GetMoveSpeed() { return (float)GetNumProp((uint)eEntityProp.EEntityMoveSpeed) / 10000.0f; }
        public bool SetNumProp(uint dwPropID, int nValue)
        {
            return true;
        }
        public int GetNumProp(uint dwPropID) { return 0; }
        /// <summary>
        /// The string is converted to an int for its property type by ConvertEntityPropInt,
        /// starting from 0, and that int is stored at the property's index.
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
        /// The message must be an EntityInfo; any other type makes the as-cast yield null and the
        /// first field access throw. The numeric UID is derived from the Guid string, and both
        /// forms are kept. Properties go through SetStrProp, so IDs of 100 or more are dropped
        /// without error.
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
            foreach (ProItem item in info.Props) {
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
        public String GetName()
        {
            return m_szName;
        }

        public uint GetEntityViewID()
        {
            return m_nEntityViewID;
        }

        public byte GetEventSourceType()
        {
            return (byte)EventSourceType.ESRC_HERO;
        }

        public bool IsNumPropChanged(uint dwPropID)
        {
            return false;
        }

        public bool ClsNumPropChanged() { return false; }

        /// <summary>
        /// Builds a view item, asks the controller to create the view, then places it and sets its
        /// body; a 0 view ID after the command counts as failure.
        /// </summary>
        public bool CreateView()
        {
            EntityViewItem viewItem = GHelp.GetObjectItemEx<EntityViewItem>();
            if (!GetBasicViewInfo(ref viewItem))
            {
                TRACE.ErrorLn("Mast::CreateView getBasicViewInfo failed!");
                return false;
            }

            GHelp.sendControllerCommand((int)eModelCommand.eCMD_MODEL_CREATEVIEW, 0, "", viewItem);
            // The view ID is read back from the same item passed to the create command.
            m_nEntityViewID = viewItem.EntityViewID;
            if (0 == m_nEntityViewID)
            {
                TRACE.ErrorLn("Mast::CreateView invalid viewID= 0 uid=" + m_uid);
                return false;
            }
            {
                // Puts the new view at the spawn position from BatchUpdateProp, marked as on the
                // ground.
                cmd_creature_rigidbody_sync cmd = GHelp.GetObjectItem<cmd_creature_rigidbody_sync>();
                cmd.bNotGround = false;
                cmd.nEntityID = GetEntityViewID();
                cmd.fPosition_x = m_Position.x;
                cmd.fPosition_y = m_Position.y;
                cmd.fPosition_z = m_Position.z;
                GHelp.sendEntityCommand(GetEntityViewID(), (int)eModelCommand.eCMD_MODEL_RIGIDBODY_SYNC, 0, "", cmd);
            }

            GHelp.ChangeEntitiyPart(GetEntityViewID(), EntityParts.EntityPart_Body, viewItem.nSkinID);
            // The pooled view item goes back to its pool once its skin ID has been used.
            GHelp.RecycleObjectItemEx<EntityViewItem>(viewItem);

            return true;
        }

        /// <summary>
        /// Entity type is always sent as typeActor, while the model lookup uses the entity's own
        /// type and config ID; a missing model item makes the Id access throw. Angle and speed come
        /// from the numeric property getters.
        /// </summary>
        public bool GetBasicViewInfo(ref EntityViewItem item)
        {
            game.schemes.Model.Types.Item modelItem = GHelp.GetModelItem(m_entitiyType, m_configID);
            item.EntityType = (byte)EMEntityType.typeActor;
            item.EntityViewID = 0;
            item.UID = m_uid;
            item.byIsHero = 0;
            item.szName = m_szName;
            m_nSkinID = item.nSkinID = modelItem.Id;
            item.ConfigID = m_configID;
            item.nameColor = m_nameColor;
            item.Angle = GetNumProp((uint)eEntityProp.EEntityAngle);
            item.fMoveSpeed = GetMoveSpeed();
            item.EntityFactoryConifgID = m_entityFactoryConfigID;
            return true;
        }

        public Google.Protobuf.IMessage GetConfigInfo()
        {
            // Looks up the config entry by entity type and config ID, the same key used for the
            // model item.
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

        public void sendCommand(uint cmdid, int nParam, string strParam, object ptrParam)
        {
        }


        public bool SetEntityTitle(int nIndex, int nEffectID, string szTitleName, bool bUpdateView = true)
        {

            return false;
        }
    };

}
