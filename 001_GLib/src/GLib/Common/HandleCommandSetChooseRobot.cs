/*
 * A queued command that fires event 18543 with the robot name as its context, completing on the
 * first run once a name is present. The name is set only in the constructor, so a null name leads
 * each run to add deltaTime to a wait counter and return false. Once the counter reaches 2
 * seconds, the end flag is set.
 */
using UnityEngine;

namespace GLib.Common
{
    public class HandleCommandSetChooseRobot : IHandleCommand
    {
        private string m_robotName;
        private bool m_isEnd = false;
        private float m_fOverTime = 2.0f;     // 等待超时结束时间
        private float m_fOverWaittingTime;       // 超时等待
        public HandleCommandSetChooseRobot(SHandleCommand_SetChooseRobot data)
        {
            m_robotName = data.RobotName;
        }
        public virtual EHandleCommandType GetTypeEX() { return EHandleCommandType.SetChooseRobot; }
        public virtual CommandsType GetCommandType() { return CommandsType.Default; }
        /// <summary>
        /// Resets the end flag and wait counter, so a reused instance gets a fresh 2-second limit.
        /// </summary>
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

            if (m_robotName == null)
            {
                this.m_fOverWaittingTime += UnityEngine.Time.deltaTime;
                return false;
            }
            // Fired with source type 0x04 and source id 0, passing the name as context.
            GHelp.FireExecute(18543, 0x04, 0, m_robotName);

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
