/*
 * Waiting command carrying one tip string.
 */
namespace GLib.Common
{
    public class gamelogic_Waiting : cmd_AsyncBase
    {
        public string szTips;
    }
}
