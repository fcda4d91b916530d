/*
 * Adds a numeric property table to CPerson so a puppet can be filled from an entity-creation
 * message and shown with a fixed skin. Init allocates the table and must run before any property
 * access. BatchUpdateProp copies identity and position from the message and passes each string
 * property through SetStrProp, which converts it to an int. Restore runs the base teardown and
 * then hands the object to the entity client's RecycleEntity.
 */
using System;
using GLib.Common;
using game.common;
using Google.Protobuf;
using UnityEngine;

namespace GLib.Client.Entity
{
    public class CPuppet : CPerson
    {
        int m_entitiyID = 0;
        /// <summary>
        /// One int per property ID, from 0 to PROPERTY_ALL_COUNT - 1; allocated in Init.
        /// </summary>
        private int[] m_nNumProp;

        public CPuppet() : base()
        {
            
        }

        public override void Init()
        {
            base.Init();
            m_nNumProp = new int[(int)EntityProp.PROPERTY_ALL_COUNT];
            for (int i = 0; i < (int)EntityProp.PROPERTY_ALL_COUNT; ++i)
            {
                m_nNumProp[i] = 0;
            }

        }

        public override void Restore()
        {
            base.Restore();
            GlobalGame.Instance.EntityClient.RecycleEntity(this);
        }

        /// <summary>
        /// IDs at or above PROPERTY_ALL_COUNT are rejected and nothing is stored.
        /// </summary>
        public override bool SetNumProp(uint dwPropID, int nValue)
        {
            if (dwPropID < 0 || dwPropID >= (uint)EntityProp.PROPERTY_ALL_COUNT)
            {
                return false;
            }

            m_nNumProp[dwPropID] = nValue;
            return true;
        }

        /// <summary>
        /// An out-of-range ID reads as 0, the same value as a property that was never set.
        /// </summary>
        public override int GetNumProp(uint dwPropID)
        {
            if (dwPropID < 0 || dwPropID >= (uint)EntityProp.PROPERTY_ALL_COUNT)
            {
                return 0;
            }

            return m_nNumProp[dwPropID];
        }

        public override bool SetStrProp(uint dwPropID, string pszValue)
        {
            // As in SetNumProp, IDs at or above PROPERTY_ALL_COUNT are ignored.
            if (dwPropID >= (uint)EntityProp.PROPERTY_ALL_COUNT)
            {
                return false;
            }
            int nValue = 0;
            GHelp.ConvertEntityPropInt((eEntityProp)dwPropID, pszValue, ref nValue);
            m_nNumProp[dwPropID] = nValue;
            return true;
        }

        /// <summary>
        /// A null message changes nothing and still returns true. Call this before Create, because
        /// CreateView reads m_uid, m_szName and m_Position, which are set here.
        /// </summary>
        public override bool BatchUpdateProp(IMessage pszProp, int nLen)
        {
            if (pszProp != null)
            {
                var data = pszProp as Game.Entity.Entity_CreateEntity.Types.EntityInfo;
                m_uid = Api.GuidCInt(data.Guid);
                m_guid = data.Guid;
                m_Position = new Vector3(data.Position.X,data.Position.Y,data.Position.Z);
                m_szName = data.Name;
                m_entitiyType = (EMEntityType)data.EntityType;
                m_entitiyID = data.ConfigId;
                foreach (var prop in data.Props)
                {
                    SetStrProp((uint) prop.PropType, prop.PropValue);
                }
            }
            return true;
        }

        public override bool BatchUpdateProp(CPacketRecv pszProp, int nLen)
        {
            if (pszProp != null)
            {
            }
            return true;
        }

        /// <summary>
        /// Keeps the base fields and then fixes the skin ID at 1001, which CreateView applies as
        /// the body part.
        /// </summary>
        public override bool GetBasicViewInfo(ref EntityViewItem item)
        {
            base.GetBasicViewInfo(ref item);

            item.EntityType = (byte) EntityClass.ECLASS_STAND_PERSON;

            item.byIsHero = 0;
            item.nSkinID = 1001;

            item.fMoveSpeed = GetMoveSpeed();
            
            return true;
        }


    }

}
