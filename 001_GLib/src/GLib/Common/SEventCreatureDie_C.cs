/*
 * Death event payload carrying the killer's uid as a long.
 */
namespace GLib.Common
{
    public struct SEventCreatureDie_C
    {
        public long uidMurderer;         //杀手
    }
}
