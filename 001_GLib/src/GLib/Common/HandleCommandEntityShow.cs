
/*
 * Queued command that sets an entity's visibility once its view has finished creation, returning
 * true after it sends the visible command. While the entity is missing or not yet created it adds
 * frame time, and after 2 seconds sets m_isEnd so the queue discards it.
 */
namespace GLib.Common
{
    public class HandleCommandEntityShow : IHandleCommand
    {
        private uint m_uidEntity;

        private bool m_visibility;

        private float m_fOverWaittingTime;
        private bool m_isEnd = false;
        private float m_fOverTime = 2f; //秒
        public HandleCommandEntityShow(SHandleCommand_EntityShow data)
        {
            m_uidEntity = data.EntityUID;
            m_visibility = data.Visibility;
        }

        public virtual EHandleCommandType GetTypeEX()
        {
            return EHandleCommandType.Show;
        }

        public virtual CommandsType GetCommandType()
        {
            return CommandsType.Default;
        }

        /// <summary>
        /// Clears the stored state so a released command does not act on the old entity.
        /// </summary>
        public void release()
        {
            m_uidEntity = 0;
            m_visibility = false;
            m_isEnd = false;
            m_fOverWaittingTime = 0f;
        }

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
                m_fOverWaittingTime += UnityEngine.Time.deltaTime;
                return false;
            }

            // Creation must be complete before the visible command is sent, so the view can act on
            // it.
            bool isFinish = GHelp.GetEntityFactory().EntityCreateIsFinish(entity.GetEntityViewID());
            if (isFinish)
            {
                cmd_creature_Visible data = new cmd_creature_Visible() { bVisable = m_visibility };
                GHelp.sendEntityCommand(entity.GetEntityViewID(), (int)ECmdType.eCmdCreature_Visible, 0, "", data);
                return true;
            }
            else
            {
                m_fOverWaittingTime += UnityEngine.Time.deltaTime;
                return false;
            }
        }

        public void update()
        {
        }

        public bool finish()
        {
            return m_isEnd;
        }
        #region OnPause
        public void OnPause()
        {
        }
        #endregion
    }

}
