/*
 * Client-side box entity: server data fills it, it builds an optional model view, and it registers
 * itself with the entity client. BatchUpdateProp copies identity, position, type and config IDs
 * from an EntityInfo message, and routes every property through SetStrProp into the numeric
 * property array. Create then builds the view through CreateView and GetBasicViewInfo, sets model
 * flags and the open animation, and adds the box to the entity client. Release reverses this: it
 * removes the box from the client, sends the view teardown commands and resets fields. Restore
 * calls Release and then hands the object back to the entity client for recycling.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using GLib.Common;

namespace GLib.Client.Entity
{
    public class CBox : IBox, IEntity
    {
        private long m_uid;
        private string m_guid;
        private string m_szName;
        private string m_nameColor;
        /// <summary>
        /// Numeric properties indexed directly by property ID; sized to PROPDATA_MAX in the
        /// constructor, so SetNumProp and GetNumProp reject any ID at or above that bound.
        /// </summary>
        private int[] m_nNumProp;
        /// <summary>
        /// Two fixed slots, zeroed by Init and Release; GetGoodsIDList hands out this same array,
        /// not a copy.
        /// </summary>
        private UInt16[] m_GoodsIDList;
        private CEntityClass m_EntityClass;
        /// <summary>
        /// Zero means no view exists: CreateView sets it from the created view, and Release only
        /// sends view teardown commands while it is non-zero.
        /// </summary>
        private UInt32 m_nEntityViewID;
        private List<uint> m_setMaster;
        private bool m_bCanOpen;
        /// <summary>
        /// Tick count of the last AutoVisit call, truncated to 32 bits.
        /// </summary>
        private UInt32 m_dwLastOpenTick;
        private UInt32 m_dwCanPickTick = 0;
        private int m_nSkinID;
        private Vector3 m_Position;
        private Vector3 m_vBornPos;
        private int m_entityFactoryConfigID = 0;
        private int m_nBaseLevel = 0;
        private int m_configID = 0;
        /// <summary>
        /// Create tests for exactly 1, while IsShareType treats any non-zero value as shared.
        /// </summary>
        private byte m_bShareType;//是否共享的
        private EMEntityType m_entitiyType;
        /// <summary>
        /// When true and a hero exists, Release sends a lighting effect from this box's view to the
        /// hero before destroying the view.
        /// </summary>
        private bool m_bDestroyPlayPickLighting = false;
        /// <summary>
        ///  构造函数
        /// </summary>
        public CBox()
        {
            this.m_uid = 0;
            this.m_guid = "";
            this.m_szName = "";
            this.m_nEntityViewID = 0;
            this.m_bCanOpen = false;
            this.m_dwLastOpenTick = 0;
            m_bShareType = 0;

            this.m_setMaster = new List<uint>();
            this.m_nNumProp = new int[(int)PROPDATA_CONST.PROPDATA_MAX];
            this.m_GoodsIDList = new UInt16[2];
            this.m_EntityClass = new CEntityClass(); 
        }

        /// <summary>
        /// Zeros the arrays in place rather than reallocating them, so it relies on the constructor
        /// having created them.
        /// </summary>
        public void Init()
        {
            for (int i = 0; i < m_nNumProp.Length; i++)
            {
                m_nNumProp[i] = 0;
            }

            for (int i = 0; i < m_GoodsIDList.Length; i++)
            {
                m_GoodsIDList[i] = 0;
            }
        }

        /// <summary>
        /// 函数名称：Release
        /// 函数功能：退出
        /// 参数描述：														
        /// 创建日期：2014.11.20
        /// </summary>
        public void Release()
        {
            ((CEntityClient)GHelp.GetEntityClient()).Remove(this);

            // The entity client removal above runs while uid, name and config ID still hold their
            // values; the resets further down clear them. A box whose view was never created skips
            // this whole block.
            if (m_nEntityViewID != 0)
            {
                // The lighting context runs from this box's view (src) to the hero's view
                // (target), centred on the stored position.
                if (m_bDestroyPlayPickLighting && GHelp.GetHero() != null)
                {
                    int lightID = 1;
                    LightingEffectContext lightContext = GHelp.GetObjectItem<LightingEffectContext>();
                    lightContext.id = (uint)lightID;
                    lightContext.ptCenter = m_Position;
                    lightContext.src = this.m_nEntityViewID;
                    lightContext.target = GHelp.GetHero().GetEntityViewID();
                    GHelp.sendControllerCommand((int)ModelControllerCommand.ADDLIGHTING, lightID, "", lightContext);
                }

                int fxID = 1;
                if (fxID > 0)
                {
                    // first remove fx
                    var pEntityFactory = GHelp.GetEntityFactory();
                    if (pEntityFactory != null)
                    {
                        GHelp.sendEntityCommand(this.GetEntityViewID(), (int)eModelCommand.FX_REMOVEFX, fxID, "");
                    }
                }
                // The destroy command goes out after the FX removal and carries both the view ID
                // and the uid.
                EntryView_Destroy eventDestroy = GHelp.GetObjectItem<EntryView_Destroy>();
                eventDestroy.ENTITY_ID = this.GetEntityViewID();
                eventDestroy.ENTITY_UID = this.m_uid;
                GHelp.sendControllerCommand((int)ModelControllerCommand.ENTITY_DESTROY, 0, "", eventDestroy);
            }

            // Returns the fields to the constructor's state for reuse. m_configID, m_entitiyType,
            // m_entityFactoryConfigID, m_nSkinID and m_nameColor are not reset here, and they keep
            // their old values until BatchUpdateProp or GetBasicViewInfo overwrites them.
            m_setMaster.Clear();
            m_bCanOpen = false;
            m_uid = 0;
            m_guid = "";
            m_szName = null;
            for (int i = 0; i < m_nNumProp.Length; i++)
            {
                m_nNumProp[i] = 0;
            }
            for (int i = 0; i < m_GoodsIDList.Length; i++)
            {
                m_GoodsIDList[i] = 0;
            }
            m_nEntityViewID = 0;
            m_dwLastOpenTick = 0;
            m_dwCanPickTick = 0;
            m_Position = Vector3.zero;
            m_vBornPos = Vector3.zero;
            m_bShareType = 0;
            m_nBaseLevel = 0;
            m_bDestroyPlayPickLighting = false;
        }

        public void Restore()
        {
            // Release must come first so that the view is torn down and the state cleared before
            // RecycleEntity can hand this object out again.
            this.Release();
            GlobalGame.Instance.EntityClient.RecycleEntity(this);
        }

        /// <summary>
        /// 创建
        /// </summary>
        /// <returns></returns>
        public bool Create()
        {
            // The class is set before anything else, so the entity client sees the box class when
            // Add runs below.
            m_EntityClass.SetClass((UInt32)EMReplicaTypeID.REPLICA_BOX);
            var pEntityFactory = GHelp.GetEntityFactory();

            // A view is built unless the box is share type 1 and cannot be opened. For example,
            // m_bShareType = 1 and m_bCanOpen = false skips the view, so m_nEntityViewID stays 0
            // and Release later skips the view teardown. m_bShareType = 0 always builds the view.
            if (m_bCanOpen || m_bShareType != 1)
            {
                bool bApplyPDLight = false;         
                #region get creature model info
                // A CreateView failure returns before registration, so on this branch a box is
                // only added to the entity client if its view exists.
                if (!CreateView())
                    return false;
                #endregion
                #region 创建 model 物件
                if (pEntityFactory != null)
                {
                    // The flags are changed only after CreateView has set m_nEntityViewID, because
                    // they are keyed by that view ID.
                    pEntityFactory.removeFlag(m_nEntityViewID, (uint)ModelFlags.ModelFlagInvisible);//取消不可见
                    pEntityFactory.addFlag(m_nEntityViewID, (uint)ModelFlags.ModelFlagNotPause);			// 此次播放无法暂停
                }
                #endregion
                #region 创建完成后， 执行一下几个命令
                //进入场景后就执行open动作
                //播放动作
                int animaId = 1;    //0 为创建动作， 如果设置为0 则会循环播放， 1 为打开动作
                if (animaId > 0 && m_bCanOpen)
                {
                    // The skill context uses the box's own view as both source and target.
                    var skillEffect = GHelp.GetObjectItem<SkillEffectContext>();
                    skillEffect.id = (uint)animaId;
                    skillEffect.target = skillEffect.src = GetEntityViewID();
                    GHelp.sendEntityCommand(this.GetEntityViewID(), (int)eModelCommand.ACTION_DEFENSE, animaId, "", skillEffect);
                }
                #endregion

                #region 显示花边灯光
                if (pEntityFactory != null)
                {
                    pEntityFactory.addFlag(m_nEntityViewID, (uint)ModelFlags.ModelFlagNotPause);			// 此次播放无法暂停
                    if (bApplyPDLight)
                    {
                        pEntityFactory.addFlag(m_nEntityViewID, (uint)ModelFlags.ModelFlagHighLight);
                    }
                }
                #endregion
            }

            #region 创建逻辑实体
            // Registration runs for every box, whether or not a view was built; if Add fails, any
            // view created above is left in place.
            if (!((CEntityClient)GHelp.GetEntityClient()).Add(this))
            {
                TRACE.ErrorLn("Box::GetEntityClient.add failed", null);
                    return false;
            }
            #endregion

            return true;
        }
        public int GetGooodsBaseLevel()
        {
            return m_nBaseLevel;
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
            // The position is read from the view through the entity factory, not from m_Position,
            // and falls back to Vector3.zero when no factory exists.
            var pEntityFactory = GHelp.GetEntityFactory();
            if (pEntityFactory == null)
                return Vector3.zero;
            Vector3 pos = pEntityFactory.GetPosition(m_nEntityViewID);
            return pos;
        }

        public void SetPosition(Vector3 vPos)
        {

        }

        public EntityJumpDef GetJumpState()
        {
            var pEntityFactory = GHelp.GetEntityFactory();
            if (pEntityFactory == null)
                return EntityJumpDef.None;
            EntityJumpDef state = pEntityFactory.GetJumpState(m_nEntityViewID);
            return state;
        }

        public bool SetJumpState(EntityJumpDef state)
        {
            var pEntityFactory = GHelp.GetEntityFactory();
            if (pEntityFactory == null)
                return false;
            pEntityFactory.SetJumpState(m_nEntityViewID, state);
            return true;
        }

        public Vector3 GetForward()
        {
            var pEntityFactory = GHelp.GetEntityFactory();
            if (pEntityFactory == null)
                return Vector3.zero;
            Vector3 pos = pEntityFactory.GetForward(m_nEntityViewID);
            return pos;
        }

        public void SetForward(Vector3 vForward)
        {

        }

        public float GetMoveSpeed()
        {
            // The stored property is scaled by 10000: a stored value of 35000 gives a speed of
            // 3.5.
            return GetNumProp((uint)game.common.eEntityProp.EEntityMoveSpeed) / 10000.0f;
        }
        /// <summary>
        /// 函数名称：SetNumProp
        /// 函数功能：设置数值类属性
        /// 参数描述：	dwPropID属性ID	
        /// 参数								nValue设置的数值														
        /// 创建日期：2014.11.19
        /// </summary>
        /// 
        public bool SetNumProp(UInt32 dwPropID, Int32 nValue)
        {
            // The ID is unsigned, so only the upper bound can reject it; for example, PROPDATA_MAX
            // itself is refused and the array is left unchanged.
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
        public int GetNumProp(UInt32 dwPropID)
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
        public bool SetStrProp(UInt32 dwPropID, string pszValue)
        {
            if (dwPropID >= (UInt32)PROPDATA_CONST.PROPDATA_MAX)
            {
                return false;
            }
            // _value starts at 0, and that 0 is what gets stored if the conversion leaves it
            // unassigned.
            int _value = 0;
            GHelp.ConvertEntityPropInt((game.common.eEntityProp)dwPropID, pszValue, ref _value);
            m_nNumProp[dwPropID] = _value;
            return false;
        }

        /// <summary>
        /// 函数名称：BatchUpdateProp
        /// 函数功能：批量设置属性
        /// 参数描述：	pszProp属性包	
        /// 
        /// 创建日期：2014.11.20
        /// </summary>
        public bool BatchUpdateProp(Google.Protobuf.IMessage pszProp, int nLen)
        {
            // The message must be an EntityInfo: the `as` cast yields null for any other type, and
            // the first field access would then throw. nLen does not affect the result.
            int nLenTmp = nLen;
            var msg = pszProp as Game.Entity.Entity_CreateEntity.Types.EntityInfo;
            // The numeric uid is derived from the GUID string through Api.GuidCInt, and both forms
            // are kept. m_Position saved here is what CreateView later sends in the position sync.
            m_uid = Api.GuidCInt(msg.Guid);
            m_guid = msg.Guid;
            m_Position = new Vector3(msg.Position.X, msg.Position.Y, msg.Position.Z);
            m_szName = msg.Name;
            m_entitiyType = (EMEntityType)msg.EntityType;
            m_configID = msg.ConfigId;
            m_entityFactoryConfigID = msg.EntityFactoryConfigID;
            // Properties are applied in message order, so when an ID repeats, the later value
            // overwrites the earlier one.
            foreach (var item in msg.Props)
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
        /// 函数名称：GetName
        /// 函数功能：获取宝箱名字
        /// 创建日期：2014.11.20
        /// </summary>
        /// <returns></returns>
        public string GetName()
        {
            return m_szName;
        }


        /// <summary>
        /// 函数名称：CanAutoVisit
        /// 函数功能：判断宝箱是否可以自动领取
        /// 创建日期：2014.11.20
        /// </summary>
        public bool CanAutoVisit()
        {            
            return true;
        }

        /// <summary>
        /// 函数名称：AutoVisit
        /// 函数功能：业务调用该接口
        /// 创建日期：2014.11.20
        /// </summary>
        /// <returns></returns>
        public void AutoVisit()
        {
            // Records the moment of the visit; the tick count is cast to uint.
            m_dwLastOpenTick = (uint)Api.GetTickCount();
        }
        /// <summary>
        /// 函数名称：IsShareType
        /// 函数功能：判断宝箱是否是全体可拾取的物品。
        /// 创建日期：2014.11.21
        /// </summary>
        /// <returns></returns>
        public bool IsShareType()
        {
            // Any non-zero share type counts as shared.
            return m_bShareType > 0;
        }

        /// <summary>
        /// 函数名称：CanOpen
        /// 函数功能：获取宝箱状态
        /// 创建日期：2014.11.20
        /// </summary>
        public bool CanOpen()
        {
            return m_bCanOpen;
        }

        /// <summary>
        /// 函数名称：GetEntityViewID
        /// 函数功能：获取宝箱模型ID
        /// 创建日期：2014.11.20
        /// </summary>
        public UInt32 GetEntityViewID()
        {
            return this.m_nEntityViewID;
        }

        public byte GetEventSourceType()
        {
            return (byte)EventSourceType.ES_GAMEOBJECT;
        }

        private void SyncBoxPopedom(CPacketRecv pszValue)
        {

        }

        public void SyncGoodsList(CPacketRecv pszValue)
        {

        }

        public UInt16[] GetGoodsIDList()
        {
            // Callers receive the live array, so writes through it change this box's goods list.
            return m_GoodsIDList;
        }

        public bool IsNumPropChanged(UInt32 dwPropID)
        {
            return false;
        }

        public bool ClsNumPropChanged()
        {
            return false;
        }
        public bool CreateView()
        {
            // The view item comes from a pool and is returned with RecycleObjectItemEx once the
            // view exists.
            EntityViewItem viewitem = GHelp.GetObjectItemEx<EntityViewItem>();
            if (!GetBasicViewInfo(ref viewitem))
            {
                TRACE.ErrorLn("Box::CreateView getBasicViewInfo failed!", null);
                return false;
            }

            // The controller command creates the view, and the new ID is then read back from
            // viewitem.EntityViewID. GetBasicViewInfo set that field to 0 beforehand, so a value
            // of 0 after the command signals failure.
            GHelp.sendControllerCommand((int)ModelControllerCommand.ENTITY_CREATE, 0, "", viewitem);

            this.m_nEntityViewID = viewitem.EntityViewID;
            if (m_nEntityViewID == 0)
            {
                TRACE.ErrorLn("Box::CreateView invalid viewID=" + this.m_uid, null);
                return false;
            }

            // Once the view exists, its position is synced to m_Position with grounding off, and
            // its body part is set to the skin chosen in GetBasicViewInfo.
            var Synrigidbody = GHelp.GetObjectItem<cmd_creature_rigidbody_sync>();
            Synrigidbody.bNotGround = false;
            Synrigidbody.nEntityID = GetEntityViewID();
            Synrigidbody.fPosition_x = m_Position.x;
            Synrigidbody.fPosition_y = m_Position.y;
            Synrigidbody.fPosition_z = m_Position.z;

            GHelp.sendEntityCommand(GetEntityViewID(), (int)eModelCommand.TRANS_SYNCPOS, 0, "", Synrigidbody);

            GHelp.ChangeEntitiyPart(GetEntityViewID(), EntityParts.EntityPart_Body, viewitem.nSkinID, "", null);

            GHelp.RecycleObjectItemEx(viewitem);
            return true;
        }

        public int GetEntityFactoryConfigID()
        {
            return m_entityFactoryConfigID;
        }

        public bool GetBasicViewInfo(ref EntityViewItem item)
        {
            // The model is looked up by entity type and config ID; its ID becomes both the view's
            // skin and m_nSkinID, which GetModelID returns.
            game.schemes.Model.Types.Item model = GHelp.GetModelItem(m_entitiyType, m_configID);
            item.EntityType = (byte)m_entitiyType;
            item.EntityViewID = 0;
            item.UID = this.m_uid;
            item.byIsHero = 0;

            // The cached name is cleared as well as the view name, so after CreateView GetName
            // returns an empty string for this box.
            m_szName = "";
            item.szName = m_szName;

            m_nSkinID = item.nSkinID = model.Id;
            item.ConfigID = m_configID;
            item.nameColor = m_nameColor;
            // The angle and the move speed come from the numeric properties that BatchUpdateProp
            // filled, so that call has to come before CreateView.
            item.Angle = GetNumProp((UInt32)game.common.eEntityProp.EEntityAngle);
            item.fMoveSpeed = GetMoveSpeed();
            item.EntityFactoryConifgID = m_entityFactoryConfigID;

            return true;
        }

        public Google.Protobuf.IMessage GetConfigInfo()
        {
            // Looks up the config entry by the same type and config ID pair that GetBasicViewInfo
            // uses.
            return GHelp.GetConfigItem(m_entitiyType,m_configID);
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

        /// <summary>
        /// 播放掉落动画
        /// </summary>
        public void PlayDropAnimation()
        {
            // Sends a named animation, "open", through a pooled PlayAnimationContext to this box's
            // view.
            var context = GHelp.GetObjectItem<PlayAnimationContext>();
            context.name = "open";

            GHelp.sendEntityCommand(GetEntityViewID(), (int)eModelCommand.ACTION_SKILL, 0, "", context);
        }
        /// <summary>
        /// 拾取延迟时间
        /// </summary>
        private int GetBoxGoodsBaseLevel()
        {
            return 0;
        }
    }
}
