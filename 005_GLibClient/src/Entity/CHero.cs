/*
 * The locally controlled player entity, built on CPerson. Init allocates the hero's own numeric
 * property array and subscribes to key-press votes keyed by the serial part of its uid. Release
 * unsubscribes, frees equipment parts, destroys the view while it is in the scene and closes the
 * message slot. BatchUpdateProp decodes a length-prefixed Entity_CreateHero message, and Create
 * then builds the view, registers the hero and marks it as the client's hero. RemoveFromScene
 * drops only the view, which lets the entity world keep the hero across a Close.
 */
using System;
using UnityEngine;
using GLib.Common;
using Game.Entity;

namespace GLib.Client.Entity
{
    public class CHero : CPerson,IEventExecuteSink, IEventSink, IEventVoteSink
    {
        /// <summary>
        /// This class's own property storage; the numeric and string property overrides below read
        /// and write it.
        /// </summary>
        private int[] m_nNumProp;
        private Int32 m_nServerTimeDiff;
        /// <summary>
        /// True between Create and whichever of Release or RemoveFromScene runs first; it gates the
        /// view destroy, so the destroy command is sent at most once.
        /// </summary>
        private bool m_bInSceneFlag;
        public CHero()
        {
            this.m_nServerTimeDiff = 0;
            this.m_bInSceneFlag = false;
            this.m_bIsHero = true;
        }

        public override void Init()
        {
            base.Init();
            m_nNumProp = new int[(int)PROPDATA_CONST.PROPDATA_MAX];
            for (int i = 0; i < (int)PROPDATA_CONST.PROPDATA_MAX; i++)
            {
                m_nNumProp[i] = 0;
            }

            // The subscription key is the serial part of GetUID() at this moment, and Release
            // recomputes it the same way, so the uid must not change between the two calls for the
            // unsubscribe to match.
            GlobalGame.Instance.EventEngine.Subscibe((IEventVoteSink)this, (ushort)EventID.ES_KEYPRESS, GetEventSourceType(), UID_DATA.ANALYZEUID_SERIALNO(GetUID()), "");        
        }

        public override void Release()
        {
            GlobalGame.Instance.EventEngine.UnSubscibe((IEventVoteSink)this, (ushort)EventID.ES_KEYPRESS, GetEventSourceType(), UID_DATA.ANALYZEUID_SERIALNO(GetUID()));

            // Each part slot is set to null after it is released, so a second Release skips those
            // slots.
            for (int i = 0; i < (int)Part.EQUIP_PART_MAXVALUE; i++)
            {
                if (m_pEntityPart[i] != null)
                {
                    m_pEntityPart[i].Release();
                    m_pEntityPart[i] = null;
                }
            }

            // Resetting the view ID and the flag here means that RemoveFromScene followed by
            // Release sends only one destroy command.
            if (m_nEntityViewID != 0 && m_bInSceneFlag)
            {               
                EntryView_Destroy viewCrDestroy = GHelp.GetObjectItem<EntryView_Destroy>();
                viewCrDestroy.ENTITY_ID = this.GetEntityViewID();
                viewCrDestroy.ENTITY_UID = this.m_uid;
                GHelp.sendControllerCommand((int)ModelControllerCommand.ENTITY_DESTROY, 0, "", viewCrDestroy);
                m_nEntityViewID = 0;
                m_bInSceneFlag = false;
            }
            m_MessageSlot.Close();
        }

        public override bool Create(long uid)
        {
            m_uid = uid;
            m_EntityClass.SetClass((UInt32)EMReplicaTypeID.REPLICA_HERO);
            TRACE.TraceLn("Hero::Create pos=" + m_Position, null);

            #region get model info
            // The view is built before registration, and the in-scene flag is set only once the
            // view exists.
            if (!CreateView())
                return false;
            #endregion
            #region 入场
            m_bInSceneFlag = true;
            #endregion

            #region 创建逻辑实体
            // SetHero runs only after a successful Add.
            if (!((CEntityClient)GHelp.GetEntityClient()).Add(this))
            {
                return false;
            }
            ((CEntityClient)GHelp.GetEntityClient()).SetHero(this);

            #endregion          
            return true;
        }

        /// <summary>
        /// 函数名称：SetNumProp
        /// 函数功能：设置数值类属性
        /// 参数描述：	dwPropID属性ID	
        /// 参数								nValue设置的数值														
        /// 创建日期：2014.11.19
        /// </summary>
        /// 
        public override bool SetNumProp(UInt32 dwPropID, Int32 nValue)
        {
            if (dwPropID < 0 || dwPropID >= (UInt32)PROPDATA_CONST.PROPDATA_MAX)
            {
                return false;
            }
            m_nNumProp[dwPropID] = nValue;

            return true;
        }
        /// <summary>
        /// 函数名称：GetNumProp
        /// 函数功能：获取指定数值类属性
        /// 参数描述：	dwPropID属性ID														
        /// 创建日期：2014.11.19
        /// </summary>
        public override int GetNumProp(UInt32 dwPropID)
        {
            if (dwPropID < 0 || dwPropID >= (UInt32)PROPDATA_CONST.PROPDATA_MAX)
            {
                return 0;
            }
            return m_nNumProp[dwPropID];
        }

        /// <summary>
        /// 函数名称：SetStrProp
        /// 函数功能：设置数值类属性
        /// 参数描述：	dwPropID属性ID	
        /// 参数								pszValue设置的字符串														
        /// 创建日期：2014.12.25
        /// </summary>
        /// 
        public override bool SetStrProp(UInt32 dwPropID, string pszValue)
        {
            int _value = 0;
            // _value starts at 0, and that value is stored if the conversion leaves it unassigned.
            GHelp.ConvertEntityPropInt((game.common.eEntityProp)dwPropID, pszValue, ref _value);
            m_nNumProp[dwPropID] = _value;
            return true;
        }
        /// <summary>
        /// 函数名称：BatchUpdateProp
        /// 函数功能：批量设置属性
        /// 参数描述：	pszProp属性包	
        /// 
        /// 创建日期：2014.11.20
        /// </summary>
        public override bool BatchUpdateProp(CPacketRecv pszProp, Int32 nLen)
        {
            if (pszProp != null)
            {
                // The packet holds an int length followed by that many bytes of Entity_CreateHero.
                // The popped length replaces the nLen argument, and a null packet returns true
                // without changing anything.
                pszProp.Pop(out nLen);
                byte[] tempByte=null;
                pszProp.ReadByteBuffer(out tempByte, nLen);
                var info = Game.Entity.Entity_CreateHero.Parser.ParseFrom(tempByte);
                m_uid = Api.GuidCInt(info.Heroid);
                m_guid = info.Heroid;
                m_Position = new Vector3(info.Position.X, info.Position.Y, info.Position.Z);
                m_entitiyType = EMEntityType.typeHero;
                foreach (var item in info.Props)
                {
                    SetStrProp((uint)item.PropType, item.PropValue);
                }
            }
   

            return true;
        }

        /// <summary>
        /// 消息回调
        /// </summary>
        public override bool OnMessage(UInt32 dwMsgID, SGameMsgHead pGameMsgHead, CPacketRecv pszMsg)
        {
            // Messages are forwarded to the message slot, which Release closes.
            return m_MessageSlot.Fire(dwMsgID, pGameMsgHead, pszMsg);
        }

        /// <summary>
        /// 内部消息投票
        /// </summary>
        public bool OnVote(ushort wEventID, byte bSrcType, UInt32 dwSrcID, object pContext)
        {
            return true;
        }

        /// <summary>
        /// 内部消息通知
        /// </summary>
        public void OnExecute(ushort wEventID, byte bSrcType, UInt32 dwSrcID, object pContext)
        {
        }

        //一些额外的销毁操作
        public void RemoveFromScene()
        {
            // Same teardown as in Release, but parts, event subscription and message slot stay
            // intact, so the hero can remain registered.
            if (m_nEntityViewID != 0 && m_bInSceneFlag)
            {
                EntryView_Destroy viewCrDestroy = GHelp.GetObjectItem<EntryView_Destroy>();
                viewCrDestroy.ENTITY_ID = this.GetEntityViewID();
                viewCrDestroy.ENTITY_UID = this.m_uid;
                GHelp.sendControllerCommand((int)ModelControllerCommand.ENTITY_DESTROY, 0, "", viewCrDestroy);
                m_nEntityViewID = 0;
                m_bInSceneFlag = false;
            }
        }

        public void OnEnterFlyEvent()
        {

        }

        public void OnExitFlyEvent()
        {

        }

        //-------------------------------------------------------------------------------
        // 获取实体基本信息
        //-------------------------------------------------------------------------------
        public override bool GetBasicViewInfo(ref EntityViewItem item)
        {
            // The base fills the common fields first; the lines below overwrite type, hero flag,
            // name, skin and speed with hero-specific values and request immediate creation.
            base.GetBasicViewInfo(ref item);
            item.EntityType = 14;
            item.byIsHero = 1;//1 表示是人自己

            item.szName = GlobalGame.Instance.GameSDK.GetUserInfo().username;

            int nHeroSkinID = 1;

            m_nSkinID = item.nSkinID = nHeroSkinID;
            item.bCreateImmediate = true;
            item.fMoveSpeed = GetMoveSpeed();
            return true;
        }
    }
}
