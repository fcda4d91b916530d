/*
 * Defines the command objects that carry audio requests (play, pause, resume, stop, on/off state,
 * play query, volume and fade), each a cmd_Base whose public fields the sender fills in. In the
 * pause, resume, stop, volume and fade commands, an asset id of -1 selects every sound through
 * their all property. The Tag strings, compared by value with the AudioTagClass constants, narrow
 * a request to a group. The ReSet overrides put fields back to fixed values so an instance can be
 * filled again for another request.
 */
namespace GLib.Common
{
    using System;
    using UnityEngine; 

    public class gamelogic_PlayMusic : cmd_Base
    {
        public int audioAssetId = 0;

        public AudioClip clip = null;

        public bool loop = false;

        public float volume = 1.0f;

        public float pitch = 1.0f;

        public int priority = 0;

        public float fadeInTime = 0.0f;

        public bool followListener = false;

        public Transform followTransform = null;

        public Vector3 playPosition = Vector3.zero;

        /// <summary>
        /// Tag1 starts as AudioTagClass.AudioSound, so a new command reports isSound true and
        /// isMusic false until Tag1 is changed.
        /// </summary>
        public string Tag1 = AudioTagClass.AudioSound;
        public string Tag2 = "";
        public string Tag3 = "";

        //是否不受一键设置的倍数
        public bool exludeMutiply = false;

        public override void ReSet()
        {
            audioAssetId = 0;
            clip = null;
            loop = false;
            volume = 1.0f;
            pitch = 1.0f;
            priority = 0;
            fadeInTime = 0.5f;
            followListener = false;
            followTransform = null;
            playPosition = Vector3.zero;
            // Tag1 goes back to the sound tag, not to an empty string, so hasTag is still true
            // after ReSet.
            Tag1 = AudioTagClass.AudioSound;
            Tag2 = "";
            Tag3 = "";
            exludeMutiply = false;
        }

        /// <summary>
        /// True only when Tag1 equals AudioTagClass.AudioMusic by string value; Tag2 and Tag3 are
        /// not consulted.
        /// </summary>
        public bool isMusic
        {
            get
            {
             
                if (Tag1 == AudioTagClass.AudioMusic ) 
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// With Tag1 set to any other tag, such as DialogVoice, isSound and isMusic are both false.
        /// </summary>
        public bool isSound
        {
            get
            {
                 if (Tag1 == AudioTagClass.AudioSound  ) 
                 {
                    return true;
                 }
                 return false;
            }
        }

        /// <summary>
        /// True when Tag1 is non-empty, or when Tag2 and Tag3 are both non-empty. For example, Tag1
        /// "", Tag2 "a", Tag3 "" gives false, while Tag2 "a" with Tag3 "b" gives true.
        /// </summary>
        bool hasTag
        {
            get
            {
                if (!String.IsNullOrEmpty(Tag1) ||
                    !(String.IsNullOrEmpty(Tag2) || String.IsNullOrEmpty(Tag3)) )
                {
                    return true;
                }
                
                return false;
            }
        }
     }


    /// <summary> 
    /// 对于 声音  场景 背景 按钮   事故     
    /// 可以暂停声音    
    /// 可以是一个声音  所有声音  tag
    /// <summary>   
    public class gamelogic_PauseMusic : cmd_Base
    {
        public int audioAssetId = 0;

        public string Tag = "";

        /// <summary> 
        /// 是否需要判断暂停
        /// <summary>   
        // 因为需要暂停播放的声音可能手动关闭  不判断暂停会检查不到 seekindex 有效
        public bool checkLoop = true;

        public override void ReSet()
        {
            audioAssetId = 0;
            Tag = "";
            checkLoop = true;
        }
        
        /// <summary>
        /// True only for the exact id -1; the default 0 and every other value address a single
        /// asset.
        /// </summary>
        public bool all
        {
            get
            {
                if (-1 == audioAssetId)
                {
                    return true;
                }
                return false;
            }
        }
    }

    public class gamelogic_ResumeMusic : cmd_Base
    {
        public int audioAssetId = 0;

        public string Tag = "";

        public override void ReSet()
        {
            audioAssetId = 0;
            Tag = "";
        }
        
        public bool all
        {
            get
            {
                if (-1 == audioAssetId)
                {
                    return true;
                }
                return false;
            }
        }
    }

    /// <summary>
    /// 停止声音 tag
    /// </summary>

    public class gamelogic_StopMusic : cmd_Base
    {
        public int audioAssetId = 0;

        public string Tag = "";

        /// <summary>
        /// Starts at -1, and ReSet puts it back to -1.
        /// </summary>
        public float fadeOutTime = -1.0f;

        /// <summary> 
        /// 会释放内存的 需要加载的播放只会影响停止播放
        /// <summary>  
        public bool destory = false;

        public override void ReSet()
        {
            audioAssetId = 0;
            Tag = "";
            fadeOutTime = -1.0f;
            destory = false;
        }
        
        public bool all
        {
            get
            {
                if (-1 == audioAssetId)
                {
                    return true;
                }
                return false;
            }
        }
    }

    public class gamelogic_SetAudioState : cmd_Base
    {
        public string tag = "";
        public bool bOn = false;

        public override void ReSet()
        {
            tag = "";
            bOn = false;
        }
    }

    /// <summary>
    /// This class has no ReSet override, so the inherited empty ReSet leaves assetId and bPlay as
    /// they are.
    /// </summary>
    public class gamelogic_AudioIsPlay : cmd_Base
    {
        public int assetId = 0;
        public bool bPlay = false;
    }

    public class gamelogic_SetSoundVolume : cmd_Base
    {
        public int audioAssetId = 0;

        public string Tag = "";

        public float volume = 1.0f;

        public override void ReSet()
        {
            audioAssetId = 0;
            Tag = "";
            volume = 1.0f;
        }

        public bool all
        {
            get
            {
                if (-1 == audioAssetId)
                {
                    return true;
                }
                return false;
            }
        }
    }

    public class gamelogic_FadeAudio : cmd_Base
    {
        public int fadeAssetId = 0;
        public string Tag = "";

        public float fadeMutiply = 1.0f;

        public int excludeAssetId = 0;
        public string excludeTag = "";

        public int audioAssetId;

        public bool all
        {
            // Unlike the other commands, all here tests fadeAssetId, not audioAssetId.
            get { return -1 == fadeAssetId; }
        }

        public override void ReSet()
        {
            fadeAssetId = 0;
            Tag = "";
            fadeMutiply = 1.0f;

            excludeAssetId = 0;
            excludeTag = "";
        }
    }

}
