/*
 * A queued command that completes once a set number of milliseconds of game time has passed since
 * it first ran. The constructor converts milliseconds to seconds, and run starts the clock on its
 * first call and returns true once the elapsed time reaches the wait. release resets only the end
 * flag; it does not reset the start time or the started flag.
 */
using UnityEngine;

namespace GLib.Common
{
    /* 等待时间 */
    public class CHandleCommandWaitTime : IHandleCommand
    {
        private float m_fWaitTIme;

        private bool m_isEnd = false;
        private float startTime;
        private bool m_isStarted = false;

        public CHandleCommandWaitTime(SHandleCommand_WaitTime data)
        {
            // Milliseconds become seconds, for example nWaitTime 1500 gives 1.5.
            m_fWaitTIme = ((float)data.nWaitTime) / 1000.0f;
            // Timing is restarted at first run, so time spent queued does not count toward
            // the wait.
            startTime = Time.time;
        }
        public virtual EHandleCommandType GetTypeEX() { return EHandleCommandType.WaitTime; }
        public virtual CommandsType GetCommandType() { return CommandsType.Default; }
        public void release()
        {
            m_isEnd = false;

        }
        public bool run()
        {
            if (!m_isStarted)
            {
                startTime = Time.time;
                m_isStarted = true;
            }
            // Time.time follows Unity's timeScale, so the wait stretches when time is slowed and
            // stops when time is paused.
            float passTime = Time.time - startTime;
            if (passTime >= m_fWaitTIme)
            {
                return true;
            }
            else
                return false;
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
    };
}
