/*
 * Task start parameters: id, reset, pin and video flags, a block layout string and a guidance
 * count.
 */
namespace GLib.Common
{
    public class TaskStartDef
    {
        public int TaskId;
        public bool IsRestResource;
        public bool IsShowPin;
        public string blockLayout;
        public bool IsRunPlayVideo;
        public int GuidanceCount;
    }
}
