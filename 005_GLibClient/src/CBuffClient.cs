/*
 * Buff client module that owns a CSchemeBuff table, loads it in Create and releases it in Release.
 * Scheme lookups pass through either by a (BuffId, level) pair or by a single key, and the
 * description and name helpers log and return null when no row is found. CreatePart hands out new
 * CBuffPart instances, and the per-frame hooks do nothing.
 */
using System;
using GLib.Common;

namespace GLib.Client
{
    /// <summary>
    /// Buff客户端模块
    /// </summary>
    public class CBuffClient : IBuffClient
    {
        #region 成员变量
        // Buff方案对象
        private CSchemeBuff m_SchemeBuff;
        // 模块名称
        public string ModuleName { get; set; }
        // 模块加载状态
        public EMModuleLoadState ModuleLoadState { get; set; }
        // 模块加载进度
        public float Progress { get; set; }
        #endregion

        #region 功能函数

        public CBuffClient()
        {
            m_SchemeBuff = new CSchemeBuff();
        }


        // 析构函数
        ~CBuffClient() { }

        /// <summary>
        /// Releases the scheme table created in the constructor.
        /// </summary>
        public void Release()
        {
            m_SchemeBuff.Release();
        }

        public bool Create()
        {
            // 加载Buff方案
            if (!m_SchemeBuff.Create())
            {
                return false;
            }
            return true;
        }

        public void Update() { }

        public void FixedUpdate() { }

        public void LateUpdate() { }

        /// <summary>
        /// Level defaults to 1 when only a buff ID is given.
        /// </summary>
        public game.schemes.Buff.Types.Item GetBuffSchemeInfo(uint dwBuffID, uint dwLevel = 1)
        {
            return m_SchemeBuff.GetBuffSchemeInfo(dwBuffID, dwLevel);
        }

        /// <summary>
        /// Single-key overload, used by CBuff.Create and GetBuffName.
        /// </summary>
        public game.schemes.Buff.Types.Item GetBuffSchemeInfo(uint dwBuffKey)
        {
            return m_SchemeBuff.GetBuffSchemeInfo(dwBuffKey);
        }

        // 根据nBuffID nLevel=1取其相应的Effect前置效果编号
        // 策划定义Buff，由若干局内视觉效果组成
        // 表现上的处理，由游戏发一个BuffID和Lifetime消息来告诉客户端玩家获得了x种Buff
        // 客户端Buff方案表查到Buff所需的前置视觉效果编号
        // 进行展示给玩家
        public uint GetBuffSchemeInfoEffectId(int nBuffID, int nLevel)
        {
            // Signed inputs are cast to uint before the (BuffId, level) lookup.
            game.schemes.Buff.Types.Item pBuffSchemeInfo = GetBuffSchemeInfo((uint)nBuffID, (uint)nLevel);
            if (pBuffSchemeInfo == null)
            {
                TRACE.ErrorLn("BuffClient::GetBuffSchemeInfoEffectId 获取效果ID失败 nBuffID=" + nBuffID, null);
                return 0;
            }
            return 0;
        }

        // 创建Buff部件，实体类拥有状态模块
        public IBuffPart CreatePart()
        {
            // The new part has no master until its Create is called with an entity.
            CBuffPart pPart = new CBuffPart();
            // 返回创建的部件
            return pPart;
        }

        // 取缓冲的描述
        public string GetBuffDesc(int nBuffID, int nLevel)
        {
            game.schemes.Buff.Types.Item pBuffSchemeInfo = GetBuffSchemeInfo((uint)nBuffID, (uint)nLevel);
            if (pBuffSchemeInfo == null)
            {
                TRACE.ErrorLn("BuffClient::GetBuffDesc 获取效果ID失败 nBuffID=" + nBuffID, null);
                return null;
            }
            return pBuffSchemeInfo.Description;
        }

        public String GetBuffName(uint dwBuffID)
        {
            // Looks up by single key, unlike GetBuffDesc, which looks up by (BuffId, level).
            game.schemes.Buff.Types.Item pBuffSchemeInfo = GetBuffSchemeInfo(dwBuffID);
            if (pBuffSchemeInfo == null)
            {
                TRACE.ErrorLn("BuffClient::GetBuffDesc 获取效果ID失败 nBuffID=" + dwBuffID, null);
                return null;
            }
            return pBuffSchemeInfo.Name;
        }
        #endregion
    }
}
