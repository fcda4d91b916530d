/*
 * Holds commands in a linked list and, on each update, steps only the head command, removing and
 * releasing it once its run returns true. Commands leave the list on completion, through the clear
 * methods, through RemoveCommand, or through BackupToList, which hands them out paused instead of
 * released. Matching is done by reference, and Find and Remove act on the first occurrence when
 * the same instance is queued twice.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GLib.Common
{

    public class CHandleCommandQueue
    {
        private LinkedList<IHandleCommand> m_vCommands;

        public CHandleCommandQueue()
        {
            m_vCommands = new LinkedList<IHandleCommand>();
        }

        public IHandleCommand GetHead()
        {
            if (m_vCommands.Count > 0)
                return m_vCommands.First.Value;
            else
                return null;
        }
        public IHandleCommand GetTail()
        {
            if (m_vCommands.Count > 0)
                return m_vCommands.Last.Value;
            else
                return null;
        }
        /// <summary>
        /// The queue itself reports the Max type and the Default command type.
        /// </summary>
        public virtual EHandleCommandType GetTypeEX() { return EHandleCommandType.Max; }
        public virtual CommandsType GetCommandType() { return CommandsType.Default; }

        /// <summary>
        /// Returns null rather than an empty list when there is nothing to back up. Each command is
        /// removed from the head in order, then OnPause is called on it; release is not called, so
        /// the commands can be queued again later.
        /// </summary>
        public List<IHandleCommand> BackupToList()
        {
            if (m_vCommands == null || m_vCommands.Count == 0)
            {
                return null;
            }

            List<IHandleCommand> tempList = new List<IHandleCommand>();
            while (m_vCommands.Count > 0)
            {
                IHandleCommand temp = m_vCommands.First.Value;
                tempList.Add(temp);
                m_vCommands.Remove(temp);
                temp.OnPause();
                
            }

            return tempList;

        }


        /// <summary>
        /// Advances only the head command, so commands behind it wait until it finishes.
        /// </summary>
        public void update()
        {
            if (m_vCommands.Count <= 0) return;

            IHandleCommand pCommand = m_vCommands.First.Value;
            if (pCommand != null)
            {

                // 执行命令, 如果返回true,则说明此命令执行结束
                if (pCommand.run())
                {

                    // run may change the queue through the manager, for example by clearing it or
                    // pushing to the front. The head is removed only if it is still the command
                    // that just ran. Example: with [A,B], if A.run pushes C to the front, the head
                    // is C, so A is neither released nor removed.
                    if (m_vCommands.Count <= 0) return;
                    if (m_vCommands.First.Value == pCommand)
                    {
                        pCommand.release();
                        m_vCommands.RemoveFirst();
                    }
                }
                else
                {
                    // update is called on the command only while it is still the head after a
                    // false run.
                    if (m_vCommands.Count > 0 && m_vCommands.First.Value == pCommand)
                        pCommand.update();
                }
            }
        }

        /// <summary>
        /// Removes from the head until the list is empty. Null entries are removed without a
        /// release call.
        /// </summary>
        public void clearAll()
        {
            while (m_vCommands.Count > 0)
            {
                IHandleCommand pTemp = m_vCommands.First.Value;
                m_vCommands.Remove(pTemp);
            
                if(pTemp != null)
                    pTemp.release();
            }
        }
        public void pushBack(IHandleCommand pCommand)
        {
            m_vCommands.AddLast(pCommand);
        }
        public void pushFront(IHandleCommand pCommand)
        {
            m_vCommands.AddFirst(pCommand);
        }

        /// <summary>
        /// Releases and removes head commands until pCmd is at the head. Example: with [A,B,C],
        /// clearBefore(B) leaves [B,C]. If pCmd is not queued, the whole list is emptied.
        /// </summary>
        public void clearBefore(IHandleCommand pCmd)
        {
            while (m_vCommands.Count > 0)
            {
                IHandleCommand pTemp = m_vCommands.First.Value;
                if (pCmd == pTemp)
                {
                    return;
                }
                else
                {
                    m_vCommands.Remove(pTemp);
                    pTemp.release();
                }
            }
        }
        public void clearAfter(IHandleCommand pCmd) 
        {
            LinkedListNode<IHandleCommand> node = m_vCommands.Last;
            LinkedListNode<IHandleCommand> target = m_vCommands.Find(pCmd);
            // Removes every node after pCmd, walking back from the tail; nothing is removed if
            // pCmd is not in the queue.
            while (target != null && node != null && node != target)
            {
                LinkedListNode<IHandleCommand> nodeTemp = node;
                node = node.Previous;
                // Each removed command is released first. Example: with [A,B,C], clearAfter(A)
                // releases C and then B, leaving [A].
                nodeTemp.Value.release();
                m_vCommands.Remove(nodeTemp);
            }
        }       

        public void RemoveCommand(IHandleCommand pCommand)
        {
            if (pCommand == null)
                return;
            if (m_vCommands.Count <= 0) return;

            {
                // release is called before the removal, and Remove drops only the first matching
                // node.
                pCommand.release();
                m_vCommands.Remove(pCommand);
            }
        }

        public void printInfo(int time)
        {
            // Logs a warning with the given time appended.
            TRACE.WarningLn("HandleCommandPursuit更新超时 200 毫秒" + time.ToString(), null);
        }

        /// <summary>
        /// No-op release, and a run that always reports completion.
        /// </summary>
        public void release() { }
        public bool run() { return true; }


        public void OnPause()
        {

        }
    };
}
