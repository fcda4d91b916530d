/*
 * Carries one boolean show state, false until set.
 */
namespace GLib.Common
{
    public class BlockRunUIState
    {
        public bool m_ShowState;
    }
}
