/*
 * Sends a camera-follow command to an entity's view once both the entity and its view exist. Each
 * run first checks the 2-second timeout, then looks up the entity and asks the entity factory
 * whether its view has finished creating, adding Time.deltaTime to the waiting time whenever
 * either is missing. Once both are ready, it sends the command with a fixed prefab path and
 * returns true. Otherwise run returns false, and finish() turns true after the timeout.
 */
using UnityEngine;

namespace GLib.Common
{
    public class HandleCommandSetCameraFollow : IHandleCommand
    {
        private uint m_uidEntity;
        private string m_paths;
        /// <summary>
        /// Accumulated waiting time, compared with m_fOverTime (2 seconds).
        /// </summary>
        private float m_fOverWaittingTime = 0.0f;
        private bool m_isEnd = false;
        private float m_fOverTime = 2;

        public HandleCommandSetCameraFollow(SHandleCommand_SetCameraFollow data)
        {
            m_uidEntity = data.EntityUID;
            m_paths = data.Paths;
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

        /// <summary>
        /// run returns true on the tick the command is sent; on timeout it returns false and sets
        /// the finish flag.
        /// </summary>
        public bool run()
        {
            if (m_fOverWaittingTime >= m_fOverTime)
            {
                m_isEnd = true;
                return false;
            }

            IEntity entity = GlobalGame.Instance.EntityClient.Get(m_uidEntity);
            if (entity == null)
            {
                m_fOverWaittingTime += Time.deltaTime; ;
                return false;
            }

            // The entity's own object can exist before its view has finished creating, so both
            // checks must pass before the command is sent.
            bool created = GHelp.GetEntityFactory().EntityCreateIsFinish(entity.GetEntityViewID());
            if (created == false)
            {
                m_fOverWaittingTime += Time.deltaTime; 
                return false;
            }

            // A new command object is allocated for each send.
            cmd_SetCameraFollow command = new cmd_SetCameraFollow();
            command.EntityId = m_uidEntity;
            command.Paths = "Prefab/ClearshotCamera/RocketCamera";
            GHelp.sendEntityCommand(entity.GetEntityViewID(), ECMD.ECMD_SetCameraFollow, 0, "", command);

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
