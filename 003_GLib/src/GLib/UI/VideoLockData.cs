/*
 * Plain data holder that pairs a video play window with a lock flag.
 */
namespace GLib.UI
{
    public class VideoLockData
    {
        public AVProVideoPlayWindowBase aVProVideoPlayWindowBase;
        public bool islock;
    }
}
