/*
 * Holds two strings, BackData and BackPath, with no logic.
 */
namespace GLib.Common
{
    public class ExecuteOverDef
    {
        public string BackData;

        public string BackPath;
    }
}
