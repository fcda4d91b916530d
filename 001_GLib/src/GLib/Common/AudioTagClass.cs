/*
 * Holds the audio tag strings as static readonly fields. Audio commands store them in their Tag
 * fields, and gamelogic_PlayMusic compares Tag1 with AudioMusic and AudioSound by string value.
 * The text of each constant is what has to match, not the identity of the field.
 */
namespace GLib.Common
{
	#region 声音的tag
	public static class AudioTagClass
	{
        //背景音乐
        public static readonly string AudioMusic = "AudioMusic";

        //声音
        public static readonly string AudioSound = "AudioSound";

        //角色对话声音
        public static readonly string DialogVoice = "DialogVoice";

        //场景背景音乐
        public static readonly string SceneBackground = "SceneBackground";

        //视频声音
        public static readonly string VideoSound = "VideoSound";

        //任务声音
        public static readonly string TaskAudio = "TaskAudio";

        //主角声音
        public static readonly string VoiceSound = "VoiceSound";

        //积木块声音
        public static readonly string BlockSound = "BlockSound";
        
        //按钮声音
        public static readonly string ButtonAudio = "ButtonAudio";

        //op放置的声音
        public static readonly string OPCodeAudio = "OPCodeAudio";

        //走路声音
        public static readonly string StepAudio = "StepAudio";
    }

    #endregion
}
