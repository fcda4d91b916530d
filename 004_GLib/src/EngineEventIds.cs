namespace GLib.Common
{
    /// <summary>
    /// Source types under which the board, light and pass managers take their events. The steps
    /// fire the board events as the system source (EVENT_POSTMESSAGE, ByClientScript, 2); the game
    /// events they take are fired nowhere in the code, and take the same source.
    /// </summary>
    public enum EMEngineEvent
    {
        EE_LuaEvent = (int)EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
        EE_GameEvent = (int)EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
    }
}
