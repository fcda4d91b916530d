/*
 * Looks up one skill scheme row by its integer ID.
 */
using game.schemes;
namespace GLib.Common
{
    /// <summary>
    /// 技能表现类
    /// </summary>
    public interface ISkillViewCenter
    {
        Skill.Types.Item GetSkillInfoByID(int tID);
    }
}
