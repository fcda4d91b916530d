/*
 * Keeps global audio settings in static fields. Setting either enable flag also writes it to
 * PlayerPrefs as 1 or 0 under the matching config enum name. The two volumes are clamped to the
 * range 0 to 1 and are kept only in memory. Both flags start enabled and both volumes start at
 * full.
 */
using GLib;

using UnityEngine;

namespace GLib.Common
{
    public static class AudioPlayerPrefs
    {
        private static bool _musicEnabled = true;
        private static bool _soundEnabled = true;
        private static float _soundVolume = 1f;
        private static float _musicVolume = 1f;
        public static bool soundEnabled {
            get{return _soundEnabled;}
            set
            {
                _soundEnabled = value;
                // Stored as an int because PlayerPrefs has no bool type: true becomes 1 and false
                // becomes 0.
                PlayerPrefs.SetInt(ConfigControlDef.ConfigOptionBool.SoundOn.ToString(), value ? 1 : 0);
            }
        }

        public static bool musicEnabled {
            get{return _musicEnabled;}
            set
            {
                _musicEnabled = value;
                PlayerPrefs.SetInt(ConfigControlDef.ConfigOptionBool.MusicOn.ToString(), value ? 1 : 0);
            }
        }
        public static float musicVolume {
            get
            {
                return _musicVolume;
            }
            set
            {
                // Out-of-range input is clamped rather than rejected: 1.5 is stored as 1 and -0.2
                // as 0.
                _musicVolume = Mathf.Clamp01(value);
            }
        }

        public static float soundVolume {
            get
            {
                return _soundVolume;
            }
            set
            {
                _soundVolume = Mathf.Clamp01(value);
            }
        }

        /// <summary>
        /// Fade multipliers are plain public fields, with no clamping and no persistence.
        /// </summary>
        public static float fadeSoundMultiplay = 1f;
        public static float fadeMusicMultiply = 1f;
    }
}
