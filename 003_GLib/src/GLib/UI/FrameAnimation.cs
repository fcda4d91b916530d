/*
 * Cycles the images array onto m_Image, one sprite each time more than 0.2 seconds have built up,
 * while playback is on. Show turns playback on or off and restarts from the first sprite; with a
 * non-zero audio id, playback stops on the first sprite once that audio has finished.
 */
using UnityEngine;
using UnityEngine.UI;
using SG;
using GLib.Common;

namespace GLib.UI
{
    public class FrameAnimation : MonoBehaviour
    {
        public Sprite[] images;
        public Image m_Image;
        private int m_num = 0;
        private float m_time = 0.2f;
        private float m_curtime = 0;
        private int m_audioId;
        private bool m_isPlay = false;

        public void Show(bool isPlay, int auidoId =0)
        {
            m_isPlay = isPlay;
            m_audioId = auidoId;
            m_num = 0;
            m_curtime = 0;
        }

        public void Update()
        {
            if (m_isPlay)
            {
                m_curtime += Time.deltaTime;
                if (m_curtime > m_time)
                {
                    // Time is reset to zero rather than carrying the excess over, so each frame
                    // lasts a little over 0.2 seconds.
                    m_curtime = 0;
                    m_Image.sprite = images[m_num];
                    m_num++;
                    if (m_num == images.Length)
                    {
                        m_num = 0;
                    }
                    // The audio check runs only when a sprite changes, so the stop comes up to
                    // about 0.2 seconds after the sound ends.
                    if (m_audioId != 0)
                    {
                        if (!GHelp.AudioIsPlay(m_audioId))
                        {
                            m_Image.sprite = images[0];
                            m_isPlay = false;
                        }
                    }
                }
            }
        }

        public void OnDestroy()
        {
        }

    }
}
