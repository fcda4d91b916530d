/*
 * Keeps the active buffs of one entity and links them to effects and game events. Create stores
 * the master and subscribes to its add-buff and remove-buff messages. OnAddBuff, also reached
 * through ImportBuildContext, builds a CBuff from the server message and passes it to AddBuff,
 * which starts the buff, lists it, plays its first nonzero flash effect and fires an add event.
 * OnRemoveBuff finds a buff by GUID, and RemoveBuff fires a remove event, stops the flash, stops
 * and releases the buff and drops it from the list. Release and Restore remove every buff this way
 * and unsubscribe from the master.
 */
using GLib.Common;

using System.Collections.Generic;

namespace GLib.Client
{
    // CBuffPart类
    public class CBuffPart : IMessageExecuteSink, IBuffPart
    {
        #region Variable Section
        /// <summary>
        /// Set by Create; AddBuff refuses to add and RemoveBuff reads the UID from it, so both need
        /// it set.
        /// </summary>
        private IEntity m_pMaster;						// 拥有者实体
        /// <summary>
        /// May hold several buffs with the same BuffId; lookups return the first match in insertion
        /// order.
        /// </summary>
        private List<CBuff> m_listBuff;					// Buff列表
        #endregion

        #region Function Section

        // 构造函数
        public CBuffPart()
        {
            m_pMaster = null;
            m_listBuff = new List<CBuff>();
        }

        // 析构函数
        ~CBuffPart() { }

        // 释放资源
        public void Release()
        {
            // 释放Buff列表
            for (int i = m_listBuff.Count - 1; i >= 0; i--)
            {
                RemoveBuff(m_listBuff[i]);
            }
            m_listBuff.Clear();

            if (m_pMaster != null)
            {
                // Undoes both subscriptions made in Create, before the master is cleared.
                m_pMaster.UnSubscibe((uint)ENTITY_PART_MSG_ID.ENTITY_MSG_ADDBUFF, this);
                m_pMaster.UnSubscibe((uint)ENTITY_PART_MSG_ID.ENTITY_MSG_REMOVEBUFF, this);
                m_pMaster = null;
            }
        }

        /// <summary>
        /// Same teardown as Release: removes every buff, unsubscribes and clears the master.
        /// </summary>
        public void Restore()
        {
            // 释放Buff列表
            for (int i = m_listBuff.Count - 1; i >= 0; i--)
            {
                RemoveBuff(m_listBuff[i]);
            }
            m_listBuff.Clear();

            if (m_pMaster != null)
            {
                m_pMaster.UnSubscibe((uint)ENTITY_PART_MSG_ID.ENTITY_MSG_ADDBUFF, this);
                m_pMaster.UnSubscibe((uint)ENTITY_PART_MSG_ID.ENTITY_MSG_REMOVEBUFF, this);
                m_pMaster = null;
            }
        }

        // 创建回调
        public bool Create(IEntity pMaster, object pszData)
        {
            if (pMaster == null)
            {
                // With no master, the part stays unattached and nothing is subscribed.
                TRACE.ErrorLn("CBuffPart::Create pMaster == null", null);
                return false;
            }
            // 保留主人
            m_pMaster = pMaster;

            // 处理消息
            m_pMaster.Subscibe((uint)ENTITY_PART_MSG_ID.ENTITY_MSG_ADDBUFF, this, "CBuffPart::Create");
            m_pMaster.Subscibe((uint)ENTITY_PART_MSG_ID.ENTITY_MSG_REMOVEBUFF, this, "CBuffPart::Create");

            return true;
        }

        // 取得部件ID
        public uint GetPartID() { return (uint)ENTITY_PART_ID.EP_BUFF; }

        // 本部无消息表
        public int OnMessage(uint dwMsgID, CPacketRecv pszMsg)
        {
            return 0;
        }

        public IEntity GetMaster()
        {
            return m_pMaster;
        }

        public bool Active(object pszContext)
        {
            return true;
        }

        public bool Freeze(object pszContext)
        {
            return true;
        }

        public bool ImportBuildContext(Google.Protobuf.IMessage pszContext, int nLen)
        {
            // A direct cast throws if the message is of another type; a null context is skipped
            // and the method still returns true.
            Game.Entity.Entity_AddBuff_SC context = (Game.Entity.Entity_AddBuff_SC)pszContext;
            if (context != null)
            {
                OnAddBuff(context);
            }
            return true;
        }

        // 根据BuffID查找Buff
        public IBuff GetBuff(uint dwBuffIndex)
        {
            // Linear search on the scheme index; the first match wins.
            foreach (CBuff pBuff in m_listBuff)
            {
                if (pBuff.GetIndex() == dwBuffIndex)
                {
                    return pBuff;
                }
            }
            return null;
        }

        public IBuff GetBuffByID(uint dwBuffID)
        {
            foreach (CBuff pBuff in m_listBuff)
            {
                if (pBuff.GetBuffID() == dwBuffID)
                {
                    return pBuff;
                }
            }
            return null;
        }

        public IBuff GetBuffByGUID(string _guid)
        {
            foreach (CBuff pBuff in m_listBuff)
            {
                // Exact string match; buffs whose GUID was never set hold "".
                if (pBuff.GetGUID().Equals(_guid))
                {
                    return pBuff;
                }
            }
            return null;
        }

        // 查找是否存在某种类型的Buff
        public bool IsExist(uint dwBuffID)
        {
            foreach (CBuff pBuff in m_listBuff)
            {
                if (pBuff.GetBuffID() == dwBuffID)
                {
                    return true;
                }
            }
            return false;
        }

        // 取得全部Buff索引
        public bool GetAllBuff(uint[] pBuffIndex, ref int nCount)
        {
            // nCount is the array capacity on entry and the number written on exit; a null array
            // or zero capacity returns false at once.
            if (pBuffIndex == null || nCount == 0)
                return false;

            int nMaxRead = nCount;
            nCount = 0;
            for (int i = 0; i < m_listBuff.Count; i++)
            {
                // Example: capacity 2 with 3 buffs writes 2 indexes, leaves nCount at 2 and
                // returns false to signal the overflow.
                if (nCount >= nMaxRead)
                {
                    return false;
                }
                pBuffIndex[nCount] = m_listBuff[i].GetIndex();
                nCount++;
            }
            return true;
        }

        // 添加一个Buff
        // 视觉专用，当有Buff添加时，触发事件让视觉模块的表现发生变化
        public bool AddBuff(CBuff pBuff)
        {
            if (pBuff == null || m_pMaster == null)
            {
                return false;
            }
            // Started before it is listed, so its effects and timer are running when the add event
            // fires.
            pBuff.Start();
            m_listBuff.Add(pBuff);
            // 串联视觉，取得闪光效果
            IEffectViewManager pViewManagerEffect = GHelp.GetEffectViewManager();
            if (pViewManagerEffect != null)
            {
                // 取得效果
                System.Collections.Generic.List<uint> listFlashID = pBuff.GetFlashIDList();
                // 播放效果
                for (int i = 0; i < listFlashID.Count; i++)
                {
                    // Only the first nonzero flash ID is played; RemoveBuff stops the same first
                    // nonzero entry, so the two calls pair.
                    if (listFlashID[i] != 0)
                    {
                        uint dwEntityViewID = m_pMaster.GetEntityViewID();
                        // The entity's view ID is passed as source, target and host, and the buff
                        // ID is passed too, as it is on StopEffect.
                        pViewManagerEffect.EffectView.PlayEffect(dwEntityViewID, listFlashID[i], dwEntityViewID, dwEntityViewID, pBuff.GetBuffID());
                        break;
                    }
                }
            }
            // 抛出游戏的事件
            SEventCreatureAddBuff_C stEventCreatureAddBuff = new SEventCreatureAddBuff_C();
            stEventCreatureAddBuff.dwIndex = pBuff.GetIndex();
            GHelp.FireExecute((ushort)GAME_EVENT_ID.CLIENT_EVENT_CREATURE_ADDBUFF, 0, 0, stEventCreatureAddBuff);
            return true;
        }

        // 删除一个Buff
        public bool RemoveBuff(CBuff pBuff)
        {
            // 只要能删除的，视觉都应该处理
            if (m_listBuff.Contains(pBuff))
            {
                // 抛出游戏的事件
                SEventCreatureRemoveBuff_C stEventCreatureRemoveBuff;
                stEventCreatureRemoveBuff.dwIndex = pBuff.GetIndex();
                byte bReserve = 0;
                long _UID = m_pMaster.GetUID();
                // The event's source ID is the serial-number part of the master's UID.
                uint _playerID = UID_DATA.ANALYZEUID_SERIALNO(_UID);
                GHelp.FireExecute((ushort)GAME_EVENT_ID.CLIENT_EVENT_CREATURE_REMOVEBUFF, bReserve, _playerID, stEventCreatureRemoveBuff);

                // 取得效果
                System.Collections.Generic.List<uint> listFlashID = pBuff.GetFlashIDList();
                IEffectViewManager pViewManagerEffect = GHelp.GetEffectViewManager();
                if (pViewManagerEffect != null)
                {
                    // 停止效果
                    for (int i = 0; i < listFlashID.Count; i++)
                    {
                        if (listFlashID[i] != 0)
                        {
                            pViewManagerEffect.EffectView.StopEffect(m_pMaster.GetEntityViewID(), (int)listFlashID[i], pBuff.GetBuffID());
                            break;
                        }
                    }
                }

                // 视觉停止
                pBuff.Stop();
                // 资源释放
                pBuff.Release();
                // 从内存移除
                m_listBuff.Remove(pBuff);
                return true;
            }
            else
            {
                TRACE.ErrorLn("BuffPart::RemoveBuff 找不到buff，移除失败", null);
                return false;
            }
        }

        // 执行消息
        public void OnExecute(uint dwMsgID, SGameMsgHead pGameMsgHead, CPacketRecv pszMsg)
        {
            // Both subscribed message IDs are received here but no case does anything.
            switch (dwMsgID)
            {
                case (uint)ENTITY_PART_MSG_ID.ENTITY_MSG_ADDBUFF: break;
                case (uint)ENTITY_PART_MSG_ID.ENTITY_MSG_REMOVEBUFF: break;
                default: break;
            }
        }

        // 增加Buff
        public void OnAddBuff(Game.Entity.Entity_AddBuff_SC pszMsg)
        {
            // 创建Buff流程
            CBuff pBuff = new CBuff();
            // The GUID is set before Create so a later cancel message can find this buff by GUID.
            pBuff.SetBuffGUID(pszMsg.Buffguid);
            if (!pBuff.Create(this, (uint)pszMsg.BuffId, pszMsg.EffectIds))
            {
                //Buff::Create (%d) 失败
                // 释放
                pBuff.Release();
                pBuff = null;
                return;
            }
            AddBuff(pBuff);
        }

        // 删除Buff
        public void OnRemoveBuff(Game.Entity.Entity_CancelBuff_SC pszMsg)
        {
            // 监测必须是自己拥有Buff才进行销毁处理
            CBuff pBuff = (CBuff)GetBuffByGUID(pszMsg.Buffguid);
            if (pBuff == null)
            {
                return;
            }
            // Buff移除
            RemoveBuff(pBuff);
        }

        // onCommand统一响应函数
        public bool onCommand(uint cmdid, int nParam, string strParam, object ptrParam)
        {
            return false;
        }

        // 死亡
        public void OnDie(Game.Entity.Entity_Die_SC pszMsg)
        {
        }
        #endregion
    }
}
