/*
 * When the mouse leaves this object's collider, fires a TOOLIDLE command that asks for the detail
 * window to be shown; enter and hover do nothing.
 */
using UnityEngine;


using GLib;
using GLib.Common;

namespace UI.MainWindow
{
    public class ToolIdle : MonoBehaviour
    {
        void OnMouseEnter()
        {
            
        }

        void OnMouseExit()
        {
            cmd_XiangQingWindow cmd = new cmd_XiangQingWindow();
            cmd.wModel = WindowModel.XiangQingWindo;
            GHelp.FireExecute((ushort)CommandID.TOOLIDLE, (byte)TOOLIDLE_SUBCMD.TOOLIDLE_SHOW_XIANQING, 0,cmd);
        }

        void OnMouseOver()
        {
            
        }
    }
}
