/*
 * Runs handle commands from the same kind of timer as the single-queue manager, but groups them by
 * a string key (hatId) in a CHandleCommandDictionary, and each per-key method forwards that key.
 * Create subscribes to four events and then registers the timer; Release clears all commands and
 * unsubscribes those four. OnExecute clears commands on level load and on stop-practice, destroys
 * the main timeline on stop-practice, and shows the hero's character camera again on
 * stop-practice, on scene entry that is not loaded, and on forced logout. Backup and resume act on
 * one key per call, but all keys share a single backup list, flag and tick.
 */
using System;
using System.Collections.Generic;

namespace GLib.Common
{
    public class CHandleMulitpleCommandManager : ITimerHandler, IHandleCommandManagerMulitple, IEventExecuteSink
    {
        private CHandleCommandDictionary m_CommandDictionary;
        private CHandleCommandFactory m_HandleCommandFactory;
        const int HANDLE_COMMAND_LOGIC_TIMER = 0;
        const int HANDLE_COMMAND_LOGIC_TIME = 16;
        bool m_bSuspend = false;  //是否挂起
        uint m_uSuspendTick = 0;  //挂起的时间
        const uint m_uMaxTick = 30000;
        const uint m_uMaxBackupTick = 10000;
        //存储临时指令数据(断线),程序瞬间卡死，导致逻辑停止计算             
        List<IHandleCommand> m_backUpCmdList = null;
        bool m_bBackupCmd = false;
        int m_nBackupCmdTick = 0;

        public bool Create()
        {
            // With no event engine, no events are subscribed, but the timer is still registered.
            IEventEngine e = GHelp.GetEventEngine();
            if (e != null)
            {
                //进入场景重置指令调试台
                e.Subscibe(this, (UInt16)EventID.Event_Level_LoadFromDecodeOuter, (byte)EMEventSourceType.EventSource_Logic, 0, "场景加载");
                e.Subscibe(this, (UInt16)EventID.Event_StopPratice, (byte)EMEventSourceType.EventSourceUI, 0, "停止编程");
                //进入场景
                e.Subscibe(this, (ushort)eEvent.eEvent_Level_LoadFromDecodeOuter, (byte)EMEventSourceType.EventSource_Logic, 0, "NetManaer::Create");
                //注销
                e.Subscibe(this, (UInt16)EventID.Event_ForceLogout, (byte)EMEventSourceType.EventSource_Logic, 0, "强制登出");           
            }      

            // create registers the 16-interval timer under id 0, the only id OnTimer handles.
            return this.create();
        }

        public void Release()
        {
            this.m_CommandDictionary.clearAll();
            this.m_HandleCommandFactory = null;

            IEventEngine e = GHelp.GetEventEngine();
            if (e != null)
            {
                e.UnSubscibe(this, (UInt16)EventID.Event_Level_LoadFromDecodeOuter, (byte)EMEventSourceType.EventSource_Logic, 0);
                e.UnSubscibe(this, (UInt16)EventID.Event_StopPratice, (byte)EMEventSourceType.EventSourceUI, 0);
                e.UnSubscibe(this, (UInt16)eEvent.eEvent_Level_LoadFromDecodeOuter, (byte)EMEventSourceType.EventSource_Logic, 0);
                e.UnSubscibe(this, (UInt16)EventID.Event_ForceLogout, (byte)EMEventSourceType.EventSource_Logic, 0);
            }
        }


        public IHandleCommandFactory getHandleCommandFactory()
        {
            return this.m_HandleCommandFactory;
        }

        public bool create()
        {
            GlobalGame.Instance.TimerManager.AddTimer(this, HANDLE_COMMAND_LOGIC_TIMER, HANDLE_COMMAND_LOGIC_TIME, "CHandleCommandManager");
            return true;
        }
        public void close()
        {
            GlobalGame.Instance.TimerManager.RemoveTimer(this, HANDLE_COMMAND_LOGIC_TIMER);
            this.clear();
        }

        public void OnExecute(UInt16 wEventID, byte bSrcType, UInt32 dwSrcID, object pContext)
        {
            switch ((EventID)wEventID)
            {
                case EventID.Event_Level_LoadFromDecodeOuter:
                    // A level load drops every key's commands.
                    this.clear(); //清集合
                    break;
                case EventID.Event_ExecuteBaseAction: //执行点击运行事件
                    if (this.m_CommandDictionary != null)
                    {
                        this.m_CommandDictionary.clearAll();
                    }
                    break;
                case EventID.Event_StopPratice:  //停止编程
                    if (this.m_CommandDictionary != null)
                    {
                        this.m_CommandDictionary.clearAll();
                    }               
                    // Commands are cleared before the main timeline is destroyed, so no queued
                    // command keeps stepping once the timeline is gone.
                    GlobalGame.Instance.TimelineClient.DestroyMainTimeline(true);
                    // 还原角色摄像机显示
                    if (GHelp.GetHero() != null)
                    {
                        cmd_SetUICameraShow param = new cmd_SetUICameraShow();
                        param.IsShow = true;

                        GHelp.sendEntityCommand(GHelp.GetHero().GetEntityViewID(), (int)EntityCommand.Command_Set_CharCameraShow, 0, "", param);
                    }
                    break;
                case (EventID)eEvent.eEvent_Level_LoadFromDecodeOuter:   //进入场景
                {
                        // Unboxing requires pContext to be a boxed bool; a null or different type
                        // throws. The camera is restored only when the flag is false.
                        bool isLoaded = (bool)pContext;
                        if (!isLoaded)
                        {
                            if (GHelp.GetHero() != null)
                            {
                                cmd_SetUICameraShow param = new cmd_SetUICameraShow();
                                param.IsShow = true;
                                GHelp.sendEntityCommand(GHelp.GetHero().GetEntityViewID(), (int)EntityCommand.Command_Set_CharCameraShow, 0, "", param);
                            }
                        }
                        break;
                }
                case EventID.Event_ForceLogout:
                {
                        if (GHelp.GetHero() != null)
                        {
                            cmd_SetUICameraShow param = new cmd_SetUICameraShow();
                            param.IsShow = true;
                            GHelp.sendEntityCommand(GHelp.GetHero().GetEntityViewID(), (int)EntityCommand.Command_Set_CharCameraShow, 0, "", param);
                        }
                        break;
                }
            }
        }


        public CHandleMulitpleCommandManager()
        {
            m_CommandDictionary = new CHandleCommandDictionary();
            m_HandleCommandFactory = new CHandleCommandFactory();
        }

        /// <summary>
        /// Uses the same suspend timeout as the single-queue manager: after more than 30000 ticks
        /// from a recorded suspend tick, updates resume.
        /// </summary>
        public void update()
        {
            uint uiNowTick = (uint)Api.GetTickCount();
            if (m_uSuspendTick > 0 && uiNowTick - m_uSuspendTick > m_uMaxTick)    //  超时
            {
                m_bSuspend = false;
                m_uSuspendTick = 0;
            }

            if (m_bSuspend) return;

            // One update steps every key the dictionary holds, in whatever way the dictionary
            // advances them.
            this.m_CommandDictionary.update();
        }

        /// <summary>
        /// Forwards to the key-only RemoveCommand overload of the dictionary.
        /// </summary>
        public void ExecuteCommandFail(string hatId)
        {
            m_CommandDictionary.RemoveCommand(hatId);
        }

        public void appendCommandTail(string hatId, IHandleCommand pCmd)
        {
            this.m_CommandDictionary.pushBack(hatId, pCmd);
        }
        public void insertCommandFront(string hatId, IHandleCommand pCmd)
        {
            this.m_CommandDictionary.pushFront(hatId, pCmd);
        }

        public void clear()
        {
            this.m_CommandDictionary.clearAll();
            //清除
        }

        /// <summary>
        /// Clears only the commands stored under hatId.
        /// </summary>
        public void clear(string hatId)
        {
            this.m_CommandDictionary.clearAll(hatId);
            //清除
        }
        public void clearBefore(string hatId, IHandleCommand pCmd)
        {
            this.m_CommandDictionary.clearBefore(hatId, pCmd);

        }
        public void clearAfter(string hatId, IHandleCommand pCmd)
        {
            this.m_CommandDictionary.clearAfter(hatId, pCmd);

        }

        public void RemoveCommand(string hatId, IHandleCommand pCommand)
        {
            this.m_CommandDictionary.RemoveCommand(hatId, pCommand);
        }

        public IHandleCommand GetHead(string hatId)
        {
            return this.m_CommandDictionary.GetHead(hatId);
        }
        public IHandleCommand GetTail(string hatId)
        {
            return this.m_CommandDictionary.GetTail(hatId);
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

        /// <summary>
        /// The throttle is shared by all keys. Example: after a backup of key "a", a backup of key
        /// "b" within 10000 ticks returns early, and "a"'s list is kept.
        /// </summary>
        public void BackUpCmd(string hatId)
        {
            if (m_bBackupCmd && (Api.GetTickCount() - m_nBackupCmdTick < 10000)) return;
            m_bBackupCmd = true;
            m_nBackupCmdTick = Api.GetTickCount();
            m_backUpCmdList = m_CommandDictionary.BackupToList(hatId);
        }

        /// <summary>
        /// Saved commands are appended under the hatId passed here, which need not be the key they
        /// were backed up from. They are re-appended only within 10000 ticks of the backup.
        /// </summary>
        public void ResumeBackUpCmd(string hatId)
        {
            if (m_backUpCmdList != null)
            {
                if (Api.GetTickCount() - m_nBackupCmdTick < 10000)
                {
                    for (int i = 0; i < m_backUpCmdList.Count; i++)
                    {
                        m_CommandDictionary.pushBack(hatId, m_backUpCmdList[i]);
                    }
                }

                // The list is cleared and the flag and tick reset whether or not the commands were
                // re-appended.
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
