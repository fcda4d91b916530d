/*
 * Progress command carrying an info name, an integer time and a bPositive flag.
 */
namespace GLib.Common
{
    public class gamelogic_OpenBoxProgress : cmd_AsyncBase
    {
        public string sInfoName;
        public int iTime;
        public bool bPositive;
    }
}
