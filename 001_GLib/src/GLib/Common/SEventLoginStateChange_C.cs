/*
 * Login state change payload storing the old and new states as ints.
 */
namespace GLib.Common
{
    public struct SEventLoginStateChange_C
    {
        public int nOldState; //LoginState
        public int nNewState; //LoginState
    }
}
