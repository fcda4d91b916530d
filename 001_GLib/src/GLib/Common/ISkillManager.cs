/*
 * Skill module: creates skill parts, finds skills and their scheme rows by ID, and toggles harm
 * text.
 */
using game.schemes;

namespace GLib.Common
{
    public interface ISkillManager : IModule
    {
        ISkillPart createSkillPart();

        game.schemes.Skill.Types.Item getValue(SkillId skillId);

        ISkill findSkill(SkillId id);

        void setHarmTextEnabled(bool setting);

        bool isHarmTextEnabled();
    }

}
