/*
 * Command deriving from cmd_AsyncBase that carries one PartFinishConfig.Types.Item from
 * game.schemes.
 */
using game.schemes;
namespace GLib.Common
{
    public class AssemblyFinishVideoInfo : cmd_AsyncBase
    {
        public PartFinishConfig.Types.Item item;
    }
}
