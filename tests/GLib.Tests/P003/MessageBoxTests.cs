using GLib.Common;
using GLib.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GLib.Tests.P003
{
    public class MessageBoxTests
    {
        /// <summary>
        /// A button carries "CommonMsgBox(module,action,button)" as GHelp writes it into the box;
        /// its click reaches CMessageBoxCallBack, which fires the action's event for that button.
        /// </summary>
        [Fact]
        public void AButtonReachesTheActionOfItsModule()
        {
            P003Ui.Install();
            EventLog restart = new EventLog(4, GameEvent.EVENT_IN_GAMERESTART);
            EventLog leave = new EventLog(4, GameEvent.EVENT_OUT_GAMERESTART);
            new GameObject("MessageBoxCallBack").AddComponent<CMessageBoxCallBack>().Create();
            MessageBoxButton sure = P003Ui.Build<MessageBoxButton>(null, b =>
            {
                b.m_button = P003Ui.Child<Button>(b, "Button");
                b.m_text = P003Ui.Child<Text>(b, "Text");
            });

            sure.Init("确定", string.Format("CommonMsgBox({0},{1},{2})", (int)MsgBoxModule.MSGBOX_MINIGAME,
                (int)MsgBoxAction.MSGBOX_MINIGAME_SCHULT_AGAIN, (int)EMNanMessageRelust.Sure));
            P003Ui.Click(sure.Btn);

            Assert.Single(restart.Fired);
            Assert.Empty(leave.Fired);
        }
    }
}
