/*
 * Plays, pauses, resumes, stops and re-levels game audio identified by a numeric asset ID or by a
 * directly supplied clip. LoadAudioAD reads the on/off preferences and starts a coroutine that
 * fills an ID-to-path map from a record asset. Every ID-based play waits in CorPlayAudio until
 * that map is flagged loaded, then fetches the asset from ResourceCaches and hands it to a
 * callback. Music gets its own new GameObject with an AudioTagComponent, while sounds either
 * attach to a follow target or play at a point. Stop, pause and resume requests find live sources
 * through AudioTagComponent's registry by ID, by tag or all at once, and volume is recomputed from
 * base volume, category volume and a fade multiplier held in AudioPlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GLib.Common;
using GLib;

namespace GLib.Render
{
    public class AudioAssetManager : Singleton<AudioAssetManager>
    {
        /// <summary>
        /// Receives the loaded asset, or null when the cache request yields none;
        /// PlayMusicOnAssetLoaded drops a null asset.
        /// </summary>
        public delegate void OnAudioAssetLoaded(AudioAssetObject audioAsset);

        /// <summary>
        /// Set false at the start of LoadAudioAD and true once the record map is filled, even if
        /// the record asset failed to load. CorPlayAudio blocks on it, so plays requested before
        /// loading finishes wait, and if LoadAudioAD is never called they wait forever.
        /// </summary>
        bool m_bInitLoad = false;

        /// <summary>
        /// Maps audio asset ID to resource path and is rebuilt from the record asset on each
        /// LoadAudioAD; stop requests also use it to find a music asset's cache entry.
        /// </summary>
        Dictionary<int, string> m_AudioAssetMap = new Dictionary<int, string>();

        //在这个资源里面保存所有的AudioAssetsID和路径
        const string RecordFilePath = "ScriptableObject/Audio/AudioAssetRecords";
        /// <summary>
        /// Resets the loaded flag so new plays wait for the fresh map, applies the on/off switches,
        /// then starts the asynchronous record load on the global coroutine runner.
        /// </summary>
        public void LoadAudioAD()
        {
            m_bInitLoad = false;
            // Missing preference keys default to 1, meaning on. The locals are crossed twice, so
            // in effect soundEnabled takes the SoundOn preference and musicEnabled the MusicOn
            // one.
            bool soundSwitch = (PlayerPrefs.GetInt(ConfigControlDef.ConfigOptionBool.MusicOn.ToString(), 1) > 0);
            bool musicSwitch = (PlayerPrefs.GetInt(ConfigControlDef.ConfigOptionBool.SoundOn.ToString(), 1) > 0);
            AudioPlayerPrefs.soundEnabled = musicSwitch;
            AudioPlayerPrefs.musicEnabled = soundSwitch;
            GlobalGame.Instance.StartCoroutineEx(LoadAudioADAsync());
        }
        IEnumerator LoadAudioADAsync()
        {
            // Clearing first makes a repeated load rebuild the map rather than merge into it;
            // Dictionary.Add throws if the records hold a duplicate ID.
            m_AudioAssetMap.Clear();
            var req = GResources.LoadAsync<Object>(RecordFilePath, RunnablePriority.Important, true);
            yield return req;

            // The cast yields null if the loaded object is not an AssetRecordsData, which leaves
            // the map empty.
            AssetRecordsData data = req.asset as AssetRecordsData;

            req.Recycle();

            
            if (data != null)
            {
                for (int i = 0; i < data.assetRecords.Count; i++)
                {
                    m_AudioAssetMap.Add(data.assetRecords[i].id, data.assetRecords[i].path);
                }
            }
            // Set even when data is null, so waiting plays continue and simply find no path.
            m_bInitLoad = true;
            
            // The record asset is only needed to build the map, so it is unloaded once its entries
            // are copied.
            GResources.UnLoad(RecordFilePath, false);
        }
        /// <summary>
        /// Lazily created by findAudioListener; _StopAudio clears it when destroying a source, so a
        /// later call creates a fresh one.
        /// </summary>
        GameObject m_audioParent;

        /// <summary>
        /// Waits for the record map, resolves the ID to a path and loads the AudioAssetObject
        /// through ResourceCaches. An unknown ID or empty path ends the coroutine without calling
        /// the callback. The isDone loop keeps waiting until the request has completed, and the
        /// request is recycled only after the callback has run.
        /// </summary>
        IEnumerator CorPlayAudio(int audioId, OnAudioAssetLoaded callback)
        {
            yield return new WaitUntil(() => m_bInitLoad);
            string assetPath;
            m_AudioAssetMap.TryGetValue(audioId, out assetPath);
            if (!string.IsNullOrEmpty(assetPath))
            {
                var req = MonoBehaviourEX<ResourceCaches>.Instance.GetResourceAsync<AudioAssetObject>(assetPath);
                yield return req;
                while (!req.isDone)
                    yield return null;

                callback(req.asset);
                req.Recycle();
            }
        }

        /// <summary>
        /// Returns a shared child of the main camera named AudioParent, creating it on first use,
        /// so followListener audio is parented to the camera.
        /// </summary>
        public Transform findAudioListener()
        {
            if(m_audioParent == null)
            {
                m_audioParent = new GameObject("AudioParent");
                m_audioParent.transform.parent = MonoBehaviourEX<GlobalQualitySetting>.Instance.MainCamera.transform;
            }
            return m_audioParent.transform;
        }
        /// <summary>
        /// The callback runs on a later frame, after the record map is loaded and the asset
        /// fetched, and never runs for an unknown ID.
        /// </summary>
        public void LoadAudioAsset(int audioId, OnAudioAssetLoaded callback)
        {
            GlobalGame.Instance.StartCoroutineEx(CorPlayAudio(audioId, callback));
        }
        /// <summary>
        /// An asset without a clip is dropped. If both flags are set, the clip is played once as
        /// music and once as a sound.
        /// </summary>
        public void PlayMusicOnAssetLoaded(gamelogic_PlayMusic playAudio, AudioAssetObject audioAsset)
        {
            if (null == audioAsset || null == audioAsset.audioClip)
                return;

            if (playAudio.isMusic)
            {
                PlayMusicOnAssetLoad(playAudio, audioAsset);
            }

            if(playAudio.isSound)
            {
                PlaySoundOnAssetLoad(playAudio, audioAsset);
            }
        }
        /// <summary>
        /// Requests with neither an asset ID nor a clip are ignored. followListener replaces any
        /// given followTransform with the camera child. A direct clip is played immediately and
        /// only as a sound; isMusic is not consulted on that path.
        /// </summary>
        public void PlayAudio(gamelogic_PlayMusic playAudio)
        {
            if (playAudio == null || (playAudio.audioAssetId == 0 && null == playAudio.clip))
            {
                return;
            }

            if (playAudio.followListener)
            {
                playAudio.followTransform = findAudioListener();
                if (null == playAudio.followTransform)
                {
                    return;
                }
            }

            if (null != playAudio.clip)
            {
                if(playAudio.isSound)
                    PlaySoundClip(playAudio, playAudio.clip);
                return;
            }

            
            // The load completes on a later frame, so the callback gets its own copy made now, and
            // later changes to the caller's request object do not reach it.
            var cash = DeepCopyPlayMusic(playAudio);
            LoadAudioAsset(playAudio.audioAssetId, (AudioAssetObject audioAsset) => PlayMusicOnAssetLoaded(cash, audioAsset));
        }

        /// <summary>
        /// Copies field by field into a new request; reference fields such as clip and
        /// followTransform are shared with the source, not cloned.
        /// </summary>
        gamelogic_PlayMusic DeepCopyPlayMusic(gamelogic_PlayMusic src)
        {
            gamelogic_PlayMusic dst = new gamelogic_PlayMusic();
            dst.audioAssetId = src.audioAssetId;
            dst.clip = src.clip;

            dst.Tag1 = src.Tag1;
            dst.Tag2 = src.Tag2;
            dst.Tag3 = src.Tag3;

            dst.loop = src.loop;

            dst.volume = src.volume;
            dst.pitch = src.pitch;
            dst.priority = src.priority;

            dst.fadeInTime = src.fadeInTime;

            dst.followListener = src.followListener;
            dst.followTransform = src.followTransform;
            dst.playPosition = src.playPosition;
            dst.exludeMutiply = src.exludeMutiply;
            return dst;
        }

        /// <summary>
        /// 暂停音效事件
        /// </summary>
        /// <param name="pauseMusic"></param>
        void _PauseAudio(gamelogic_PauseMusic pauseMusic, AudioTagComponent compTag)
        {
            // An inactive object is handed to DelayPauseAudio to be handled on later frames
            // instead of being paused now.
            var source = compTag.audioSource;
            if (!source.gameObject.activeInHierarchy)
            {
                GlobalGame.Instance.StartCoroutineEx(DelayPauseAudio(source));
                return;
            }

            if (source && source.isPlaying)
            {
                // With checkLoop, only looping sources are paused; one-shot sounds are left to finish.
                if ( !pauseMusic.checkLoop || source.loop)
                {
                    source.Pause();                    
                }
            }
        }

        /// <summary>
        /// Polls once per frame and exits if the source is destroyed. Once its object is active, it
        /// pauses the source if it is playing and looping; checkLoop is not consulted here.
        /// </summary>
        IEnumerator DelayPauseAudio(AudioSource source)
        {
            do
            {
                if (null == source)
                    yield break;

                yield return null;

            } while (null != source && !source.gameObject.activeInHierarchy);

            if(null!=source && source.isPlaying)
            {
                if (source.loop)
                {
                    source.Pause();
                }
            }
        }

        /// <summary>
        /// 停止音效事件
        /// </summary>
        /// <param name="stopMusic"></param>
        void _StopAudio(gamelogic_StopMusic stopMusic, AudioTagComponent compTag)
        {
            var source = compTag.audioSource;
            if (null == source)
                return;

            // With a positive fadeOutTime, the source is faded by an AudioFadeComponent, which is
            // reused or added, and if destory is set its object is destroyed after that many
            // seconds. Otherwise it is stopped and its clip cleared at once.
            if(stopMusic.fadeOutTime > 0)
            {
                var fadeComp = source.GetComponent<AudioFadeComponent>();
                if (null == fadeComp)
                {
                    fadeComp = source.gameObject.AddComponent<AudioFadeComponent>();
                }
                fadeComp.FadeOutTime = stopMusic.fadeOutTime;
                fadeComp.FadeOut();

                if (stopMusic.destory)
                {
                    m_audioParent = null;
                    GameObject.Destroy(source.gameObject, stopMusic.fadeOutTime);
                }

            }
            else
            {
                source.Stop();
                source.clip = null;
                if (stopMusic.destory)
                {
                    m_audioParent = null;
                    GameObject.Destroy(source.gameObject);
                }
             }


            // After stopping, a music-tagged request also drops the cache entry for the
            // component's asset path, looked up by its audioAssetID; IDs absent from the map are
            // skipped.
            if(!string.IsNullOrEmpty(stopMusic.Tag))
            {
                if(bMusicTag(stopMusic.Tag))
                {
                    string assetPath;
                    if (m_AudioAssetMap.TryGetValue(compTag.audioAssetID, out assetPath))
                    {
                        MonoBehaviourEX<ResourceCaches>.Instance.RemoveCache(assetPath, false);
                    }
                }
            }
        }
        /// <summary>
        /// Ignored when both Tag and audioAssetId are empty. With all, every registered component
        /// is stopped. Otherwise the first component with the ID is stopped, followed by every
        /// component matched by tag or clip name.
        /// </summary>
        public void StopAudio(gamelogic_StopMusic stopMusic)
        {
            if (stopMusic == null || (string.IsNullOrEmpty(stopMusic.Tag) && stopMusic.audioAssetId == 0))
            {
                return;
            }

            if (stopMusic.all)
            {
                var compTags = AudioTagComponent.AllMusic;
                foreach (var compTag in compTags)
                {
                    _StopAudio(stopMusic, compTag);
                }
            }
            else
            {
                if (stopMusic.audioAssetId != 0)
                {
                    var compTag = AudioTagComponent.FindByAudioID(stopMusic.audioAssetId);
                    if (compTag)
                    {
                        _StopAudio(stopMusic, compTag);
                    }
                }

                var comTags = AudioTagComponent.FindByTag(stopMusic.Tag);
                if (null != comTags && comTags.Count > 0)
                {
                    foreach (var compTag in comTags)
                    {
                        _StopAudio(stopMusic, compTag);
                    }
                }
            }
        }

        void ClearResource()
        {
            foreach (var key in m_AudioAssetMap)
            {
                MonoBehaviourEX<ResourceCaches>.Instance.RemoveCache(key.Value, false);
            }
        }


        /// <summary>
        /// Uses the same selection as StopAudio: all components, or else the first component with
        /// the ID followed by every tag match.
        /// </summary>
        public void PauseAudio(gamelogic_PauseMusic pauseAudio)
        {
            if (pauseAudio == null || (string.IsNullOrEmpty(pauseAudio.Tag) && pauseAudio.audioAssetId == 0))
            {
                return;
            }

            if (pauseAudio.all)
            {
                var allAudio = AudioTagComponent.AllMusic;
                foreach (var source in allAudio)
                {
                    _PauseAudio(pauseAudio, source);
                }
            }
            else
            {
                if(pauseAudio.audioAssetId != 0)
                {
                    var compTag = AudioTagComponent.FindByAudioID(pauseAudio.audioAssetId);
                    if(compTag)
                    {
                        _PauseAudio(pauseAudio,compTag);
                    }
                }

                var comTags = AudioTagComponent.FindByTag(pauseAudio.Tag);
                if(null != comTags && comTags.Count > 0)
                {
                    foreach(var compTag in comTags)
                    {
                        _PauseAudio(pauseAudio, compTag);
                    }
                }
            }
        }

        /// <summary>
        /// UnPause is applied only to a source that is not currently playing.
        /// </summary>
        void _ResumeMusic(gamelogic_ResumeMusic resumeMusic, AudioTagComponent compTag)
        {
            var source = compTag.audioSource;
            if(source)
            {
                if(!source.isPlaying)
                    source.UnPause();
            }
        }

        /// <summary>
        /// 恢复播放事件
        /// </summary>
        /// <param name="resumeMusic"></param>
        public void ResumeMusic(gamelogic_ResumeMusic resumeMusic)
        {
            if (resumeMusic == null || (string.IsNullOrEmpty(resumeMusic.Tag) && resumeMusic.audioAssetId == 0))
            {
                return;
            }

            // With all, components whose category is switched off are skipped, and sound-tagged
            // ones are skipped too, so only music and other tags resume.
            if (resumeMusic.all)
            {
                var compTags = AudioTagComponent.AllMusic;
                foreach (var compTag in compTags)
                {
                    if (isSoundDisabled(compTag) || isMusicDisabled(compTag))
                        continue;

                    if (bSoundTag(compTag.AudioTag1))
                        continue;

                    _ResumeMusic(resumeMusic, compTag);
                }
            }
            else
            {
                // The ID match is resumed without checking the on/off switches.
                if (resumeMusic.audioAssetId != 0)
                {
                    var comTag = AudioTagComponent.FindByAudioID(resumeMusic.audioAssetId);
                    if (comTag)
                    {
                        _ResumeMusic(resumeMusic, comTag);
                    }
                }
                // A sound-tag request stops here, so tag-based resume never reaches sound-tagged
                // components.
                if (bSoundTag(resumeMusic.Tag))
                    return;

                var comTags = AudioTagComponent.FindByTag(resumeMusic.Tag);
                if (null != comTags && comTags.Count > 0)
                {
                    foreach (var comTag in comTags)
                    {
                        _ResumeMusic(resumeMusic, comTag);
                    }
                }
            }

        }

        /// <summary>
        /// Tag checks are exact string matches against the AudioTagClass constants.
        /// </summary>
        bool bSoundTag(string tag)
        {
            return tag == AudioTagClass.AudioSound;
        }
        bool bAudioVoice(string tag)
        {
            return tag == AudioTagClass.DialogVoice;
        }

        bool bMusicTag(string tag)
        {
            return tag == AudioTagClass.AudioMusic;
        }

        /// <summary>
        /// Recomputes the live volume from the component's stored base volume. Sound-tagged sources
        /// are multiplied by soundVolume and the sound fade, music-tagged ones by musicVolume and
        /// the music fade, and any other tag keeps the base. Example: base 0.8, musicVolume 0.5 and
        /// fadeMusicMultiply 0.5 give 0.8 × 0.5 × 0.5 = 0.2.
        /// </summary>
        void _SetAudioVolume(AudioTagComponent compTag,string tag)
        {
            var source = compTag.audioSource;
            if(source)
            {
                var volume = compTag.audioVolume;
                if (bSoundTag(tag))
                {
                    volume *= AudioPlayerPrefs.soundVolume * AudioPlayerPrefs.fadeSoundMultiplay;
                }
                if(bMusicTag(tag))
                {
                    volume *= AudioPlayerPrefs.musicVolume * AudioPlayerPrefs.fadeMusicMultiply;
                }
                source.volume = volume;
            }
        }
        /// <summary>
        /// Stores the new category volume for the request's tag. Existing sources are re-levelled
        /// only when all is set; otherwise the value takes effect for audio started later.
        /// </summary>
        public void SetAudioVolume(gamelogic_SetSoundVolume setAudioVolume)
        {
            if (setAudioVolume == null || (string.IsNullOrEmpty(setAudioVolume.Tag) && setAudioVolume.audioAssetId == 0))
            {
                return;
            }

            if(bSoundTag(setAudioVolume.Tag))
            {
                AudioPlayerPrefs.soundVolume = setAudioVolume.volume;
            }
			
            if(bMusicTag(setAudioVolume.Tag))
            {
                AudioPlayerPrefs.musicVolume = setAudioVolume.volume;
            }

            var allAudio = AudioTagComponent.AllMusic;
            foreach (var source in allAudio)
            {
                if (null != source)
                {
                    if (setAudioVolume.all)
                    {
                        _SetAudioVolume(source, source.AudioTag1);
                    }
                }
            }
        }
        /// <summary>
        /// Sets the fade multiplier for both categories when all is set, or for the request's tag
        /// otherwise, then re-levels the affected sources. Example: Tag music with fadeMutiply 0.3
        /// sets fadeMusicMultiply to 0.3, and a music source with base 1 and musicVolume 0.5 drops
        /// to 0.15.
        /// </summary>
        public void FadeAudio(gamelogic_FadeAudio fadeAudio)
        {
            if (fadeAudio == null || (string.IsNullOrEmpty(fadeAudio.Tag) && fadeAudio.fadeAssetId == 0))
            {
                return;
            }
            if (fadeAudio.all)
            {
                AudioPlayerPrefs.fadeSoundMultiplay = fadeAudio.fadeMutiply;
                AudioPlayerPrefs.fadeMusicMultiply = fadeAudio.fadeMutiply;
            }
            else
            {
                if( bMusicTag(fadeAudio.Tag) )
                {
					AudioPlayerPrefs.fadeMusicMultiply = fadeAudio.fadeMutiply;
                }
                if(bSoundTag(fadeAudio.Tag))
                {
					AudioPlayerPrefs.fadeSoundMultiplay = fadeAudio.fadeMutiply;
                }
            }

            var allAudio = AudioTagComponent.AllMusic;
            foreach (var tagComp in allAudio)
            {
                //过滤排除的tag
                if (fadeAudio.excludeAssetId == tagComp.audioAssetID && tagComp.hasTag(fadeAudio.Tag))
                    continue;

                // A source is skipped above only when its ID equals excludeAssetId and it also
                // carries the request's tag. With all, every other source is re-levelled whatever
                // its tag; otherwise only tag or fadeAssetId matches are re-levelled.
                if (fadeAudio.all)
                {
                    _SetAudioVolume(tagComp, tagComp.AudioTag1);
                    continue;
                }

                if (tagComp.hasTag(fadeAudio.Tag) || tagComp.audioAssetID == fadeAudio.fadeAssetId)
                {
                    _SetAudioVolume(tagComp, tagComp.AudioTag1);
                }
            }
        }
        /// <summary>
        /// Turns an on/off switch into a tag-based resume or pause request.
        /// </summary>
        void OnStateChanged(string tag,bool bOn)
        {
            if(bOn)
            {
                var resumeMusic = new gamelogic_ResumeMusic();
                resumeMusic.Tag = tag;
                instance.ResumeMusic(resumeMusic);
            }
            else
            {
                var resumeMusic = new gamelogic_PauseMusic();
                resumeMusic.Tag = tag;
                instance.PauseAudio(resumeMusic);
            }
        }
        /// <summary>
        /// Handles only the music and sound tags, and only when the requested state differs from
        /// the stored flag, so repeating the same state does nothing.
        /// </summary>
        public void SetAudioState(gamelogic_SetAudioState audioOnOff)
        {
            if( AudioTagClass.AudioMusic == audioOnOff.tag )
            {
                if(AudioPlayerPrefs.musicEnabled != audioOnOff.bOn)
                {
                    OnStateChanged(audioOnOff.tag, audioOnOff.bOn);
                    AudioPlayerPrefs.musicEnabled = audioOnOff.bOn;
                }
            }
            else if(AudioTagClass.AudioSound == audioOnOff.tag)
            {
                if(AudioPlayerPrefs.soundEnabled != audioOnOff.bOn)
                {
                    OnStateChanged(audioOnOff.tag, audioOnOff.bOn);
                    AudioPlayerPrefs.soundEnabled = audioOnOff.bOn;
                }
            }
        }

        /// <summary>
        /// Only AudioTag1 decides the category, so a switch-off affects only components whose first
        /// tag is the sound tag; the music check below works the same way.
        /// </summary>
        bool isSoundDisabled(AudioTagComponent tagComp)
        {
            return !AudioPlayerPrefs.soundEnabled && tagComp.AudioTag1 == AudioTagClass.AudioSound;
        }

        bool isMusicDisabled(AudioTagComponent tagComp)
        {
            return !AudioPlayerPrefs.musicEnabled  && tagComp.AudioTag1 == AudioTagClass.AudioMusic;
        }

        /// <summary>
        /// Writes all playback settings onto the source; loop defaults to true.
        /// </summary>
        void InitAudio(AudioSource src, AudioClip clip, float volume, bool loop = true, float pitch = 1f, int priority = 0)
        {
            src.clip = clip;
            src.volume = volume;
            src.pitch = pitch;
            src.priority = priority;
            src.loop = loop;
        }

        /// <summary>
        /// Copies tags, ID and base volume onto the component; the audioVolume setter clamps the
        /// volume into 0..1.
        /// </summary>
        void initCompTag(AudioTagComponent compTag, gamelogic_PlayMusic playMusic)
        {
            compTag.AudioTag1 = playMusic.Tag1;
            compTag.AudioTag2 = playMusic.Tag2;
            compTag.AudioTag3 = playMusic.Tag3;

            compTag.audioVolume = playMusic.volume;
            compTag.audioAssetID = playMusic.audioAssetId;
        }


        /// <summary>
        /// Creates a dedicated GameObject for each music play and registers it through
        /// AudioTagComponent. Example: request volume 0.8, musicVolume 0.5 and fadeMusicMultiply 1
        /// give a start volume of 0.4.
        /// </summary>
        void PlayMusicClip(gamelogic_PlayMusic playMusic, AudioClip clip, string name, float pitch = 1f, int priority = 0)
        {
            // The source starts at musicVolume, which includes the category volume and fade.
            var musicVolume = playMusic.volume * AudioPlayerPrefs.musicVolume;
            if (!playMusic.exludeMutiply)
            {
                musicVolume *= AudioPlayerPrefs.fadeMusicMultiply;
            }

            var gameObj = new GameObject(name);
            var compTag = AudioTagComponent.Attach(gameObj);
            initCompTag(compTag, playMusic);

            InitAudio(compTag.audioSource, clip, musicVolume, playMusic.loop, pitch, priority);

            // The fade component sets the source to 0 in its Start and ramps it up to musicVolume
            // over fadeInTime.
            if(playMusic.fadeInTime > 0)
            {
                AudioFadeComponent.Create(gameObj, playMusic.fadeInTime, 0, musicVolume);
            }

            if (null != playMusic.followTransform)
            {
                gameObj.transform.SetParent(playMusic.followTransform);
                gameObj.transform.localPosition = Vector3.zero;
            }
            compTag.audioSource.Play();

            // When music is switched off, the source is still started and then paused, so a later
            // resume can continue it.
            if (isMusicDisabled(compTag))
            {
                compTag.audioSource.Pause();
            }
        }

        void PlayMusicOnAssetLoad(gamelogic_PlayMusic playAudio, AudioAssetObject audioAsset)
        {
            PlayMusicClip(playAudio,audioAsset.audioClip, audioAsset.name, audioAsset.pitch, audioAsset.priority);
        }

        /// <summary>
        /// With a follow target, the tag and a single AudioSource go on that target's own object,
        /// are reused by every sound sent to it, and get their tags overwritten by this request.
        /// Looping sounds replace the source's clip, while one-shots use PlayOneShot and leave the
        /// clip alone.
        /// </summary>
        void PlaySoundClip(gamelogic_PlayMusic playAudio, AudioClip clip, float pitch = 1f, int priority = 0) 
        {
            var musicVolume = playAudio.volume * AudioPlayerPrefs.soundVolume;
            if (!playAudio.exludeMutiply)
            {
                musicVolume *= AudioPlayerPrefs.fadeSoundMultiplay;
            }

            AudioTagComponent compTag = null;
            if (null != playAudio.followTransform)
            {
                compTag = AudioTagComponent.Attach(playAudio.followTransform.gameObject);
                initCompTag(compTag, playAudio);

                compTag.audioAssetID = playAudio.audioAssetId;
                compTag.audioSource.playOnAwake = false;

                // A switched-off sound has still updated the component's tags and ID before
                // returning here.
                if (isSoundDisabled(compTag))
                {
                    return;
                }

                if(playAudio.loop)
                {
                    InitAudio(compTag.audioSource, clip, musicVolume, playAudio.loop, pitch, priority);
                    compTag.audioSource.Play();
                }
                else
                {
                    compTag.audioSource.PlayOneShot(clip, musicVolume);
                }
                
            }
            else
            {
                // Without a follow target, the clip plays at playPosition through PlayClipAtPoint,
                // which uses its own temporary object. That object has no AudioTagComponent, so
                // this class cannot pause, stop or re-level it.
                if (!AudioPlayerPrefs.soundEnabled && playAudio.Tag1 == AudioTagClass.AudioSound)
                {
                    return;
                }
                AudioSource.PlayClipAtPoint(clip, playAudio.playPosition, musicVolume);
            }
        }

        void PlaySoundOnAssetLoad(gamelogic_PlayMusic playMusic, AudioAssetObject audioAsset)
        {
            PlaySoundClip(playMusic,audioAsset.audioClip, audioAsset.pitch, audioAsset.priority);
        }

        /// <summary>
        /// Checks only the first registered component with the ID; ID 0 and unknown IDs give false.
        /// </summary>
        public bool AudioIsPlay(int audioID)
        {
            AudioTagComponent comTag = AudioTagComponent.FindByAudioID(audioID);
            if(comTag == null)
            {
                return false;
            }
            else
            {
                return comTag.audioSource.isPlaying;
            }
        }
    }
}
