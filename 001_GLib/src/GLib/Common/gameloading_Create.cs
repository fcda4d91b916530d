/*
 * Command deriving from cmd_AsyncBase that has only an empty constructor and no fields.
 */
namespace GLib.Common
{
    public class gameloading_Create : cmd_AsyncBase
    {
        public gameloading_Create()
        {
        } 
    }
}
