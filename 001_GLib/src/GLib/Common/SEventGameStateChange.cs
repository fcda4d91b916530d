/*
 * Game state change payload holding the old and new states as plain ints.
 */
namespace GLib.Common
{
    public struct SEventGameStateChange
    {
        public int nOldState; //GameState
        public int nNewState; //GameState
    }
}
