/*
 * Pairs a target id with an integer time value and has no logic.
 */
namespace GLib.Common
{
    public class AssemblyTargetTask
    {
        public int targetId;
        public int time;
    }
}
