/*
 * Two command classes deriving from cmd_AsyncBase, with no fields of their own.
 */
namespace GLib.Common
{
    public class RobotInfo : cmd_AsyncBase
    { 
    }

    public class ChooseRobotInfo : cmd_AsyncBase
    { 
     
    }
}
