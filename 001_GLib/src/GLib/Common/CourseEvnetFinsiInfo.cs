/*
 * Command deriving from cmd_AsyncBase that carries one event id.
 */
namespace GLib.Common
{
    public class CourseEvnetFinsiInfo : cmd_AsyncBase
    {
        public int eventId;
    }
}
