/*
 * Command that shows a message on an entity's LED. It waits until the entity with the given UID
 * exists and has finished creation, then sends Passive_ShowLed with the message and returns true.
 * While the entity is missing or still being created, each run adds frame time, and at 2 seconds
 * the command ends: finish returns true and run returns false. GetTypeEX reports the
 * ShowManualController type.
 */
using UnityEngine;
namespace GLib.Common
{
    public class HandleCommandShowTextInLED : IHandleCommand
    {
        private uint m_uidEntity;
        private string m_message;
        private bool m_isEnd = false;
        private float m_fOverWaittingTime;
        private float m_fOverTime = 2f;

        public HandleCommandShowTextInLED(SHandleCommand_ShowTextInLED data)
        {
            m_uidEntity = data.EntityUID;
            m_message = data.Message;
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
            m_fOverWaittingTime = 0;
        }

        public bool run()
        {
            if (m_fOverWaittingTime >= m_fOverTime)
            {
                m_isEnd = true;
                return false;
            }
            IEntity entity = GlobalGame.Instance.EntityClient.Get(m_uidEntity);
            if (entity != null)
            {
                bool isFinish = GHelp.GetEntityFactory().EntityCreateIsFinish(entity.GetEntityViewID());
                if (isFinish)
                {
                    // The command object comes from GHelp.GetObjectItem instead of being
                    // constructed, and only its Message is set here.
                    cmd_ShowTextInLED cmd = GHelp.GetObjectItem<cmd_ShowTextInLED>();
                    cmd.Message = m_message;
                    GHelp.sendEntityCommand(entity.GetEntityViewID(), (int)SysCommands.Passive_ShowLed, 0, "", cmd);
                    return true;
                }
                else
                {
                    // Time counts while creation is pending or the entity is absent, so the limit
                    // is 2 seconds of waiting in total.
                    m_fOverWaittingTime += Time.deltaTime;
                }
            }
            else
            {
                m_fOverWaittingTime += Time.deltaTime;
            }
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
    }
}
