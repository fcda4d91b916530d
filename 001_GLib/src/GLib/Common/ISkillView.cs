using UnityEngine;
/// <summary>
/// 技能表现类
/// </summary>
namespace GLib.Common
{
	/// <summary>
	/// Sound and visual effects for skills, keyed by source entity ID.
	/// </summary>
	public interface ISkillView
	{

        /// <summary>
        /// 播放技能相关的声效
        /// </summary>
        /// <param name="EnityId">技能来源实体id</param>
        /// <param name="effectID">声效 id</param>
        /// <param name="pos">声效播放的位置</param>
        void PlaySoundEffect(long EnityId, int effectID, Vector3 pos);
        /// <summary>
        /// 播放技能特效
        /// </summary>
        /// <param name="EnityId">技能来源实体id</param>
        /// <param name="context"></param>
        /// <param name="bAffectHero"></param>
        void PlaySkillEffect(long EnityId, SkillEffectContext context, bool bAffectHero);
        /// <summary>
        /// 停止技能特效
        /// </summary>
        /// <param name="EnityId">技能来源实体id</param>
        /// <param name="effectID">特效 id</param>
		void StopSkillEffect(long EnityId, int effectID);
      
		/// <summary>
		/// 播放技能蓄力特效
		/// </summary>
		/// <param name="EnityId"></param>
		/// <param name="context"></param>
		void PlayStoreUpEffect(long EnityId, SkillEffectContext context);

		/// <summary>
		/// 停止蓄力技能特效
		/// </summary>
		/// <param name="EnityId"></param>
		/// <param name="effectID"></param>
		void StoreUpEffectBreak(long EnityId, int effectID);

		/// <summary>
		/// 播放技攻击反馈击特效
		/// </summary>
		/// <param name="EnityId">技能来源实体id</param>
		/// <param name="effectID">特效 id</param>
		void PlayHurtEffect(long EnityId, int effectID, HurtType type, EDamageEffectType damagetype, bool isMonster);
      
		/// <summary>
		/// 播放非影响英雄死亡特效
		/// </summary>
		/// <param name="EnityId">技能来源实体id</param>
		/// <param name="effectID">特效 id</param>
		void PlayDeadEffect(long EnityId, int effectID, EDeathEffectType type);

	}
}
