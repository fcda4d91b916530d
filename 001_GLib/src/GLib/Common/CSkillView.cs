/*
 * Provides the skill view that CEffectViewManager creates and exposes. Entity lookups go through
 * GlobalGame.Instance.EntityClient by id. CalcSkillAttackTime returns 0 for every input, so
 * callers always get a zero attack time.
 */
using UnityEngine;
using game.scene;
using game.schemes;
using System.Collections;

namespace GLib.Common
{
    public class CSkillView : ISkillView
    {

        #region ISkillView
        public void PlaySoundEffect(long EnityId, int effectID, Vector3 pos)
        {
        }

        /// <summary>
        /// WaitForSeconds uses scaled game time, and the coroutine has to be started on a
        /// MonoBehaviour. The entity is looked up only after the delay, so it may be gone by then.
        /// </summary>
        IEnumerator HitPlayCameraShake(long EnityId,float time,game.schemes.Skill.Types.Item skillData)
        {
            yield return new WaitForSeconds(time);
            IEntity pEntity = GlobalGame.Instance.EntityClient.Get(EnityId);
            if (pEntity != null)
            {
            }
        }

        public void PlaySkillEffect(long EnityId, SkillEffectContext context, bool bAffectHero)
        {
        }

        public void StopSkillEffect(long EnityId, int effectID)
        {
        }

        public void PlayStoreUpEffect(long EnityId, SkillEffectContext context)
        {
        }

        public void StoreUpEffectBreak(long EnityId,int effectID)
        {
        }

        /// <summary>
        /// Returns 0 whatever entity, effect or positions are passed.
        /// </summary>
        public uint CalcSkillAttackTime(long EnityId, int effectID, Vector3 source, Vector3 target)
        {
            return 0;
        }

        public void PlayHurtEffect(long EnityId, int effectID, HurtType type, EDamageEffectType damagetype, bool isMonster)
        {
        }

        public void PlayDeadEffect(long EnityId, int effectID, EDeathEffectType type)
        {
            // Looks the entity up by id and returns early when no entity matches.
            IEntity pEntity = GlobalGame.Instance.EntityClient.Get(EnityId);
            if (null == pEntity)
            {
                return;
            }
        }
        #endregion

    }
}
