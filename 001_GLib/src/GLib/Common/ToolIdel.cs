/*
 * Pairs a ToolInfo with an isOpen flag.
 */
namespace GLib.Common
{
    public class ToolIdel
    {
        public ToolInfo info;
        public bool isOpen;
    }
}
