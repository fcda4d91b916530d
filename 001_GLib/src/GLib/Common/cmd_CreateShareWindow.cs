/*
 * Command deriving from cmd_AsyncBase that carries one ShareContentDef, null unless assigned.
 */
namespace GLib.Common
{
    public class cmd_CreateShareWindow : cmd_AsyncBase
    {
        public ShareContentDef m_shareContent;
    }
}
