/*
 * Runs one ordered queue of handle commands from a repeating timer and hands storage and stepping
 * to a CHandleCommandQueue. Create (or create) must be called to register timer id 0 with interval
 * 16. Each OnTimer for that id calls update, which advances only the queue's head command. Update
 * is skipped while the suspend flag is set, and once a suspend tick has been recorded, more than
 * 30000 ticks later the suspension is cleared. BackUpCmd and ResumeBackUpCmd move the whole queue
 * into a side list and back; they share one flag and one tick, so a resume within 10000 ticks
 * re-appends the saved commands.
 */
using System;
using System.Collections.Generic;


namespace GLib.Common
{
    public class CHandleCommandManager : ITimerHandler, IHandleCommandManager, IEventExecuteSink
    {
        private CHandleCommandQueue m_commandQueue;
        private CHandleCommandFactory m_HandleCommandFactory;
        const int HANDLE_COMMAND_LOGIC_TIMER = 0;
        const int HANDLE_COMMAND_LOGIC_TIME = 16;
        bool m_bSuspend = false;  //是否挂起
        /// <summary>
        /// Zero means no suspension start is recorded, and update skips the timeout check while it
        /// stays zero.
        /// </summary>
        uint m_uSuspendTick = 0;  //挂起的时间
        const uint m_uMaxTick = 30000;
        const uint m_uMaxBackupTick = 10000;
        //存储临时指令数据(断线),程序瞬间卡死，导致逻辑停止计算             
        List<IHandleCommand> m_backUpCmdList = null;
        /// <summary>
        /// Set by BackUpCmd and cleared by ResumeBackUpCmd; together with m_nBackupCmdTick it
        /// throttles repeated backups.
        /// </summary>
        bool m_bBackupCmd = false;
        int m_nBackupCmdTick = 0;

        public bool Create()
        {
            return this.create();
        }

        /// <summary>
        /// Clears the queue, which releases every command, and drops the factory; only close
        /// removes the timer.
        /// </summary>
        public void Release()
        {
            this.m_commandQueue.clearAll();
            this.m_HandleCommandFactory = null;            
        }


        public IHandleCommandFactory getHandleCommandFactory()
        {
            return this.m_HandleCommandFactory;
        }

        public bool create()
        {
            // OnTimer acts only on this timer id, so each tick of this timer leads to one update
            // call.
            GlobalGame.Instance.TimerManager.AddTimer(this, HANDLE_COMMAND_LOGIC_TIMER, HANDLE_COMMAND_LOGIC_TIME, "CHandleCommandManager");
            return true;
        }
        public void close()
        {
            // The timer is removed before the queue is cleared, so no update can step a command
            // while the clear is running.
            GlobalGame.Instance.TimerManager.RemoveTimer(this, HANDLE_COMMAND_LOGIC_TIMER);
            this.clear();
        }

        public void OnExecute(UInt16 wEventID, byte bSrcType, UInt32 dwSrcID, object pContext)
        {
        }

        public CHandleCommandManager()
        {
            m_commandQueue = new CHandleCommandQueue();
            m_HandleCommandFactory = new CHandleCommandFactory();
        }

        public void appendCommandTail(IHandleCommand pCmd)
        {
            this.m_commandQueue.pushBack(pCmd);
            
        }
        public void insertCommandFront(IHandleCommand pCmd)
        {
            this.m_commandQueue.pushFront(pCmd);
            
        }

        public void clear()
        {
            this.m_commandQueue.clearAll();
            //清除
            
        }
        public void clearBefore(IHandleCommand pCmd)
        {
            this.m_commandQueue.clearBefore(pCmd);
            
        }
        public void clearAfter(IHandleCommand pCmd)
        {
            this.m_commandQueue.clearAfter(pCmd);
            
        }



        public void update()
        {
            uint uiNowTick = (uint)Api.GetTickCount();
            // Unsigned subtraction stays correct across a wrap of the tick counter. Example:
            // suspend at 1000 and now at 31001 gives 30001 > 30000, so the suspension ends.
            if (m_uSuspendTick > 0 && uiNowTick - m_uSuspendTick > m_uMaxTick)    //  超时
            {
                m_bSuspend = false;
                m_uSuspendTick = 0;
            }

            // While suspended, no command runs, but the queue is kept as it is.
            if (m_bSuspend) return;

            this.m_commandQueue.update();
        }

        public void RemoveCommand(IHandleCommand pCommand)
        {
            this.m_commandQueue.RemoveCommand(pCommand);
        }

        public void OnTimer(TimerInfo ti)
        {
            int timerId = ti.timerId;
            switch (timerId)
            {
                case HANDLE_COMMAND_LOGIC_TIMER:
                    {
                        this.update();
                    }
                    break;
            }
        }

        /// <summary>
        /// Always reports idle.
        /// </summary>
        public bool isIdle() { return true; }
        public IHandleCommand GetHead()
        {
            return this.m_commandQueue.GetHead();
        }
        public IHandleCommand GetTail()
        {
            return this.m_commandQueue.GetTail();
        }

        /// <summary>
        /// A second call within 10000 ticks of the last backup returns early, so an earlier backup
        /// is not overwritten. Example: backup at tick 5000 and a call at 12000 gives 7000 &lt;
        /// 10000, so the call returns. BackupToList empties the queue, pauses each command and
        /// returns null if the queue was empty.
        /// </summary>
        public void BackUpCmd()
        {
            if (m_bBackupCmd && (Api.GetTickCount() - m_nBackupCmdTick < 10000)) return;
            m_bBackupCmd = true;
            m_nBackupCmdTick = Api.GetTickCount();
            m_backUpCmdList = m_commandQueue.BackupToList();            
        }

        public void ResumeBackUpCmd()
        {
            if (m_backUpCmdList != null)
            {
                // Saved commands are re-appended only if the backup is younger than 10000 ticks.
                // They go after any commands queued since then, in their saved order. Older
                // backups are dropped.
                if (Api.GetTickCount() - m_nBackupCmdTick < 10000)
                {
                    for (int i = 0; i < m_backUpCmdList.Count; i++)
                    {
                        m_commandQueue.pushBack(m_backUpCmdList[i]);
                    }
                }
                
                // The list is cleared in either case, and the flag and tick are reset so the next
                // BackUpCmd is not throttled.
                m_backUpCmdList.Clear();
            }
            m_bBackupCmd = false;
            m_nBackupCmdTick = 0;

        }

        public void OnPause()
        {

        }
    }
}
