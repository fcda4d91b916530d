/*
 * Photo window command holding a url, save and full-window flags, a show time and a target name.
 */
namespace GLib.Common
{
    public class cmd_CreateTakePhotoWindow : cmd_AsyncBase
    {
        public string url;
        public bool canSave;
        public bool isFullWindow;
        public int showTime;
        public string targetName;
    }
}
