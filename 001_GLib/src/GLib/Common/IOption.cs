/*
 * Looks up one questionnaire option by its integer ID.
 */
using game.schemes;
namespace GLib.Common
{
    /// <summary>
    ///  问卷选项配置
    /// </summary>
    public interface IOption
    {
        Option GetOption(int ID);
    }
}
