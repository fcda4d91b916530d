/*
 * Three command classes deriving from cmd_AsyncBase, with no fields of their own.
 */
namespace GLib.Common
{
    public class EducationInfo : cmd_AsyncBase
    {

    }

    public class SeriesInfo: cmd_AsyncBase
    { 
    
    }

    public class CourseInfo : cmd_AsyncBase
    {

    }
}
