/*
 * Command that waits until the entity with a given UID exists, has finished creation, and stands
 * within 0.5 units of a target position. The caller polls run, which returns true once the entity
 * is close enough. While the entity is missing or still being created, frame time accumulates; at
 * 2 seconds run marks the command ended, so finish returns true, and returns false. Once creation
 * has finished, the wait for arrival does not advance the timer, so that wait has no time limit.
 */
using UnityEngine;
namespace GLib.Common
{
    public class HandleCommandEntityDrivingTo : IHandleCommand
    {
        private uint m_uidEntity;
        private Vector3 m_position;
        private float m_fOverWaittingTime;
        private bool m_isEnd = false;
        private float m_fOverTime = 2f;
        public HandleCommandEntityDrivingTo(SHandleCommand_EntityDrivingTo data)
        {
            m_uidEntity = data.EntityUID;
            m_position = data.Position;
        }

        public virtual EHandleCommandType GetTypeEX()
        {
            return EHandleCommandType.DrivingTo;
        }
        public virtual CommandsType GetCommandType()
        {
            return CommandsType.Default;
        }

        public void release()
        {
            m_uidEntity = 0;
            m_isEnd = false;
            m_fOverWaittingTime = 0;
        }

        public bool run()
        {
            // The timeout wins over every other check; after it fires, each later run also returns
            // false.
            if (m_fOverWaittingTime >= m_fOverTime)
            {
                m_isEnd = true;
                return false;
            }
            IEntity entity =  GlobalGame.Instance.EntityClient.Get(m_uidEntity);
            if (entity != null)
            {
                bool isFinish = GHelp.GetEntityFactory().EntityCreateIsFinish(entity.GetEntityViewID());
                if (isFinish)
                {
                    // Example: an entity at (0,0,0) with a target at (0,0,0.4) is 0.4 away and
                    // passes; at (0,0,0.6) run keeps returning false.
                    if (Vector3.Distance(entity.GetPosition(), m_position)<=0.5)
                    {
                        return true;
                    }
                }
                else
                {
                    // Time only counts while creation is pending or the entity is absent.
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
