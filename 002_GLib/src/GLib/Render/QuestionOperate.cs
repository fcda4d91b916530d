/*
 * Makes a task step that ends when a question is answered. Init also fires an event to close any
 * question window, and OpenCollider(true) opens one. EVENT_QUESTION from the skill source,
 * subscribed through the SubEvent hook, ends the step successfully. Release and OperateEnd close
 * the window again.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Render
{
    public class QuestionOperate : OperateBase
    {

        public override void Init(TaskInfo info)
        {
            base.Init(info);
            GHelp.FireExecute((ushort)GameEvent.EVENT_CLOSEQUESTIONWINDOW, (byte)EVENT_SOURCE_TYPE.EVENT_SOURCE_GAME, 0, "");
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable)
            {

                GHelp.QuestionWindow(null, 2);
            }
        }

        public override void SubEvent()
        {
            base.SubEvent();
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.EVENT_QUESTION, (byte)EVENT_SOURCE_TYPE.EVENT_SOURCE_SKILL, 0, "");

        }
        public override void UnSubEvent()
        {
            base.UnSubEvent();
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.EVENT_QUESTION, (byte)EVENT_SOURCE_TYPE.EVENT_SOURCE_SKILL, 0);

        }

        public override void OnPress()
        {
            base.OnPress();
           
        }

        public override void StartStatus()
        {
            base.StartStatus();
        }
        public override void EndStatus()
        {
            base.EndStatus();
        }
        public override void Release()
        {
            base.Release();
            GHelp.CloseQuestionWindow(null, 1);
            
        }

        public override void OperateEnd(bool isSuccess)
        {
            // The window is closed after the base call, so it closes even when the step had
            // already finished.
            base.OperateEnd(isSuccess);
            GHelp.CloseQuestionWindow(null, 1);
        }
        public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            // Base handling runs first, so game over still resets the step through MeunInit.
            base.OnExecute(wEventID, bSrcType, dwSrcID, pContext);
            switch (wEventID)
            {

                case ((ushort)GameEvent.EVENT_QUESTION):
                    {

                        // Any EVENT_QUESTION counts as success; its context is not inspected.
                        OperateEnd(true);




                    }
                    break;
            }
        }
    }
}
