/*
 * Queued command that, per its summary, plays an entity's death action. run sends
 * eCmdSingleActionBegin with the stored UID passed directly as the command target and returns true
 * at once, so the queue releases it on its first update. finish reports m_isEnd, which nothing
 * here sets to true.
 */
using Game.Entity;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace GLib.Common
{
    /// <summary>
    /// 通过该命令来播放实体死亡动作并控制实体死亡
    /// </summary>
    public class CHandleCommandEntityDead : IHandleCommand
    {
        private uint m_uidEntity;
        private bool m_isEnd = false;

        public CHandleCommandEntityDead(SHandleCommand_EntityDead data)
        {
            m_uidEntity = data.uidEntity;
        }

        public virtual EHandleCommandType GetTypeEX()
        {
            return EHandleCommandType.EntityDead;
        }

        public virtual CommandsType GetCommandType()
        {
            return CommandsType.Default;
        }

        public void release()
        {
            m_isEnd = false;
        }

        public bool run()
        {
            GHelp.sendEntityCommand(m_uidEntity, (int)ECmdType.eCmdSingleActionBegin, 0, "");
            return true;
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
