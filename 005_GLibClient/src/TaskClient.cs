/*
 * Receives network messages of the Task module and turns them into client events. Create takes the
 * net manager from GlobalGame and starts a coroutine that waits until the manager exists, then
 * registers this object as the Task handler. OnMessage reads a length-prefixed byte buffer from
 * each packet and fires the client event that matches the message's action code. Action codes with
 * no event go to a Lua function instead. The update and release hooks do nothing.
 */
using GLib.Common;
using game.proto;
using System;
using System.Collections;
using System.Collections.Generic;

namespace GLib.Client
{
    public class TaskClient : ITaskClient, IModule,IMessageHandler
    {
        /// <summary>
        /// 模块名
        /// </summary>
        public string ModuleName { get; set; }
        /// <summary>
        /// 模块加载状态
        /// </summary>
        public EMModuleLoadState ModuleLoadState { get; set; }
        /// <summary>
        /// 加载进度
        /// </summary>
        public float Progress { get; set; }

        /// <summary>
        /// Set in Create or by the waiting coroutine; it stays null until GlobalGame has a net
        /// manager.
        /// </summary>
        INetManager pNetManager = null;

        #region IModule方法
        /// <summary>
        /// 创建
        /// </summary>
        /// <returns></returns>
        public bool Create()
        {
            pNetManager = GlobalGame.Instance.NetManager;
            GlobalGame.Instance.StartCoroutineEx(waitNetManager());
            return true;
        }

        IEnumerator waitNetManager()
        {
            // Polls once per frame until the manager is available, so registration can happen some
            // frames after Create has already returned true.
            while (pNetManager == null)
            {
                pNetManager = GlobalGame.Instance.NetManager;
                yield return null;
            }
            pNetManager.RegisterMessageHandler(MSG_MODULEID.Task, this);

        }

        public void FixedUpdate()
        {

        }

        public void LateUpdate()
        {
        }
        public void OnMessage(SGameMsgHead head, CPacketRecv package)
        {
            // The payload is read as a size first and then that many bytes; the two reads must
            // stay in this order.
            int size;
            package.Pop(out size);

            byte[] buf;
            package.ReadByteBuffer(out buf, size);
            // Each listed action code maps to one client event that carries the raw buffer as its
            // data. For example, a SCORE_SHOW message fires TASK_SCORESHOW with the same bytes.
            switch (head.wKeyAction)
            {
                case (ushort)TASK.SEND_ANSWER:
                    GHelp.FireExecute(ClientEvent.TASK_GETANSWER, (byte)ModuleExcuteTime.Client, 0, buf);
                    break;
                case (ushort)TASK.FIND_ANSWER:
                    GHelp.FireExecute(ClientEvent.TASK_TOLAFINDANSWER, (byte)ModuleExcuteTime.Client, 0, buf);
                    break;
                case (ushort)TASK.SEND_QUESTION:
                    GHelp.FireExecute(ClientEvent.TASK_GETQUESTION, (byte)ModuleExcuteTime.Client, 0, buf);
                    break;
                case (ushort)TASK.CLOSE_QUESTION:
                    GHelp.FireExecute(ClientEvent.TASK_CLOSEQUESTION, (byte)ModuleExcuteTime.Client, 0, buf);
                    break;
                case (ushort)TASK.RED_POINT_SHOW:
                    GHelp.FireExecute(ClientEvent.TASK_REDPOINTSHOW, (byte)ModuleExcuteTime.Client, 0, buf);
                    break;
                case (ushort)TASK.RED_POINT_HIDE:
                    GHelp.FireExecute(ClientEvent.TASK_REDPOINTHIDE, (byte)ModuleExcuteTime.Client, 0, buf);
                    break;
                case (ushort)TASK.SCORE_SHOW:
                    GHelp.FireExecute(ClientEvent.TASK_SCORESHOW, (byte)ModuleExcuteTime.Client, 0, buf);
                    break;
                case (ushort)TASK.SCORE_HIDE:
                    GHelp.FireExecute(ClientEvent.TASK_SCOREHIDE, (byte)ModuleExcuteTime.Client, 0, buf);
                    break;
                case (ushort)TASK.CHANGE_TEXT:
                    GHelp.FireExecute(ClientEvent.TASK_CHANGETEXT, (byte)ModuleExcuteTime.Client, 0, buf);
                    break;
                default:
                    // Unlisted action codes go to the Lua function OnTaskMessage with the message
                    // head and the buffer, so they can be handled there without a case here.
                    GHelp.ToLuaDataByFunction("OnTaskMessage", new object[] { head, buf });
                    break;
            }
        }

        /// <summary>
        /// 释放
        /// </summary>
        /// <returns></returns>
        public void Release()
        {

        }

        /// <summary>
        /// 每帧执行
        /// </summary>
        /// <returns></returns>
        public void Update()
        {

        }
        #endregion
    }
}
