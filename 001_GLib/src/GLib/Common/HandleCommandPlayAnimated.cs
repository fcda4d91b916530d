/*
 * A queued command that waits for an entity to exist and finish creating, then sends it a
 * play-animation command with the stored name. Each run that finds the entity missing or still
 * being created adds that frame's deltaTime to a wait counter. Once the counter reaches 2 seconds,
 * run sets the end flag that finish reports and returns false without looking up the entity again.
 */
using UnityEngine;

namespace GLib.Common
{
    public class HandleCommandPlayAnimated : IHandleCommand
    {
        private uint m_uidEntity;               //  返回的UID
        private string m_animatedName;
        private bool m_isEnd = false;
        private float m_fOverTime   = 2.0f;     // 等待超时结束时间
        /// <summary>
        /// Seconds spent waiting, built up from Time.deltaTime and reset by release.
        /// </summary>
        private float m_fOverWaittingTime;       // 超时等待
        public HandleCommandPlayAnimated(SHandleCommand_PlayAnimated data)
        {
            m_uidEntity = data.EntityUID;
            m_animatedName = data.AnimatedName;
        }
        public virtual EHandleCommandType GetTypeEX() { return EHandleCommandType.PlayAnimated; }
        public virtual CommandsType GetCommandType() { return CommandsType.Default; }
        /// <summary>
        /// Clears the entity uid, end flag and wait counter; the animation name is kept.
        /// </summary>
        public void release()
        {

            m_uidEntity = 0;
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

            IEntity entity = GlobalGame.Instance.EntityClient.Get(this.m_uidEntity);
            if (entity != null)
            {
                /* 等待目标对象创建 */
                bool isCreateFinish = GHelp.GetEntityFactory().EntityCreateIsFinish(entity.GetEntityViewID());
                if (isCreateFinish)
                {
                    // The context comes from GHelp.GetObjectItem rather than new, and only its
                    // name is set here.
                    PlayAnimationContext param = GHelp.GetObjectItem<PlayAnimationContext>();
                    param.name = m_animatedName;
                    GHelp.sendEntityCommand(entity.GetEntityViewID(), (int)EntityCommand.Command_PlayAnimated, 0, "", param);


                    // Completes as soon as the command is sent; nothing waits for the animation
                    // itself.
                    return true;
                }
                else
                {
                    this.m_fOverWaittingTime += UnityEngine.Time.deltaTime;
                }
            }
            else
            {
                this.m_fOverWaittingTime += UnityEngine.Time.deltaTime;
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
    };
}
