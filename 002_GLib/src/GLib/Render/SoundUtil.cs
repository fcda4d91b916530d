/*
 * Wraps the audio manager with static helpers for scene background music and for voice clips, plus
 * a UI component that plays a sound on a chosen pointer or lifecycle event. Scene music calls read
 * the map's BackgroundMusic string and send play, stop, pause or resume events to
 * AudioAssetManager. They keep the playing track id in m_sAudioAssetId, where 0 means nothing is
 * tracked. Voice calls take the id from the caller and keep no state. Some calls take their event
 * objects from GSpawnPool and return them afterward; others create new ones each time.
 */
using GLib.Common;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GLib.Render
{
    public static class SoundUtil
    {
        /// <summary>
        /// Id of the scene track last started by ChangeSceneBgMusic or PlaySceneBgMusic.
        /// StopSceneMusic resets it to 0, and pause and resume do nothing while it is 0 or less.
        /// </summary>
        private static int m_sAudioAssetId = 0;
        /// <summary>
        /// Sends a stop for the given id with the scene background tag and a 0.1 second fade-out,
        /// returns the pooled event, and clears the tracked id. Callers pass m_sAudioAssetId even
        /// when it is already 0.
        /// </summary>
        private static void StopSceneMusic(int audiID)
        {
            gamelogic_StopMusic tEvent = GSpawnPool.Instance.GetObjectItem<gamelogic_StopMusic>();
            tEvent.Tag = AudioTagClass.SceneBackground;
            tEvent.fadeOutTime = 0.1f;
            tEvent.destory = true;
            tEvent.audioAssetId = audiID;
            AudioAssetManager.Instance.StopAudio(tEvent);
            GSpawnPool.Instance.RecycleObjectItemToCaches<gamelogic_StopMusic>(tEvent);
            m_sAudioAssetId = 0;
        }

        /// <summary>
        /// Stops the current track, then plays the map's track with a five second fade-in and
        /// records its id, so pause and resume can find this track.
        /// </summary>
        public static void ChangeSceneBgMusic(int mapId)
        {
            // The map's music string gives the track id; a map with no music string leaves
            // silence.
            IMapInfoCenter objCenter = GlobalGame.Instance.SchemeCenter.GetMapInfo();
            MapInfoDef objDef = objCenter.GetMapInfoByID(mapId);
            if (null == objDef)
            {
                StopSceneMusic(m_sAudioAssetId);
                return;
            }
            // Unlike PlaySceneBgMusic, this sends a stop even when no track is tracked.
            StopSceneMusic(m_sAudioAssetId);
            if (string.IsNullOrEmpty(objDef.BackgroundMusic))
            {
                return;
            }
            gamelogic_PlayMusic tEvent = GSpawnPool.Instance.GetObjectItem<gamelogic_PlayMusic>();
            // Only the text before the first underscore is read as the id. Volume is fixed at 0.5
            // here, so any volume part of the string is ignored. A non-numeric id part makes
            // int.Parse throw after the old track has already been stopped.
            tEvent.audioAssetId = int.Parse(objDef.BackgroundMusic.Split('_')[0]);                // 音乐ID
            tEvent.fadeInTime = 5.0f;          // 音量渐入时间，在5秒内逐渐调到目标音量，小于等于0秒表示直接播放到目标音量
            tEvent.loop = true;                     // 是否循环播放
            tEvent.followListener = true;           // 是否跟随监听者
            tEvent.Tag1 = AudioTagClass.AudioMusic;                 // 音频类型1
            tEvent.Tag2 = AudioTagClass.SceneBackground;                 // 音频类型2
            tEvent.volume = 0.5f;
            AudioAssetManager.Instance.PlayAudio(tEvent);
            m_sAudioAssetId = tEvent.audioAssetId;
            // The pooled event goes back to GSpawnPool only after PlayAudio has run and its id has
            // been copied.
            GSpawnPool.Instance.RecycleObjectItemToCaches<gamelogic_PlayMusic>(tEvent);
        }

        /// <summary>
        /// Called by SceneManager when a load starts. Stops the tracked track, then starts the
        /// map's track with a 0.1 second fade-in and a volume read from the music string.
        /// </summary>
        public static void PlaySceneBgMusic(int mapId)
        {
            IMapInfoCenter objCenter = GlobalGame.Instance.SchemeCenter.GetMapInfo();
            MapInfoDef objDef = objCenter.GetMapInfoByID(mapId);
            if(null == objDef)
            {
                StopSceneMusic(m_sAudioAssetId);
                return;
            }
            // A zero id skips the stop, so entering a map from silence sends no stop event.
            if (m_sAudioAssetId != 0)
            {
                StopSceneMusic(m_sAudioAssetId);
            }

            if (string.IsNullOrEmpty(objDef.BackgroundMusic))
            {
                if (m_sAudioAssetId > 0) StopSceneMusic(m_sAudioAssetId);
                return;
            }
            // The string needs an id and a volume separated by '_'. For example, 1001_0.8 gives id
            // 1001 and volume 0.8. With no underscore, reading index 1 throws.
            string[] sBgMusicIdList = objDef.BackgroundMusic.Split('_');   // 背景音乐ID_音量
            gamelogic_PlayMusic tEvent = new gamelogic_PlayMusic();
            tEvent.audioAssetId = int.Parse(sBgMusicIdList[0]);                // 音乐ID
            tEvent.fadeInTime = 0.1f;          // 音量渐入时间，小于等于0秒表示直接播放到目标音量
            tEvent.loop = true;                     // 是否循环播放
            tEvent.followListener = true;           // 是否跟随监听者
            tEvent.Tag1 = AudioTagClass.AudioMusic;                 // 音频类型1
            tEvent.Tag2 = AudioTagClass.SceneBackground;                 // 音频类型2
            // Invariant culture makes '.' the decimal separator whatever the device locale.
            tEvent.volume = float.Parse(sBgMusicIdList[1], CultureInfo.InvariantCulture);
            // The id is recorded before PlayAudio is called, and this event is newly built rather
            // than taken from the pool.
            m_sAudioAssetId = tEvent.audioAssetId;
            AudioAssetManager.Instance.PlayAudio(tEvent);
        }
       
        /// <summary>
        /// Acts only on the tracked scene track; when nothing is tracked it does nothing.
        /// </summary>
        public static void PauseSceneBGMusic()
        {
            if (m_sAudioAssetId > 0)
            {
                gamelogic_PauseMusic tEvent = new gamelogic_PauseMusic();
                tEvent.audioAssetId = m_sAudioAssetId;
                AudioAssetManager.Instance.PauseAudio(tEvent);
            }
        }

        /// <summary>
        /// Resumes the same tracked id that PauseSceneBGMusic paused; it does nothing when nothing
        /// is tracked.
        /// </summary>
        public static void ResumeSceneBGMusic()
        {
            if (m_sAudioAssetId > 0)
            {
                gamelogic_ResumeMusic tEvent = new gamelogic_ResumeMusic();
                tEvent.audioAssetId = m_sAudioAssetId;
                AudioAssetManager.Instance.ResumeMusic(tEvent);
            }
        }

        /// <summary>
        /// Stops by the scene background tag with a 2 second fade. It does not touch
        /// m_sAudioAssetId, so pause and resume still target the last tracked id. The map lookup
        /// only decides whether the id field is set to 0 explicitly; a stop is sent either way.
        /// </summary>
        public static void StopSceneBgMusic(int mapId)
        {
            gamelogic_StopMusic tEvent = new gamelogic_StopMusic();
            tEvent.Tag = AudioTagClass.SceneBackground;                      // 音频类型，因为这个停止只是停止场景的背景音乐，不会去影响怪物的或者其他物体的音效
            tEvent.fadeOutTime = 2f;        // 停止播放时音量渐出时间，小于等于0秒表示直接停止播放
            tEvent.destory = true;                  // 是否删除，或者暂时放入对象池继续利用

            IMapInfoCenter objCenter = GlobalGame.Instance.SchemeCenter.GetMapInfo();
            MapInfoDef objDef = objCenter.GetMapInfoByID(mapId);
            if (null == objDef)
            {
                AudioAssetManager.Instance.StopAudio(tEvent);
                return;
            }
            tEvent.audioAssetId = 0;
            AudioAssetManager.Instance.StopAudio(tEvent);
        }

        /// <summary>
        /// Ids of 0 or below are ignored. The voice plays with the same tags as scene music and its
        /// id is not stored, so the caller must keep the id to pause, resume or stop it.
        /// </summary>
        public static void PlayVoice(int audioAssetID,bool isLoop,float volume)
        {
            if(0>=audioAssetID)
            {
                return;
            }
            gamelogic_PlayMusic tEvent = new gamelogic_PlayMusic();
            tEvent.audioAssetId = audioAssetID;    // 音乐ID
            tEvent.fadeInTime = 0.1f;          // 音量渐入时间，小于等于0秒表示直接播放到目标音量
            tEvent.loop = isLoop;                     // 是否循环播放
            tEvent.followListener = true;           // 是否跟随监听者
            tEvent.Tag1 = AudioTagClass.AudioMusic;                 // 音频类型1
            tEvent.Tag2 = AudioTagClass.SceneBackground;                 // 音频类型2
            tEvent.volume = volume;
            AudioAssetManager.Instance.PlayAudio(tEvent);
        }

        /// <summary>
        /// Pauses a caller-held id; ids of 0 or less do nothing.
        /// </summary>
        public static void PauseVocieMusic(int audioAssetID)
        {
            if(audioAssetID>0)
            {
                gamelogic_PauseMusic pauseevent = new gamelogic_PauseMusic();
                pauseevent.audioAssetId = audioAssetID;
                AudioAssetManager.Instance.PauseAudio(pauseevent);
            }
        }

        /// <summary>
        /// Resumes a caller-held id; ids of 0 or less do nothing.
        /// </summary>
        public static void ResumeVoiceMusic(int audioAssetID)
        {
            if(audioAssetID>0)
            {
                gamelogic_ResumeMusic resumeevent = new gamelogic_ResumeMusic();
                resumeevent.audioAssetId = audioAssetID;
                AudioAssetManager.Instance.ResumeMusic(resumeevent);
            }
        }
      

        /// <summary>
        /// Uses a pooled event with a 0.1 second fade and the scene background tag, then returns it
        /// to the pool.
        /// </summary>
        public static void StopVoice(int audioAssetID)
        {
            if(0>=audioAssetID)
            {
                return;
            }
            gamelogic_StopMusic tEvent = GSpawnPool.Instance.GetObjectItem<gamelogic_StopMusic>();
            tEvent.Tag = AudioTagClass.SceneBackground;                      // 音频类型，因为这个停止只是停止场景的背景音乐，不会去影响怪物的或者其他物体的音效
            tEvent.fadeOutTime = 0.1f;        // 停止播放时音量渐出时间，小于等于0秒表示直接停止播放
            tEvent.destory = true;                  // 是否删除，或者暂时放入对象池继续利用
            tEvent.audioAssetId = audioAssetID;          // 音乐ID，音乐ID和Tag类型，只要两种类型满足其中一种，则遵照规则停止播放，两种类型都满足，则优先使用音乐ID
            AudioAssetManager.Instance.StopAudio(tEvent);
            GSpawnPool.Instance.RecycleObjectItemToCaches<gamelogic_StopMusic>(tEvent);
        }
    }

    /// <summary>
    /// When the event chosen by trigger occurs, plays either an inspector clip or an audio asset
    /// id, limited by coldTime.
    /// </summary>
    [AddComponentMenu("UI/Play Sound (GL)")]
    public class UIPlaySound : MonoBehaviour, IPointerEnterHandler, IPointerClickHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, ISelectHandler
    {
        /// <summary>
        /// Which event will trigger the sound to play.
        /// </summary>

        public enum Trigger
        {
            OnClick,
            OnMouseOver,
            OnMouseOut,
            OnPress,
            OnRelease,
            OnSelect,
            OnEnable,
            OnDisable,
        }

        /// <summary>
        /// Only the handler matching this value plays; every other handler does nothing.
        /// </summary>
        public Trigger trigger = Trigger.OnClick;
        public AudioClip audioClip;
        public int audioAssetId;

        /// <summary>
        /// Volume and pitch are passed unchanged into each play event.
        /// </summary>
        [Range(0f, 1f)]
        public float volume = 1f;
        [Range(0f, 2f)]
        public float pitch = 1f;

        public float coldTime = 0f;  //cold time to avoid fast play the sound on fast press buttons. 

        bool mIsOver = false;

        /// <summary>
        /// Real time of the last successful play. It starts at 0, so a nonzero coldTime also blocks
        /// plays during the first coldTime seconds after startup.
        /// </summary>
        float lastPlayTime = 0f;

        /// <summary>
        /// False when this component is disabled or when a Selectable on the same object is not
        /// interactable. No Selectable counts as playable.
        /// </summary>
        private bool canPlay
        {
            get
            {
                if (!enabled) return false;
                Selectable sel = GetComponent<Selectable>();
                return sel == null || sel.interactable;
            }
        }

        /// <summary>
        /// The enable and disable triggers skip canPlay, so they play even on a non-interactable
        /// Selectable.
        /// </summary>
        private void OnDisable()
        {
            if (trigger == Trigger.OnDisable)
            {
                Play();
            }
        }

        private void OnEnable()
        {
            if (trigger == Trigger.OnEnable)
            {
                Play();
            }
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (canPlay && trigger == Trigger.OnMouseOver)
            {
                Play();
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (canPlay && trigger == Trigger.OnPress)
            {
                Play();
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (canPlay && trigger == Trigger.OnMouseOut)
            {
                Play();
            }
        }
        
        public void OnPointerClick(PointerEventData eventData)
        {
            if (canPlay && trigger == Trigger.OnClick)
            {
                Play();
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (canPlay && trigger == Trigger.OnRelease)
            {
                Play();
            }
        }

        public void OnSelect(BaseEventData eventData)
        {
            if (canPlay && trigger == Trigger.OnSelect)
            {
                Play();
            }
        }

        /// <summary>
        /// Play the clip.
        /// </summary>

        public void Play()
        {
            // The cooldown uses unscaled real time, so changes to time scale do not affect it.
            // Example: with coldTime 0.2 and the last play at 10.0, a call at 10.1 returns and a
            // call at 10.2 plays.
            if (Time.realtimeSinceStartup< lastPlayTime+coldTime)
            {
                return;
            }

            
            gamelogic_PlayMusic tEvent = new gamelogic_PlayMusic();
            tEvent.followListener = true;           // 是否跟随监听者
            tEvent.followTransform = AudioAssetManager.Instance.findAudioListener();
            tEvent.volume = this.volume;
            tEvent.pitch = this.pitch;
            // An assigned clip takes priority over the id. With neither set, the method returns
            // before lastPlayTime changes, so no cooldown starts.
            if (null == audioClip)
            {
                if (audioAssetId == 0)
                {
                    return;
                }
                tEvent.audioAssetId = audioAssetId;                // 音乐ID
                AudioAssetManager.Instance.PlayAudio(tEvent);
            }
            else
            {
                tEvent.clip = audioClip;
                AudioAssetManager.Instance.PlayAudio(tEvent);
            }
            lastPlayTime = Time.realtimeSinceStartup;
        }
    }

}
