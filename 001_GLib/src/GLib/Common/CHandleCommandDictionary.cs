/*
 * Keeps one FIFO queue of IHandleCommand objects per string key and drives them from update. Each
 * update runs only the head of every queue. run returning true, or finish returning true after
 * update, releases and removes the head, and any removal makes update call itself again so the
 * next command starts in the same frame. Keys are created lazily by TryGetCommandListByID, which
 * every accessor uses, and kept in m_vCommandKey in insertion order, which sets the order the
 * queues are processed in. The other methods insert at either end, remove, clear or pause
 * commands.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace GLib.Common
{
    public class CHandleCommandDictionary
    {

        Dictionary<string, LinkedList<IHandleCommand>> m_vCommands;

        /// <summary>
        /// Mirrors the dictionary's keys in insertion order; update iterates this list.
        /// </summary>
        List<string> m_vCommandKey;

        List<string> EndList = new List<string>();

        /// <summary>
        /// Set when a pass removes a head command; triggers another pass.
        /// </summary>
        bool bExecuteNow = false;

        public CHandleCommandDictionary()
        {
            m_vCommands = new Dictionary<string, LinkedList<IHandleCommand>>();
            m_vCommandKey = new List<string>();
        }

        /// <summary>
        /// Creates and registers an empty queue for an unknown id, so even read-only calls such as
        /// GetHead add the key.
        /// </summary>
        public LinkedList<IHandleCommand> TryGetCommandListByID(string hatId)
        {
            LinkedList<IHandleCommand> tempList = null;
            if (!m_vCommands.TryGetValue(hatId,out tempList))
            {
                tempList = new LinkedList<IHandleCommand>();
                m_vCommands.Add(hatId, tempList);
                m_vCommandKey.Add(hatId);
            }
            return tempList;
        }

        public IHandleCommand GetHead(string hatId)
        {
            LinkedList<IHandleCommand> list = TryGetCommandListByID(hatId);
            if(list.Count > 0) return list.First.Value;
            return null;
               
        }

        public IHandleCommand GetTail(string hatId)
        {
            LinkedList<IHandleCommand> list = TryGetCommandListByID(hatId);
            if (list.Count > 0) return list.Last.Value;
            return null;
        }

        public virtual EHandleCommandType GetTypeEX()
        {
            return EHandleCommandType.Max;
        }

        public virtual CommandsType GetCommandType()
        {
            return CommandsType.Default;
        }

        /// <summary>
        /// Empties the queue front to back into a list in the same order, calling OnPause on each
        /// command instead of release. Returns null when nothing is stored at all or the queue is
        /// empty.
        /// </summary>
        public List<IHandleCommand> BackupToList(string hatId)
        {
            if (m_vCommands == null || m_vCommands.Count == 0)
                return null;

            LinkedList<IHandleCommand> list = TryGetCommandListByID(hatId);

            if (list == null || list.Count == 0)
                return null;
            List<IHandleCommand> backup = new List<IHandleCommand>();
            while (list.Count > 0)
            {
                IHandleCommand command = list.First.Value;
                backup.Add(command);
                list.Remove(command);
                command.OnPause();
            }

            return backup;
        }

        /// <summary>
        /// A run returning true means the command completed; otherwise update is called and finish
        /// decides whether it ended anyway.
        /// </summary>
        public void update()
        {
            bExecuteNow = false;
            foreach (string key in m_vCommandKey)
            {
                LinkedList<IHandleCommand> list = TryGetCommandListByID(key);
                if (list.Count <= 0)
                    continue;

                IHandleCommand command = list.First.Value;

                if (command != null)
                {
                    if (command.run())
                    {
                        // run may have changed the queue, so the head is checked again before
                        // removal.
                        if (list.Count <= 0)
                            continue;

                        if (list.First.Value == command)
                        {
                            command.release();
                            list.RemoveFirst();
                            bExecuteNow = true;
                        }
                    }
                    else
                    {
                        if (list.Count <= 0 || list.First.Value != command)
                            continue;
                        command.update();

                        if (command.finish())
                        {
                            command.release();
                            list.RemoveFirst();
                            bExecuteNow = true;
                        }
                    }
                }
            }
            // Repeats until a pass removes nothing, letting chains of instant commands all
            // complete in one frame.
            if (bExecuteNow)
            {
                update();
            }
        }

        /// <summary>
        /// Keys are collected first and removed after the loop, since removing from the dictionary
        /// while enumerating its keys would throw.
        /// </summary>
        public void clearAll()
        {
            List<string> emtylist = new List<string>();

            foreach (string key in m_vCommands.Keys)
            {
                clearAll(key);
                emtylist.Add(key);
            }

            foreach (string key in emtylist)
            {
                m_vCommands.Remove(key);
                m_vCommandKey.Remove(key);
            }
        }

        /// <summary>
        /// Each command is removed before release is called; null entries are dropped without
        /// release.
        /// </summary>
        public void clearAll(string hatId)
        {
            LinkedList<IHandleCommand> list = TryGetCommandListByID(hatId);
            while (list.Count > 0)
            {
                IHandleCommand command = list.First.Value;
                list.Remove(command);
                if (command != null)
                {
                    command.release();
                }
            }
        }

        public void pushBack(string hatId, IHandleCommand pCommand)
        {
            LinkedList<IHandleCommand> list = TryGetCommandListByID(hatId);
            list.AddLast(pCommand);
        }

        public void pushFront(string hatId, IHandleCommand pCommand)
        {
            LinkedList<IHandleCommand> list = TryGetCommandListByID(hatId);
            list.AddFirst(pCommand); 
        }


        /// <summary>
        /// Releases and removes commands from the front until pCmd is at the head; if pCmd is
        /// absent the whole queue is emptied.
        /// </summary>
        public void clearBefore(string hatId, IHandleCommand pCmd)
        {
            LinkedList<IHandleCommand> list = TryGetCommandListByID(hatId);
            while (list.Count > 0)
            {
                IHandleCommand command = list.First.Value;
                if (pCmd == command)
                {
                    return;
                }
                list.Remove(command);
                command.release();
            }
        }

        /// <summary>
        /// Releases and removes from the back until pCmd is last. The first node is never removed:
        /// for [A, B, C] with pCmd B only C goes, and with pCmd absent B and C go while A stays.
        /// </summary>
        public void clearAfter(string hatId, IHandleCommand pCmd)
        {
            LinkedList<IHandleCommand> list = TryGetCommandListByID(hatId);
            if (list.Count == 0)
                return;

            LinkedListNode<IHandleCommand> lastNode = list.Last;
            while (lastNode.Previous != null && !lastNode.Value.Equals(pCmd))
            {
                LinkedListNode<IHandleCommand> node = lastNode;
                lastNode = lastNode.Previous;
                node.Value.release();
                list.Remove(node);
            }
        }

        /// <summary>
        /// Releases and removes the head command, if any.
        /// </summary>
        public void RemoveCommand(string hatId)
        {
            LinkedList<IHandleCommand> list = TryGetCommandListByID(hatId);
            if (list.Count <= 0)
                return;

            IHandleCommand command = list.First();
            command.release();
            list.Remove(command);
        }

        /// <summary>
        /// release is called on pCommand before it is removed, whether or not it is in this queue.
        /// </summary>
        public void RemoveCommand(string hatId,IHandleCommand pCommand)
        {
            LinkedList<IHandleCommand> list = TryGetCommandListByID(hatId);
            if (pCommand == null || list.Count <= 0)
                return;

            pCommand.release();
            list.Remove(pCommand);
        }

        public void printInfo(int time)
        {
            TRACE.WarningLn("HandleCommandPursuit更新超时 200 毫秒" + time);
        }

        public void release()
        {
        }

        public bool run()
        {
            
            return true;
        }


        public void OnPause()
        {
        }
    }

}
