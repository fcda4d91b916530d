/*
 * Base component for one way of playing a video. Init binds a video definition and its play
 * window, and marks the definition's location as an absolute path or URL when the path contains an
 * http, https or file scheme. It then restores the saved progress for the video's id from
 * PlayerPrefs and installs a finish callback that resets the window's play state and buttons. The
 * play, pause, stop, rewind, slider and double-click methods are empty virtual hooks for
 * subclasses. Init must run before the finish callback fires, because OverVideo dereferences the
 * stored window.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GLib.Common;

namespace GLib.UI
{
    public class AVproVideoVirtual : MonoBehaviour
    {

        public AvProVideoDef m_AvProVideoDef;


        public AVProVideoPlayWindowBase m_aVProVideoPlayWindowBase;


        public virtual void Awake()
        {

        }
        public virtual void Init(AvProVideoDef avProVideoDef, AVProVideoPlayWindowBase aVProVideoPlayWindowBase)
        {
            m_aVProVideoPlayWindowBase = aVProVideoPlayWindowBase;
            m_AvProVideoDef = avProVideoDef;
            int num = 0;
            if (int.TryParse(m_AvProVideoDef.avProVideoData.videoPath, out num))
            {
            }
            if (!string.IsNullOrEmpty(m_AvProVideoDef.avProVideoData.videoPath))
            {
                // IndexOf matches the scheme anywhere in the string, not only as a prefix. Paths
                // without any of the three schemes keep whatever fileLocation the definition
                // already had.
                if (m_AvProVideoDef.avProVideoData.videoPath.IndexOf("http://") > -1 || m_AvProVideoDef.avProVideoData.videoPath.IndexOf("https://") > -1 || m_AvProVideoDef.avProVideoData.videoPath.IndexOf("file://") > -1)
                {
                    m_AvProVideoDef.avProVideoData.fileLocation = FileLocation.AbsolutePathOrURL;
                }
            }
            // Progress is looked up by video id for the current user; 0 means no saved record, so
            // playback starts from the beginning.
            m_AvProVideoDef.videoProcess = GetLoactionVideoProcess(avProVideoDef.avProVideoData.videoId);
            // Registers OverVideo as the definition's finish callback, so the player can reset
            // this window without knowing its type.
            m_AvProVideoDef.m_OverVideo1 = OverVideo;
        }
        private void OverVideo()
        {
            // Clearing both flags and swapping the buttons returns the window to its idle state:
            // the play button is visible and the pause button is hidden.
            m_aVProVideoPlayWindowBase.m_isPlay = false;
            m_aVProVideoPlayWindowBase.m_isStart = false;
            m_aVProVideoPlayWindowBase.m_smallPlayBtn.gameObject.SetActive(true);
            m_aVProVideoPlayWindowBase.m_smallPauseBtn.gameObject.SetActive(false);
        }
        public virtual void PlayVideo()
        {

        }
        public virtual void PauseVideo()
        {

        }

        public virtual void StopVideo()
        {

        }

        /// <summary>
        /// 滑动条
        /// </summary>
        public virtual void RewindVideo()
        {

        }

        /// <summary>
        /// 拖动进度条
        /// </summary>
        /// <param name="isClick"></param>
        public virtual void SliderClick(bool isClick)
        {

        }

        /// <summary>
        /// 双击
        /// </summary>
        /// <param name="isCanDoubleClick"></param>
        public virtual void IsCanDoubleClick(bool isCanDoubleClick)
        {

        }


        /// <summary>
        /// 根据位置查找指定视频播放的进度
        /// </summary>
        /// <param name="videoId"></param>
        /// <returns></returns>
        public float GetLoactionVideoProcess(int videoId)
        {
            // The saved value holds records separated by '_', with fields separated by ';'. Field
            // 0 is the user id, field 3 the video id and field 4 the progress. For example,
            // "u1;a;b;7;12.5" returns 12.5 for user u1 and video 7. The first matching record
            // wins, and float.Parse throws on a non-numeric progress field.
            if (!string.IsNullOrEmpty(PlayerPrefs.GetString("VideoProcessValue")))
            {
                string[] dataStr = PlayerPrefs.GetString("VideoProcessValue").Split('_');
                for (int i = 0; i < dataStr.Length; i++)
                {
                    string[] data = dataStr[i].Split(';');
                    if (data[0].Equals(GlobalGame.Instance.GameSDK.GetUserInfo().userID) && 
                        data[3].Equals(videoId.ToString()))
                    {
                        return float.Parse(data[4]);
                    }
                }
            }
            return 0;
        }
    }
}
