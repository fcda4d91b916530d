
/*
 * Holds one client-side buff built from a buff scheme row and a list of effect IDs. Create copies
 * the row's index, ID, level, icon, name and description, and for each effect ID it can resolve it
 * records that effect's special-effect ID as a flash ID and builds an IEffect. The owning
 * CBuffPart then calls Start, which starts every built effect on the master's UID and, when a
 * duration is set, records the start tick and arms a timer whose OnTimer asks the part to remove
 * the buff. Stop ends the effects and kills the timer, and Release clears the fields and releases
 * the effects. Create must run before Start, because Start reads the part stored by Create.
 */
using GLib.Common;

using System.Collections.Generic;

namespace GLib.Client
{
    //Buff类
    public class CBuff : global::GLib.Common.IBuff, ITimerHandler
    {
        #region Define Section
        /// <summary>
        /// Start and Stop both pass timer ID 0, which is the value of ETimerEventID_Life as the
        /// enum's first member.
        /// </summary>
        private enum ETimerEventID
        {
            ETimerEventID_Life,
        };
        #endregion

        #region Variable Section
        /// <summary>
        /// Taken from the scheme row's Id, which can differ from BuffId; CBuffPart.GetBuff and the
        /// add and remove events use this value.
        /// </summary>
        private uint m_dwBuffIndex;						// 索引ID

        private uint m_dwBuffID;						// BuffID
        private uint m_dwLevel;						// 等級
        private uint m_dwTime;							// 持續時間
        /// <summary>
        /// Written by Start as a tick count stored as uint; GetLeftTime casts it back to int to get
        /// the elapsed time.
        /// </summary>
        private uint m_dwStartTick;						// 起始TimeTick
        private int m_nIconID;							// ICON ID
        private string m_szName;						// Buff名稱
        private string m_szDesc;						// Buff描述
        private string m_szRandDesc;					// 随机取一个描述

        /// <summary>
        /// One entry for each effect ID that has a scheme row, in message order; CBuffPart plays
        /// and stops only the first nonzero entry.
        /// </summary>
        private List<uint> m_listFlashID;				// 效果ID
        private List<byte> m_listFlashType;				// 效果类型
        private uint m_dwRandFlashID;					// 随机取一个效果

        private CBuffPart m_pBuffPart;					// 所属的模块
        private List<IEffect> m_listEffect;				// 效果单位列表

        // guid
        private string m_strGuid;						// 跟server一致，用于标识buff
        /// <summary>
        /// Derived from m_strGuid by Api.GuidCInt in SetBuffGUID.
        /// </summary>
        private uint m_uid;
        #endregion

        #region Function Section

        // 构造函数
        public CBuff()
        {
            m_dwBuffIndex = 0;
            m_dwBuffID = 0;
            m_dwLevel = 0;
            m_dwTime = 0;
            m_dwStartTick = 0;
            m_nIconID = 0;
            m_szName = "";
            m_szDesc = "";
            m_szRandDesc = "";
            m_pBuffPart = null;
            m_listEffect = new List<IEffect>();
            m_listFlashID = new List<uint>();
            m_listFlashType = new List<byte>();
            m_dwRandFlashID = 0;
            m_strGuid = "";
            m_uid = 0;
        }

        // 析构函数
        ~CBuff() { }

        // 释放资源
        public void Release()
        {
            // 释放内部变量
            m_dwBuffIndex = 0;
            m_dwBuffID = 0;
            m_dwLevel = 0;
            m_dwTime = 0;
            m_dwStartTick = 0;
            m_nIconID = 0;
            m_szName = "";
            m_szDesc = "";
            m_szRandDesc = "";
            m_pBuffPart = null;
            // Release leaves both flash lists null, so Create and GetFlashIDList must not be
            // called on a released buff; CBuffPart drops the buff from its list right after
            // releasing it.
            m_listFlashID = null;
            m_listFlashType = null;
            m_dwRandFlashID = 0;
            m_strGuid = "";
            m_uid = 0;

            // 释放效果列表
            foreach (IEffect pEffect in m_listEffect)
            {
                // Each effect is released before the list is emptied, so the list itself stays
                // usable.
                pEffect.Release();
            }
            m_listEffect.Clear();
        }

        // 创建
        public bool Create(CBuffPart pBuffPart, uint dwBuffID, Google.Protobuf.Collections.RepeatedField<int> effectIDs)
        {
            // 检查内部变量
            if (pBuffPart == null)
            {
                TRACE.ErrorLn("Buff::Create pBuffPart == null", null);
                return false;
            }

            // 效果模块
            IEffectClient pEffectClient = GHelp.GetEffectClient();
            if (pEffectClient == null)
            {
                return false;
            }

            // Buff方案模块
            CBuffClient pBuffClient = GHelp.GetBuffClient() as CBuffClient;
            if (pBuffClient == null)
            {
                return false;
            }

            // 获取BuffScheme内容
            game.schemes.Buff.Types.Item pBuffSchemeInfo = pBuffClient.GetBuffSchemeInfo(dwBuffID);
            if (pBuffSchemeInfo == null)
            {
                // SchemeBuff::GetBuffSchemeInfo 失败
                return false;
            }
            m_dwBuffIndex = (uint)pBuffSchemeInfo.Id;
            m_dwBuffID = (uint)pBuffSchemeInfo.BuffId;
            m_dwLevel = (uint)pBuffSchemeInfo.Level;
            m_dwStartTick = 0;
            m_pBuffPart = pBuffPart;
            m_nIconID = pBuffSchemeInfo.IconId;
            m_szName = pBuffSchemeInfo.Name;
            m_szDesc = pBuffSchemeInfo.Description;
            // Effect IDs come from the server message; an ID with no effect scheme row is skipped,
            // so it adds neither a flash ID nor an effect.
            foreach (int it in effectIDs)
            {
                uint dwEffectID = (uint)it;
                game.schemes.BuffEffect.Types.Item pBuffEffectInfo = GlobalGame.Instance.SchemeCenter.GetSchemeEffect().GetEffectSchemeInfo(dwEffectID);
                if (pBuffEffectInfo == null)
                {
                    continue;
                }
                // The flash ID is recorded before Build, so if Build returns null the flash list
                // is longer than the effect list and equal indexes no longer match between them.
                m_listFlashID.Add((uint)pBuffEffectInfo.SpecialEffect);

                // 创建
                IEffect pEffect = pEffectClient.Build(dwEffectID, null, 0);
                if (pEffect != null)
                {
                    m_listEffect.Add(pEffect);
                }
            }
            return true;
        }

        // 获得BuffID
        public uint GetBuffID() { return m_dwBuffID; }
        // 获得等級
        public uint GetLevel() { return m_dwLevel; }
        // 获得剩余时间
        public uint GetLeftTime()
        {
            if (m_dwTime != 0)
            {
                // Remaining time is the duration minus the ticks elapsed since Start; for example,
                // duration 5000, start tick 1000 and current tick 4000 give 5000 - 3000 = 2000.
                int dwTime = (int)m_dwTime - (Api.GetTickCount() - (int)m_dwStartTick);
                // Clamped to 1 so an expired but still-listed buff never reports 0, which
                // GetLeftTime returns for a buff with no duration.
                if (dwTime <= 0) dwTime = 1;
                return (uint)dwTime;
            }
            else return m_dwTime;
        }
        // 获得Icon ID
        public int GetIconID() { return m_nIconID; }
        // 获得Buff名称
        public string GetBuffName() { return m_szName; }
        // 获得Buff描述
        public string GetDesc() { return m_szDesc; }
        // 获得随机的描述
        public string GetRandDesc() { return m_szRandDesc; }
        // 获得唯一索引
        public uint GetIndex() { return m_dwBuffIndex; }
        // guid
        public string GetGUID() { return m_strGuid; }
        // 获取特效ID列表
        public List<uint> GetFlashIDList() { return m_listFlashID; }
        // 获取特效类型列表
        public List<byte> GetFlashTypeList() { return m_listFlashType; }
        // 获得随机的剩余视觉效果ID
        public uint GetRandFlashID() { return m_dwRandFlashID; }

        // 计时器
        public void OnTimer(TimerInfo ti)
        {
            // 设计上做销毁处理
            m_pBuffPart.RemoveBuff(this);
        }

        // 启动
        public bool Start()
        {
            // 开启视觉模块的效果
            foreach (IEffect pEffect in m_listEffect)
            {
                // Needs m_pBuffPart from Create and a master on that part.
                pEffect.Start(m_pBuffPart.GetMaster().GetUID());
            }

            // 处理耗时操作
            if (m_dwTime != 0)
            {
                m_dwStartTick = (uint)Api.GetTickCount();
                // Arms a timer only when a duration is set; timer ID 0 is the same ID that Stop
                // kills.
                GHelp.SetTimer(0, (int)m_dwTime, this, -1, "CBuff");
            }

            return true;
        }

        // 停止
        public bool Stop()
        {
            // 要求视觉Clean掉所有效果块
            foreach (IEffect pEffect in m_listEffect)
            {
                pEffect.End();
            }

            // 取消计时器
            GHelp.KillTimer(0, this);

            return true;
        }

        // 获取总时间
        public int GetTotalTime()
        {
            return (int)m_dwTime;
        }

        // 每一个BuffSchme都可能有若干个效果ID，int GetEffectCount() 返回效果个数
        public int GetEffectCount()
        {
            return m_listEffect.Count;
        }

        // 根据索引取出对应的EffectID
        // @param index索引，取值[0~GetEffectCount()]
        public int GetEffectIDByIndex(int index)
        {
            // Any index outside 0 to Count-1 returns 0 rather than throwing.
            if (index < 0 || index >= m_listEffect.Count)
            {
                return 0;
            }
            return (int)m_listEffect[index].GetEffectID();
        }

        // 设置GUID
        public void SetBuffGUID(string guid)
        {
            m_strGuid = guid;
            // The derived uid is recomputed each time the GUID is set.
            m_uid = Api.GuidCInt(m_strGuid);
        }
        #endregion
    }
}
