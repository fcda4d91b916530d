/*
 * Byte-sized command state enum with None at 0, create at 1 and update at 2; cmd_TaskGameData
 * presets CreateCommmand.
 */
namespace GLib.Common
{
    public enum AsyncCommandState : byte
    {
        None = 0,
        CreateCommmand = 1,
        UpdateCommand = 2
    }
}
