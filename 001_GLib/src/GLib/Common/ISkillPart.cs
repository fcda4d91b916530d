/*
 * Entity part for skills. It uses skills locally or at the service's request, and checks use and
 * cooldown through a ref SkillContext. It maps slots and major IDs to skill IDs, breaks or
 * finishes skills, and reports errors. Being an IEntityPart, it follows that part lifecycle.
 */
using game.scene;
namespace GLib.Common
{
    /// <summary>
    /// 技能模块抽象接口
    /// </summary>
    public interface ISkillPart : IEntityPart
    {
        SkillResult UseSkill(Skill_UseSkill context, ESkillSlot skillSlot = ESkillSlot.None);

        SkillResult UseSkillByService(Skill_UseSkill context);
        
        /// <summary>
        /// ref context lets canUse and isColding update the caller's context; skillSlot defaults to
        /// None.
        /// </summary>
        SkillResult canUse(ref SkillContext context, ESkillSlot skillSlot = ESkillSlot.None);

        bool isColding(ref SkillContext context, ESkillSlot skillSlot = ESkillSlot.None);

        SkillId getSkillId(int index);

        string getErrorDesc();

        bool isNormalState();

        bool isPrepareOrBootAttackState();
        bool isUsingRapidMoveSkill();

        /// <summary>
        /// bCheckState defaults to true, so a break checks state unless told not to.
        /// </summary>
        void breakSkill(bool bCheckState = true);

        void cleanAllSkillFreeze();

        void SetTargetUID(long uid);

        SkillId findSkill(SkillId skillId);

        SkillId GetCanUseSkillBySlot(ESkillSlot skillSlot);

        /// <summary>
        /// Turns an int result code into a message string.
        /// </summary>
        string getErrorMessage(int nRet);
        
        //获得怪物技能
        SkillId GetSkillIDByMajorSkillID(ushort skillid);

        bool CanBreakSelfSkil();

        IBulletPart GetBulletPart(ICreature entity);

        //转换特效上下文，并且过滤目标
        void CalcEachTarget(ref SkillContext skillContex);

        void UseFinish();

        void UseFinishByServer();


    }
}
