/*
 * Labels an AudioSource with up to three tags, an asset ID and a base volume, and keeps every live
 * instance in a static list, added in Awake and removed in OnDestroy. The static lookups scan that
 * list. AllMusic returns a copy so callers may destroy components while iterating, FindByTag
 * matches any tag or the clip name, and FindByAudioID returns the first ID match.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GLib.Render
{
    [AddComponentMenu("Audio/Audio Tag (GL)")]
    public class AudioTagComponent : MonoBehaviour
    {
        public string AudioTag1 = "";
        public string AudioTag2 = "";
        public string AudioTag3 = "";

        public AudioSource audioSource = null;

        private int m_audioAssetID = 0;
        protected float m_audioVolume = 1.0f;

        /// <summary>
        /// Returns an existing component unchanged. Otherwise it adds one with cleared fields and
        /// an AudioSource that is reused from the object or newly added; null input gives null.
        /// </summary>
        public static AudioTagComponent Attach(GameObject obj)
        {
            if (null == obj)
            {
                return null;
            }

            AudioTagComponent audio = obj.GetComponent<AudioTagComponent>();
            if (null == audio)
            {
                audio = obj.AddComponent<AudioTagComponent>();
                audio.audioAssetID = 0;
                audio.AudioTag1 = "";
                audio.AudioTag2 = "";
                audio.AudioTag3 = "";

                audio.audioSource = obj.GetComponent<AudioSource>();
                if (null == audio.audioSource)
                {
                    audio.audioSource = obj.AddComponent<AudioSource>();
                }
            }

            return audio;
        }
        /// <summary>
        /// The setter clamps to 0..1, so for example 1.5 is stored as 1.
        /// </summary>
        public float audioVolume { get { return m_audioVolume; } set { m_audioVolume = Mathf.Clamp01(value); } }
        public int audioAssetID { get { return m_audioAssetID; } set { m_audioAssetID = value; } }

        void Awake()
        {
            _LIST.Add(this);
        }

        void OnDestroy()
        {
            _LIST.Remove(this);
        }

        static List<AudioTagComponent> _LIST = new List<AudioTagComponent>();
        public static List<AudioTagComponent> AllMusic
        {
            get
            {
                return new List<AudioTagComponent>(_LIST);
            }
        }

        /// <summary>
        /// Returns null for an empty tag or an empty registry, otherwise a list that may be empty;
        /// destroyed entries are skipped.
        /// </summary>
        public static List<AudioTagComponent> FindByTag(string audioTag)
        {
            if (string.IsNullOrEmpty(audioTag) || _LIST.Count == 0)
            {
                return null;
            }

            List<AudioTagComponent> esult = new List<AudioTagComponent>();

            foreach (var obj in _LIST)
            {
                if (null == obj)
                    continue;

                if (audioTag.Equals(obj.AudioTag1) || audioTag.Equals(obj.AudioTag2) || audioTag.Equals(obj.AudioTag3))
                {
                    esult.Add(obj);
                }
                else
                {
                    var audioSource = obj.GetComponent<AudioSource>();
                    if (null != audioSource && null != audioSource.clip 
                        && audioTag.Equals(audioSource.clip.name))
                    {
                        esult.Add(obj);
                    }
                }

            }

            return esult;
        }

        /// <summary>
        /// ID 0 counts as no ID and returns null; with several matches, the earliest registered
        /// wins.
        /// </summary>
        public static AudioTagComponent FindByAudioID(int audioId)
        {
            if (audioId == 0 || _LIST.Count == 0)
            {
                return null;
            }

            foreach (var obj in _LIST)
            {
                if (obj.audioAssetID == audioId)
                {
                    return obj;
                }
            }

            return null;
        }

        /// <summary>
        /// Matches exactly against the three tags; unlike FindByTag, the clip name is not checked.
        /// </summary>
        public bool hasTag(string tag)
        {
            if(AudioTag1 == tag || AudioTag2 == tag || AudioTag3 == tag)
            {
                return true;
            }
            return false;
        }
    }
}
