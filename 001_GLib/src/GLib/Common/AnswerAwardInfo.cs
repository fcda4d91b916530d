/*
 * Command deriving from cmd_AsyncBase that carries a star count and a combo count.
 */
namespace GLib.Common
{
    public class AnswerAwardInfo : cmd_AsyncBase
    {
        public int starNum;
        public int comboNum;
    }
}
