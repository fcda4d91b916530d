/*
 * Drives a hold-to-record voice widget: BeginRecord starts the microphone through GVoiceManager
 * and registers timers, and RecordOver stops it, checks the minimum length, then hands the audio
 * to the ComRecordDef callbacks and to speech recognition. All timing goes through one
 * TimerManager callback, OnTimer, keyed by id: 1 counts down the record limit each second, 2
 * counts down the tip delay, 3 polls playback, and 4 animates the sprites and progress bar every
 * 100 ms. When saving is enabled, the clip is uploaded and RecordOverBack waits for the upload
 * reply in OnDataStream. Init should run before recording so the limit and callbacks are known,
 * and recycle resets the fields and timers.
 */
using GLib.Client;
using GLib.Common;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
    public class ComRecordWidget : UICell, ITimerHandler, HTTP_Response_Handler
    {
        [SerializeField]
        private Image m_TipsImage;
        [SerializeField]
        private Image m_LeftRecordImage;
        [SerializeField]
        private Image m_RightRecordImage;
        [SerializeField]
        private Image m_RecordProgressImg;

        /// <summary>
        /// Shortest accepted recording. RecordOver compares it with the interval since
        /// m_StartRecordTime and drops shorter takes without calling RecordOverBack.
        /// </summary>
        [SerializeField]
        private int m_MinRecordTime = 2;

        /// <summary>
        /// Frames cycled onto both record images by timer 4. The list must hold at least one
        /// sprite, or SetLeftRightSpirte indexes past its end.
        /// </summary>
        [SerializeField]
        private List<Sprite> m_listRecordingSprite;
        private int m_RecordVoiceId;
        private AudioClip m_AudioClip;

        /// <summary>
        /// Recording limit taken from ComRecordDef in Init. BeginRecord replaces any value of zero
        /// or less with 60.
        /// </summary>
        private int m_RecordTime = 0;
        private bool m_isRecording = false;
        private int m_NowTipTime = 0;
        /// <summary>
        /// Remaining record time, reloaded from m_RecordTime in BeginRecord and reduced by one on
        /// each tick of timer 1.
        /// </summary>
        private int iNowTime = 0;
        private string m_VoiceFileName = "";
        private byte[] byAudioData;
        private string m_VoiceContent;
        /// <summary>
        /// Request key returned by the upload call. OnDataStream only handles a reply whose url
        /// equals it, then clears it so that reply is handled once.
        /// </summary>
        private string strSaveFilePath;
        private int iSubscriptNum = 0;
        /// <summary>
        /// Progress numerator on a scale where m_RecordTime * 10000 means full; see timer 4 in
        /// OnTimer.
        /// </summary>
        private float iRecordNum = 0f;
        private bool _isPlaying = false;

        private ComRecordDef m_ComRecordDef;
        private bool m_CanRecord = false;

        DateTime m_StartRecordTime;

        public void Awake()
        {
        }

        public void Start()
        {

        }

        public void OnDestroy()
        {
        }

        /// <summary>
        /// Only losing focus changes m_CanRecord, clearing it. StartRecord sets it back to true.
        /// </summary>
        public void OnApplicationFocus(bool focus)
        {
            if (focus == false)
            {
                m_CanRecord = focus;
            }
        }

        public void OnTimer(TimerInfo ti)
        {
            if (ti.timerId == 1)
            {
                if (m_isRecording)
                {
                    iNowTime -= 1;
                    if (iNowTime <= 0)
                    {
                        RecordOver();
                    }
                    // Returning here skips the other id checks. When not recording, a tick of
                    // timer 1 falls through and matches none of them.
                    return;
                }
            }
            if (ti.timerId == 2)
            {
                m_NowTipTime -= 1;
                if (m_NowTipTime <= 0)
                {
                    m_NowTipTime = 0;
                    StartRecordTip();
                    // Timer 2 removes itself once the tip is shown, so it fires its action only
                    // once.
                    GlobalGame.Instance.TimerManager.RemoveTimer(this, 2);
                }
            }
            if (ti.timerId == 3)
            {
                // Polls once a second until the playback started in OnPlayVoice finishes, so
                // GetIsPlaying can lag the real end by up to a second.
                if (!GHelp.AudioIsPlay(m_RecordVoiceId))
                {
                    GlobalGame.Instance.TimerManager.RemoveTimer(this, 3);
                    _isPlaying = false;
                }
            }
            if (ti.timerId == 4)
            {
                SetLeftRightSpirte();
                // Timer 4 adds 1000 per 100 ms tick, which is 10000 per second and matches the
                // scale. If ticks fall behind, the value snaps up to the whole elapsed seconds.
                // Example: with a limit of 60 and iNowTime 55, it snaps to 50000, plus 1000 gives
                // 51000, and the fill is 51000 / 600000 = 0.085.
                if (((m_RecordTime - iNowTime) * 10000) > iRecordNum)
                {
                    iRecordNum = (m_RecordTime - iNowTime) * 10000;
                }
                iRecordNum += 1000;
                SetRecordFillAmount(iRecordNum / (m_RecordTime * 10000));
            }
        }

        public void OnResponse(byte[] pContent, uint dwLen, string url)
        {
        }

        public void OnError(uint dwError, string url)
        {
        }

        public void OnLocation(string new_url, string url)
        {
        }

        /// <summary>
        /// Receives the upload reply as a UTF-8 JSON body parsed into FileResDef. The server's
        /// fileInfo.id replaces the local file name before RecordOverBack fires. Returns true in
        /// every case, including a null body.
        /// </summary>
        public bool OnDataStream(byte[] pData, uint dwLen, float fProgress, string url)
        {
            if (pData == null)
                return true;

            string strData = System.Text.Encoding.UTF8.GetString(pData);
            if (strSaveFilePath == url)
            {
                strSaveFilePath = string.Empty;

                FileResDef fres = JsonUtility.FromJson<FileResDef>(strData);
                if (fres != null && fres.fileInfo != null)
                {
                    m_VoiceFileName = fres.fileInfo.id;
                    SetRecordImageState(false);
                    m_RecordProgressImg.fillAmount = 0;

                    if (m_ComRecordDef != null && m_ComRecordDef.RecordOverBack != null)
                    {
                        RecordBack(m_VoiceFileName, byAudioData, m_AudioClip);
                    }
                }
            }
            return true;
        }

        public EMHTTP_METHOD GetCurrentHttpMethod()
        {
            // Returns the enum's default value.
            return default(EMHTTP_METHOD);
        }

        /// <summary>
        /// Stores the callbacks and, when a definition is given, its record limit. A null
        /// definition leaves m_RecordTime unchanged.
        /// </summary>
        public void Init(ComRecordDef comRecordDef, int RecordVoiceId = 1058096)
        {
            m_RecordVoiceId = RecordVoiceId;
            m_ComRecordDef = comRecordDef;
            if (m_ComRecordDef != null)
            {
                m_RecordTime = m_ComRecordDef.m_RecordTime;
            }
        }

        /// <summary>
        /// 开始提示计时器
        /// </summary>
        /// <param name="iPromoptTime"></param>
        public void StartTipsTimer(int iPromoptTime)
        {
            // A delay of zero or less starts no timer, so the tip is never shown.
            if (iPromoptTime > 0)
            {
                m_NowTipTime = iPromoptTime;
                GlobalGame.Instance.TimerManager.AddTimer(this, 2, 1000, "HomeWorkWindow:添加点击提示提醒功能");
            }
        }

        public void StartRecord()
        {
            m_CanRecord = true;
            BeginRecord();
        }

        /// <summary>
        /// 结束录音并处理录音数据
        /// </summary>
        public void RecordOver()
        {
            // Guarded so that a second call, such as pointer-up after timer 1 already ended the
            // take, does nothing.
            if (m_isRecording == true)
            {
                // The microphone is stopped and timers 1 and 4 are removed before the length
                // check, so even a rejected take ends recording.
                StopVoiceDef svd = Singleton<GVoiceManager>.Instance.StopRecording();
                iNowTime = 0;
                m_isRecording = false;
                GlobalGame.Instance.TimerManager.RemoveTimer(this, 1);
                GlobalGame.Instance.TimerManager.RemoveTimer(this, 4);
                int iTow = GHelp.GetTwoDateTimeInterval(m_StartRecordTime, DateTime.Now, 1);
                // Too short: the bar and images are reset and a tip is shown, with no
                // RecordOverBack and no recognition.
                if (iTow < m_MinRecordTime)
                {
                    SetRecordFillAmount(0);
                    SetRecordImageState(false);
                    GHelp.addSystemTips(EMInfoPos.Fixed, string.Format("录音时间不能低于{0}秒", m_MinRecordTime));
                    return;
                }
                if (svd != null && svd.audioClip != null && svd.data != null)
                {
                    byte[] data = svd.data;

                    m_AudioClip = svd.audioClip;
                    // With isSaveRecord set, the saved file is uploaded and RecordOverBack is
                    // deferred to OnDataStream. Without it, the callback fires now with an empty
                    // name and the raw data.
                    if (m_ComRecordDef != null && m_ComRecordDef.isSaveRecord)
                    {
                        m_VoiceFileName = GVoiceManager.Instance.Save();
                        byAudioData = GVoiceManager.Instance.GetFileData(m_VoiceFileName);
                        if (byAudioData != null)
                        {
                            strSaveFilePath = GLib.Client.FileApi.Instance.SendSaveFileRes(m_VoiceFileName, FileTypeDef.FileType_Img, byAudioData, this, false);
                        }
                    }
                    else
                    {
                        RecordBack("", data, m_AudioClip);
                    }
                    // Recognition runs in both branches on the raw data. Code 1 passes the text to
                    // InterpretOverBack, and any other code passes an empty string.
                    Singleton<GVoiceManager>.Instance.AudioTranslate(data, (int code, string content) =>
                    {
                        if (code == 1)
                        {
                            m_VoiceContent = content;
                            if (m_ComRecordDef != null && m_ComRecordDef.InterpretOverBack != null)
                            {
                                m_ComRecordDef.InterpretOverBack.Invoke(m_VoiceContent);
                            }
                        }
                        else
                        {
                            if (m_ComRecordDef != null && m_ComRecordDef.InterpretOverBack != null)
                            {
                                m_ComRecordDef.InterpretOverBack.Invoke("");
                            }
                            TRACE.WarningLn("HM_语音识别失败");
                        }
                    });
                    SetRecordFillAmount(0);
                }
                else
                {
                    // A missing clip or missing data still reports through RecordOverBack, with an
                    // empty name, an empty array and a null clip.
                    RecordBack("", new byte[0], null);
                    SetRecordFillAmount(0);
                    SetRecordImageState(false);
                    GHelp.addSystemTips(EMInfoPos.Fixed, string.Format("录音失败，未能获取到录音数据"));
                }
            }
        }

        public void OnPlayVoice()
        {
            if (m_AudioClip != null)
            {
                GHelp.PlayMusic(m_RecordVoiceId, m_AudioClip, AudioTagClass.AudioSound, AudioTagClass.VideoSound, 1f, false, true);
                // Timer 3 clears _isPlaying once GHelp.AudioIsPlay reports that the sound has
                // stopped.
                GlobalGame.Instance.TimerManager.AddTimer(this, 3, 1000, "添加音频播放计时器");
                _isPlaying = true;
            }
        }

        public string GetASRContent()
        {
            return m_VoiceContent;
        }

        public AudioClip GetAudioClip()
        {
            return m_AudioClip;
        }

        public byte[] GetAudioByte()
        {
            return byAudioData;
        }

        public bool GetIsPlaying()
        {
            return _isPlaying;
        }

        public override void recycle()
        {
            base.recycle();
            // Release stops an active recording and removes all four timers, so no further ticks
            // reach this recycled cell.
            Release();
        }


        private void RecordBack(string fileName, byte[] byteData, AudioClip audioClip)
        {
            if (m_ComRecordDef != null && m_ComRecordDef.RecordOverBack != null)
            {
                m_ComRecordDef.RecordOverBack.Invoke(fileName, byteData, audioClip);
            }
        }
        private void StartRecordTip()
        {
            m_TipsImage.gameObject.SetActive(true);
        }

        /// <summary>
        /// 设置录音按钮状态
        /// </summary>
        private void SetRecordImageState(bool bState)
        {
            m_LeftRecordImage.gameObject.SetActive(bState);
            m_RightRecordImage.gameObject.SetActive(bState);
        }
        /// <summary>
        /// 设置录音进度条
        /// </summary>
        /// <param name="fValue"></param>
        public void SetRecordFillAmount(float fValue)
        {
            m_RecordProgressImg.fillAmount = fValue;
        }

        /// <summary>
        /// 停止显示语音弹窗
        /// </summary>
        public void StopRecordTip()
        {
            m_TipsImage.gameObject.SetActive(false);
            GlobalGame.Instance.TimerManager.RemoveTimer(this, 2);
            m_NowTipTime = 0;
        }

        private void SetLeftRightSpirte()
        {
            // Wraps the index to 0 past the last sprite. Both images show the same frame.
            if (iSubscriptNum >= (m_listRecordingSprite.Count))
            {
                iSubscriptNum = 0;
            }
            m_LeftRecordImage.sprite = m_listRecordingSprite[iSubscriptNum];
            m_RightRecordImage.sprite = m_listRecordingSprite[iSubscriptNum];
            iSubscriptNum += 1;
        }

        /// <summary>
        /// 开始录音功能
        /// </summary>
        private void BeginRecord()
        {
            if (m_CanRecord == true)
            {
                // Without a capture device nothing is started, and a tip is shown instead.
                if (Singleton<GVoiceManager>.Instance.GetDevices() == null || Singleton<GVoiceManager>.Instance.GetDevices().Length == 0)
                {
                    GHelp.addSystemTips(EMInfoPos.Fixed, "未能找到录音设备，不能进行录音");
                    return;
                }
                if (m_RecordTime <= 0)
                {
                    m_RecordTime = 60;
                }
                // Hides any pending tip and stops its timer before recording begins.
                StopRecordTip();
                SetRecordFillAmount(0);
                iSubscriptNum = 0;
                // Progress restarts at one tick's worth (1000); the first timer 4 tick raises it
                // to 2000.
                iRecordNum = 1000;
                SetRecordImageState(true);
                GlobalGame.Instance.TimerManager.AddTimer(this, 4, 100, "RecordWidget:添加音频动画");
                // m_isRecording is set before timer 1 is added, because timer 1 only counts down
                // while it is true.
                m_isRecording = true;
                iNowTime = m_RecordTime;
                GlobalGame.Instance.TimerManager.AddTimer(this, 1, 1000, "RecordWidget:添加录音计时器");
                // Start time used by the minimum-length check in RecordOver.
                m_StartRecordTime = DateTime.Now;
                Singleton<GVoiceManager>.Instance.StartRecording();
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Release()
        {
            // Stops the microphone only if a take is still running.
            if (m_isRecording)
            {
                Singleton<GVoiceManager>.Instance.StopRecording();
            }
            m_RecordTime = 0;
            m_isRecording = false;
            m_NowTipTime = 0;
            iNowTime = 0;
            m_RecordVoiceId = 0;
            m_VoiceFileName = "";
            m_AudioClip = null;
            byAudioData = null;
            m_VoiceContent = "";
            strSaveFilePath = "";
            iSubscriptNum = 0;
            iRecordNum = 0;
            GlobalGame.Instance.TimerManager.RemoveTimer(this, 1);
            GlobalGame.Instance.TimerManager.RemoveTimer(this, 2);
            GlobalGame.Instance.TimerManager.RemoveTimer(this, 3);
            GlobalGame.Instance.TimerManager.RemoveTimer(this, 4);

        }
    }
    /// <summary>
    /// Settings passed to Init. m_RecordTime sets the limit, isSaveRecord chooses upload,
    /// RecordOverBack receives file name, bytes and clip, and InterpretOverBack receives the
    /// recognised text.
    /// </summary>
    public class ComRecordDef
    {
        public int m_TipsAppearTime;
        public int m_RecordTime;
        public bool isSaveRecord;
        public Action<string, byte[], AudioClip> RecordOverBack;
        public Action<string> InterpretOverBack;
    }
}
