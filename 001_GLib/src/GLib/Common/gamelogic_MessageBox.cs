/*
 * Message box command: text, an id, a time that defaults to 0, flags that default to false, and an
 * untyped object.
 */
namespace GLib.Common
{
    public class gamelogic_MessageBox : cmd_AsyncBase
    {
        public string message;

        public int id;
        public int time = 0;
        public bool bTop = false;

        public bool isHideClose = false;

        public object obj;

        public bool isForceShowCloseBtn = false;
    }
}
