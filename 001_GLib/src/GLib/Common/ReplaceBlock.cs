/*
 * Four integers: a consume count plus task, image and voice ids.
 */
namespace GLib.Common
{
    public class ReplaceBlock
    {
        public int ConsumeNum;

        public int ReplaceTaskId;

        public int ReplaceOverImageId;

        public int ReplaceOverVoiceId;
    }
}
