/*
 * Command carrying an unsigned skill id and an icon name string.
 */
namespace GLib.Common
{
    public class cmd_MCSetSkillIcon : cmd_AsyncBase
    {
        public uint SkillID;
        public string IconName;
    }
}
