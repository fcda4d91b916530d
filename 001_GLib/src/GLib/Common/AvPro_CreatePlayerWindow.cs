using System;
using UnityEngine.Events;

namespace GLib.Common
{
    /// <summary>
    /// Video data; by default fileLocation is relative to the StreamingAssets folder.
    /// </summary>
    public class AvProVideoData : cmd_Base
    {
        public string videoPath;
        public bool isPlay;
        public int videoId;
        public FileLocation fileLocation = FileLocation.RelativeToStreamingAssetsFolder;
    }


    /// <summary>
    /// Bundle of the playing video data together with its callbacks and progress values.
    /// </summary>
    public class AvProVideoDef
    {
        /// <summary>
        /// 在播放的视频数据
        /// </summary>
        public AvProVideoData avProVideoData;

        /// <summary>
        /// 关闭视频的方法
        /// </summary>
        public Action m_CloseVideo;

        /// <summary>
        /// 视频中断
        /// </summary>
        public Action m_ErrorVideo;

        /// <summary>
        /// 视频播放完成
        /// </summary>
        public Action m_OverVideo;

        /// <summary>
        /// 请求刷新UI的回调方法
        /// </summary>
        public Action m_OverVideo1;

        /// <summary>
        /// 第一次刷新视频播放条
        /// </summary>
        public Action<float> m_StartedVideo;

        /// <summary>
        /// 请求跳转播放
        /// </summary>
        public UnityAction<float> m_SliderListener;

        /// <summary>
        /// 更新播放时间显示
        /// </summary>
        public UnityAction<float> m_UpdateGetCurtimeListener;

        /// <summary>
        /// 事件的Index
        /// </summary>
        public int eventIndex;

        /// <summary>
        /// 视频播放进度
        /// </summary>
        public float videoProcess;
        /// <summary>
        /// 视频总播放时间
        /// </summary>
        public float videoDuration;
    }
}
