using GLib.Common;

namespace GLib.Boot
{
    /// <summary>
    /// Source type of the boot's game events, the system source. GameClient fires its state change
    /// under this name and StateManagerModule listens under it.
    /// </summary>
    public enum EEventSource
    {
        VES_GAME = (int)EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
    }

    /// <summary>
    /// Dispatch kinds a module registers for with CGame.RegisterModuleEvent; the values are
    /// ModuleDispatch's flag bits (2 is FixedUpdate).
    /// </summary>
    public enum EMSystemModule
    {
        SM_FIXUPDATE = 2,
    }

    /// <summary>
    /// Game-level events of the boot. CGameLoader fires GE_ERROR once when a module fails to load.
    /// </summary>
    public enum EMGameEvent
    {
        GE_ERROR = 36001,
    }

    /// <summary>
    /// What GameClient.EnterGame is handed and keeps; nothing reads a member of it.
    /// </summary>
    public class EnterGameContext
    {
    }
}
