/*
 * Skill with type queries, attack flags, callbacks and use. ISkillCallback checks whether a skill
 * can be upgraded or used, and handles its consume and use steps.
 */
using UnityEngine;
using game.schemes;

namespace GLib.Common
{
    public interface ISkill
    {
        uint getClassType();

        uint getSelectType();

        uint getCenterType();

        uint getUseType();
        
        uint getBreakType();

        uint getRangeType();

        uint getFilterType();

        uint getCampType();

        bool isNearAttack();

        bool isOrderViewId();

        bool isFlySkill();

        void addSkillCallback(ISkillCallback cb);

        void removeSkillCallback(ISkillCallback cb);
        
        /// <summary>
        /// The context is passed by ref, so use may change the caller's SkillContext; the result
        /// comes back as a SkillResult.
        /// </summary>
        SkillResult use(SkillScene scene, ref SkillContext context);
    }

    public interface ISkillCallback
    {
        /// <summary>
        /// canUpgrade and canUse return int codes rather than bools.
        /// </summary>
        int canUpgrade(SkillScene scene,int skillId);

        int canUse(SkillScene scene, SkillContext context);

        void handleSkillConsume(SkillScene scene, SkillContext context);

        void handleSkillUse(SkillScene scene, SkillContext context);
    }
}
