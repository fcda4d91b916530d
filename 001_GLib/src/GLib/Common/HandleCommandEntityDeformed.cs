
/*
 * Queued command that swaps an entity's body part for the model in ModelId once the entity's view
 * has finished creation. run returns true after the change. While the entity is missing or still
 * being created it adds frame time, and after 2 seconds it sets m_isEnd so the queue drops it.
 * Robots also pass their string GUID to the part change.
 */
namespace GLib.Common
{
    public class HandleCommandEntityDeformed : IHandleCommand
    {
        private uint m_uidEntity;
        private string m_modelId;

        private float m_fOverWaittingTime;
        private bool m_isEnd = false;
        private float m_fOverTime = 2f; //秒
        public HandleCommandEntityDeformed(SHandleCommand_EntityDeformed data)
        {
            m_uidEntity = data.EntityUID;
            m_modelId = data.ModelId;
        }

        public virtual EHandleCommandType GetTypeEX()
        {
            return EHandleCommandType.Deformed;
        }

        public virtual CommandsType GetCommandType()
        {
            return CommandsType.Default;
        }

        public void release()
        {
            m_uidEntity = 0;
            m_isEnd = false;
            m_fOverWaittingTime = 0f;
        }

        /// <summary>
        /// The wait time keeps growing across calls and is reset only by release.
        /// </summary>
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
                    cmd_Deformed data = new cmd_Deformed() { ModelId = m_modelId };
                    if (entity.GetEntityType() == EMEntityType.typeRobot)
                    {
                        // ModelId must be an integer string; int.Parse throws otherwise.
                        GHelp.ChangeEntitiyPart(entity.GetEntityViewID(), EntityParts.EntityPart_Body,int.Parse(m_modelId),entity.GetStrGUID());
                    }
                    else
                    {
                        GHelp.ChangeEntitiyPart(entity.GetEntityViewID(), EntityParts.EntityPart_Body,int.Parse(m_modelId));
                    }

                    return true;
                }
                else
                {
                    m_fOverWaittingTime += UnityEngine.Time.deltaTime;
                }
            }
            else
            {
                m_fOverWaittingTime += UnityEngine.Time.deltaTime;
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
        #region OnPause
        public void OnPause()
        {
        }
        #endregion
    }

}
