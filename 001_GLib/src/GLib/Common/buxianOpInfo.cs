/*
 * Command deriving from cmd_AsyncBase that declares no members of its own.
 */
namespace GLib.Common
{
    public class buxianOpInfo : cmd_AsyncBase
    {
    }
}
