
namespace GLib.Common
{
    /// <summary>
    /// Queued command that scales an entity once its view has finished creation, returning true
    /// after it sends the zoom command with m_scale. While the entity is missing or not yet created
    /// it adds frame time, and after 2 seconds sets m_isEnd so the queue discards it.
    /// </summary>
    public class HandleCommandEntityZoom : IHandleCommand
    {
        private uint m_uidEntity;
        private float m_scale;
        private float m_fOverWaittingTime;
        private bool m_isEnd = false;
        private float m_fOverTime = 2f; //秒
        public HandleCommandEntityZoom(SHandleCommand_EntityZoom data)
        {
            m_uidEntity = data.EntityUID;
            m_scale = data.Scale;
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
            m_uidEntity = 0;
            m_scale = 0f;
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
            // Scaling waits for creation to finish so the command reaches a built view.
            bool isFinish = GHelp.GetEntityFactory().EntityCreateIsFinish(entity.GetEntityViewID());
            if (isFinish)
            {
                cmd_Zoom data = new cmd_Zoom() { Scale = m_scale };
                GHelp.sendEntityCommand(entity.GetEntityViewID(), (int)ECmdType.eCmdZoom, 0, "", data);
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
