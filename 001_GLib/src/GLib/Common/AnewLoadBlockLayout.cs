/*
 * Carries a layout identifier string, with no logic of its own.
 */
namespace GLib.Common
{
    public class AnewLoadBlockLayout
    { 
        public string LayoutId;
    }
}
