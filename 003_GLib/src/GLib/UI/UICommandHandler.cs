/*
 * Handles no UI commands of its own: InitData registers nothing and onCommand accepts every
 * command by returning true.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.UI
{
    public class UICommandHandler : CommandHandlerBase<UICommandHandler>
    {
        public delegate bool CommandHandler(ushort cmdID, int nParam, string strParam, object ptrParam);

        public void InitData()
        {
        }

        public override bool onCommand(ushort wEventID, cmd_Base info)
        {
            return true;
        }
    }
}
