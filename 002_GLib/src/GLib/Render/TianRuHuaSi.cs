/*
 * Runs a task step that swaps the mouse cursor for a texture and ends on the first press. Init
 * shows m_ShiGaoDouJia. Opening the collider sets the cursor to targetText, with its hotspot at
 * the texture's top-left, and moves the camera. Ending or releasing restores the default cursor
 * and hides the object. Tool-use events are subscribed to, but the handler adds nothing beyond the
 * base.
 */
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    public class TianRuHuaSi : OperateBase
    {
        public GameObject m_ShiGaoDouJia;

        public Texture2D targetText;


        public override void Init(TaskInfo info)
        {
            base.Init(info);
            m_ShiGaoDouJia.SetActive(true);
        }
        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable == true)
            {
                Cursor.SetCursor(targetText, Vector2.zero, CursorMode.Auto);
                GHelp.SetCamera((int)(POSTITVEType._21), 1, true);
            }
        }
        public override void OperateEnd(bool isSuccess)
        {
            // Passing null to Cursor.SetCursor restores the system default cursor; without this,
            // the task texture would stay as the pointer after the step ends.
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
            m_ShiGaoDouJia.SetActive(false);
            SetOutLine(false);
            base.OperateEnd(isSuccess);
        }



        public override void SubEvent()
        {
            base.SubEvent();
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GameUseTool, (byte)MessageSrcType.Tool, 0);
        }
        public override void UnSubEvent()
        {
            base.UnSubEvent();
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GameUseTool, (byte)MessageSrcType.Tool, 0);
        }

        public override void OnPress()
        {
            base.OnPress();
            // Any press ends the step, with no tool check.
            OperateEnd(true);
        }


        /// <summary>
        /// 释放
        /// </summary>
        public override void Release()
        {
            base.Release();
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
            m_ShiGaoDouJia.SetActive(false);
        }

        public override void Update()
        {
            base.Update();
        }

        public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            base.OnExecute(wEventID, bSrcType, dwSrcID, pContext);
            switch (wEventID)
            {
                case (ushort)GameEvent.GameUseTool:
                    {
     
                    }
                    break;

            }
        }





    }
}
