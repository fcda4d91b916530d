/*
 * A queued command that finds an entity by name, waits until its creation finishes, and then sends
 * it a set-color command with the stored color. When no entity has the name, or creation is not
 * finished, run adds deltaTime to a wait counter and returns false. Once the counter reaches 2
 * seconds, run sets the end flag and stops looking.
 */
using UnityEngine;

namespace GLib.Common
{
    public class HandleCommandSetColor : IHandleCommand
    {
        private string m_entityName;
        private Color m_color;
 
        private bool m_isEnd = false;
        private float m_fOverTime = 2.0f;     // 等待超时结束时间
        private float m_fOverWaittingTime;       // 超时等待
        public HandleCommandSetColor(SHandleCommand_SetColor data)
        {
            m_entityName = data.EntityName;
            m_color = data.Color;
        }
        public virtual EHandleCommandType GetTypeEX() { return EHandleCommandType.SetColor; }
        public virtual CommandsType GetCommandType() { return CommandsType.Default; }
        /// <summary>
        /// Clears the name and resets the end flag and wait counter; the stored color is kept.
        /// </summary>
        public void release()
        {
            m_entityName = "";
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

            IEntity entity = null;
            System.Collections.Generic.List<IEntity> lstEntity = GHelp.GetEntityClient().GetEntityWorld().GetByName(m_entityName);
            if (lstEntity!=null && lstEntity.Count > 0)
            {
                // When several entities share the name, only the first in the returned list is
                // colored.
                entity = lstEntity[0];
            }
            else
            {
                this.m_fOverWaittingTime += UnityEngine.Time.deltaTime;
                return false;
            }
            

            /* 等待目标对象创建 */
            bool isCreateFinish = GHelp.GetEntityFactory().EntityCreateIsFinish(entity.GetEntityViewID());
            if (isCreateFinish)
            {
                cmd_SetColor param = new cmd_SetColor();
                param.Color = this.m_color;

                GHelp.sendEntityCommand(entity.GetEntityViewID(), (int)EntityCommand.Command_Set_Color, 0, "", param);
                // Completes right after the command is sent.
                return true;
            }
            else
            {
                this.m_fOverWaittingTime += UnityEngine.Time.deltaTime;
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

        public void OnPause()
        {

        }
    };
}
