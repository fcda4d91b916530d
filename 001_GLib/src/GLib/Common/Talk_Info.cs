/*
 * Command deriving from cmd_AsyncBase that carries talk content and a talk id, both strings.
 */
namespace GLib.Common
{
    public class Talk_Info : cmd_AsyncBase
    {
        public string TalkContent;
        public string TalkId;
    }
}
