/*
 * Command that starts or stops a sound by id with a single run call. When IsPlay is set, the sound
 * is paused and then played again. Otherwise it is only paused. run always returns true, and no
 * shown code sets m_isEnd, so finish returns false.
 */
using UnityEngine;
namespace GLib.Common
{
    public class HandleCommandPlaySound : IHandleCommand
    {
        private int m_soundId;
        private bool m_isPlay;
        private bool m_isEnd = false;
        public HandleCommandPlaySound(SHandleCommand_PlaySound data)
        {
            m_soundId = data.SoundId;
            m_isPlay = data.IsPlay;
        }

        public virtual EHandleCommandType GetTypeEX()
        {
            return EHandleCommandType.PlaySound;
        }
        public virtual CommandsType GetCommandType()
        {
            return CommandsType.Default;
        }

        public void release()
        {
            m_soundId = 0;
        }

        public bool run()
        {
            if (m_isPlay)
            {
                // The same id is paused on the OPCodeAudio tag before PlayMusic starts it, so a
                // sound that is already playing is stopped before it is started again.
                GHelp.PauseMusic(m_soundId, AudioTagClass.OPCodeAudio);
                GHelp.PlayMusic(m_soundId, AudioTagClass.AudioSound, AudioTagClass.OPCodeAudio, 1f, false, true);
            }
            else
            {
                GHelp.PauseMusic(m_soundId, AudioTagClass.OPCodeAudio);
            }
            return true;
        }

        public void update()
        {

        }

        public bool finish()
        {
            return m_isEnd;
        }
        

        public void OnPause()
        {
        }
    }
}
