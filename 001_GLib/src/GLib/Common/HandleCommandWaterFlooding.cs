/*
 * Sends the flooding flag to an entity's view once both the entity and its view exist. Each run
 * checks the 2-second timeout first and adds Time.deltaTime to the waiting time while the entity
 * is missing or its view is still being created. When both are ready, it sends an
 * ECMD_WaterFlooding command and returns true. finish() reports true only after the timeout.
 */
using UnityEngine;

namespace GLib.Common
{
    public class HandleCommandWaterFlooding : IHandleCommand
    {
        private uint m_uidEntity;
        private bool m_isFlooding;
        private float m_fOverWaittingTime = 0.0f;
        private bool m_isEnd = false;
        private float m_fOverTime = 2;

        public HandleCommandWaterFlooding(SHandleCommand_WaterFlooding data)
        {
            m_uidEntity = data.EntityUID;
            m_isFlooding = data.IsFlooding;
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

            // Looks the entity up by id; a missing entity only adds waiting time.
            IEntity entity = GlobalGame.Instance.EntityClient.Get(m_uidEntity);
            if (entity == null)
            {
                m_fOverWaittingTime += Time.deltaTime; ;
                return false;
            }

            bool created = GHelp.GetEntityFactory().EntityCreateIsFinish(entity.GetEntityViewID());
            if (created == false)
            {
                m_fOverWaittingTime += Time.deltaTime; 
                return false;
            }

            // The command object comes from GHelp.GetObjectItem instead of being allocated with
            // new.
            cmd_WaterFlooding command = GHelp.GetObjectItem<cmd_WaterFlooding>();
            command.IsFlooding = m_isFlooding;
            GHelp.sendEntityCommand(entity.GetEntityViewID(), ECMD.ECMD_WaterFlooding, 0, "", command);

            // Returns true on the tick the command is sent.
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
