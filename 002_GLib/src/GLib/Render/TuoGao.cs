/*
 * Shows a cube for one task step and calls ToolMgr.ToolShou with the task's tool id and true. The
 * step ends on a press while m_CanDraw is true, or when EVENT_ID_HUAGAO carries this task's id.
 * Ending hides the cube, calls ToolShou with false and fires EVENT_ID_HUAGAOMOVE, which HuaGaoMove
 * uses to hide its outline object.
 */
using static GLib.Common.NTGlobal;
using GLib.Common;
using UnityEngine;
using UnityEngine.Events;

namespace GLib.Render
{
    public class TuoGao : OperateBase
    {
        public GameObject Cube;

        private int id;
        private int ToolId;

        public override void Init(TaskInfo info)
        {
            base.Init(info);
            Cube.SetActive(true);
            id = info.Id;
            // TaskUseTool must hold an integer. int.Parse throws on an empty or non-numeric value,
            // and Init then stops before ToolShou is called.
            ToolId = int.Parse(info.TaskUseTool);
            GlobalGame.Instance.ToolMgr.ToolShou(ToolId, true);
        }

        public override void OnPress()
        {
            if (m_CanDraw)
            {
                OperateEnd(true);
            }
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);

            if (isEnable)
            {
                GHelp.SetCamera(10, 1, true, null, 5f);
            }
        }

        public override void SubEvent()
        {
            base.SubEvent();

            GlobalGame.Instance.EventEngine.Subscibe(this, NTGlobal.EVENT_ID_HUAGAO, ByClientScript, 0);
        }

        public override void UnSubEvent()
        {
            base.UnSubEvent();

            GlobalGame.Instance.EventEngine.UnSubscibe(this, NTGlobal.EVENT_ID_HUAGAO, ByClientScript, 0);
        }

        public override void OperateEnd(bool isSuccess)
        {
            base.OperateEnd(isSuccess);
            Cube.SetActive(false);

            GlobalGame.Instance.ToolMgr.ToolShou(ToolId, false);

            GHelp.FireExecute(NTGlobal.EVENT_ID_HUAGAOMOVE, ByClientScript, 0, "");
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
            // Release shows the cube again rather than hiding it.
            Cube.SetActive(true);
        }

        public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            base.OnExecute(wEventID, bSrcType, dwSrcID, pContext);

            switch (wEventID)
            {
                case NTGlobal.EVENT_ID_HUAGAO:
                    // A boxed int context equal to a non-zero id ends the step.
                    if (id == (int)pContext && id != 0)
                    {
                        OperateEnd(true);
                    }
                    break;
            }
        }
    }
}
