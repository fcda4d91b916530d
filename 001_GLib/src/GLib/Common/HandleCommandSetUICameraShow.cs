/*
 * Command that sends the hero entity a Passive_SetUICameraShow command carrying the show flag on
 * the first run, and returns true. run never increases the wait timer, so the timeout branch and a
 * true finish stay unreached. GetTypeEX reports the Zoom type.
 */
using UnityEngine;
namespace GLib.Common
{
    public class HandleCommandSetUICameraShow : IHandleCommand
    {
        bool m_isShow;
        private bool m_isEnd = false;
        private float m_fOverWaittingTime;
        private float m_fOverTime = 2f;

        public HandleCommandSetUICameraShow(SHandleCommand_SetUICameraShow data)
        {
            m_isShow = data.IsShow;
        }

        public virtual EHandleCommandType GetTypeEX()
        {
            return EHandleCommandType.Zoom;
        }
        public virtual CommandsType GetCommandType()
        {
            return CommandsType.Default;
        }

        public void release()
        {
            m_isEnd = false;
            m_fOverWaittingTime = 0;
        }

        public bool run()
        {
            if (m_fOverWaittingTime >= m_fOverTime)
            {
                m_isEnd = true;
                return false;
            }
            cmd_SetUICameraShow cmd = new cmd_SetUICameraShow();
            cmd.IsShow = m_isShow;
            // The command goes to the hero's entity view id and carries only the IsShow flag.
            GHelp.sendEntityCommand(GHelp.GetHero().GetEntityViewID(), (int)SysCommands.Passive_SetUICameraShow, 0, "", cmd);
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
