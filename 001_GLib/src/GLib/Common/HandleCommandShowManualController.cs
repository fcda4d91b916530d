/*
 * A queued command that fires event 18541 with the joystick type parsed as an integer, completing
 * on its first run unless the 2-second wait counter has already been reached.
 */
using UnityEngine;

namespace GLib.Common
{
    public class HandleCommandShowManualController : IHandleCommand
    {
        private string m_joystickType;
        private bool m_isEnd = false;
        private float m_fOverTime = 2.0f;     // 等待超时结束时间
        private float m_fOverWaittingTime;       // 超时等待
        public HandleCommandShowManualController(SHandleCommand_ShowManualController data)
        {
            m_joystickType = data.JoystickType;
        }
        public virtual EHandleCommandType GetTypeEX() { return EHandleCommandType.ShowManualController; }
        public virtual CommandsType GetCommandType() { return CommandsType.Default; }
        public void release()
        {
            m_isEnd = false;
            m_fOverWaittingTime = 0;

        }
        public bool run()
        {
            /* 超时 */
            if (this.m_fOverWaittingTime >= this.m_fOverTime)
            {
                this.m_isEnd = true;
                return false;
            }
            // int.Parse turns "2" into 2; a null or non-numeric string throws out of run, so no
            // event fires.
            GHelp.FireExecute(18541, 0x04, 0, int.Parse(this.m_joystickType));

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
    };
}
