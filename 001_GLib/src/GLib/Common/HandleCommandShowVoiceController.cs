/*
 * Turns the controller's visibility flag into one newbie voice event. When visible, run fires the
 * init event, with the joystick type string parsed as an int argument; otherwise it fires the
 * uninit event with no argument. Outside the timeout check, run returns true on its first call.
 */
using UnityEngine;

namespace GLib.Common
{
    public class HandleCommandShowVoiceController : IHandleCommand
    {
        private string m_joystickType;
        private bool m_visible;
        private float m_fOverWaittingTime = 0.0f;
        private bool m_isEnd = false;
        private float m_fOverTime = 2;

        public HandleCommandShowVoiceController(SHandleCommand_ShowVoiceController data)
        {
            m_joystickType = data.JoystickType;
            m_visible = data.Visible;
        }

        public virtual EHandleCommandType GetTypeEX()
        {
            return EHandleCommandType.ShowManualController;
        }

        public virtual CommandsType GetCommandType()
        {
            return CommandsType.Default;
        }

        public void release()
        {
            m_isEnd = false;
            m_fOverWaittingTime = 0.0f;
        }

        public bool run()
        {
            if (m_fOverWaittingTime >= m_fOverTime)
            {
                m_isEnd = true;
                return false;
            }
            if (m_visible)
            {
                // int.Parse throws for text that is not a whole number, such as "abc"; the text
                // "3" becomes the argument 3.
                GHelp.FireExecute((ushort)StNewbieEvent_Voice.NewbieEvent_InitVoice, (byte)ENUM_EXECUTE_ARG.ENUM_EXECUTE_ARG_CFG_ID, 0, int.Parse(m_joystickType));
            }
            else
            {
                // The uninit event carries a null argument.
                GHelp.FireExecute((ushort)StNewbieEvent_Voice.NewbieEvent_UnInitVoice, (byte)ENUM_EXECUTE_ARG.ENUM_EXECUTE_ARG_CFG_ID, 0, null);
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
