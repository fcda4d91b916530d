/*
 * Command deriving from cmd_AsyncBase that carries a PortraitScreenStateDef, null unless assigned.
 */
namespace GLib.Common
{
    public class cmd_CreateMeunGameData : cmd_AsyncBase
    {
        public PortraitScreenStateDef PSStateDef;
    }
}
